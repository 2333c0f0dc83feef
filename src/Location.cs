using UnityEngine;

// A stretch of the level, shown on its own background.
[System.Serializable]
public class Location {
    public Sprite background;
}
