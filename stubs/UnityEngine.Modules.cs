// Stand-in for Unity's UI button and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Button : Component { public Action onClick; }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Dictionary<string, Action> scenes = new();

        /// <summary>
        /// Loads at once, unlike Unity's next-frame load.
        /// </summary>
        public static void LoadScene(string name) {
            GameObject.scene.Clear();
            scenes[name]();
        }
    }
}
