using UnityEngine;

public class PlatformController : MonoBehaviour {
    // Stays 0 until the platform's first frame; GameController.CreatePlatform waits for it.
    public float platformWidth;

    void Start() {
        platformWidth = GetComponent<SpriteRenderer>().GetWidth();
    }
}
