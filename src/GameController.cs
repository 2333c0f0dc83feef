/*
 * Runs an endless side-scrolling level driven by the main camera's x position. Each frame, Update
 * moves on to the next location once the camera passes the current one, and starts CreatePlatform
 * whenever the camera passes the last placed platform. The creatingPlatform flag allows only one
 * platform spawn at a time. Score rises on a timed loop only while unpaused, and pausing or
 * resuming also hides or shows the banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so Instanse is null until Start has run.
    /// </summary>
    static GameController instance;

    public BannerControllerScript banner;

    public static GameController Instanse => instance;

    [SerializeField]
    public Button startButton;

    private Transform cameraTransform;
    public float locationStartPosition;

    float lastPlatformPosition;    
    float lastPlatformWidth;
    bool creatingPlatform;

    public SpriteRenderer background;

    public float platformMaxHeight;
    public float platformMinHeight;
    public float locationWidth;
    public float transitionPipeWidth;
    public float platformDelta;
    public bool isPause;
    public Location[] locations;
    public int currentLocationNumber;
    public Location currentLocation;
    public int score;
    public int coins;

    public int scoreMultiplier;

    public GameObject robot;

    public GameObject endGamePanel;
    public GameObject gameUI;

    void InitScoreMultiplier() {
        scoreMultiplier = 2;
    }

    void Start() {
        InitScoreMultiplier();
        isPause = true;
        instance = this;
        cameraTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;
        locationStartPosition = 2;
        currentLocation = locations[0];
        // The pipe's width feeds both the location-switch threshold and the gap platforms skip at
        // a location's end.
        transitionPipeWidth = GameObject.Find("Transition_Pipe").GetComponentInChildren<SpriteRenderer>().GetWidth();
        lastPlatformPosition = locationStartPosition;
        lastPlatformWidth = 0;
        creatingPlatform = false;
        Application.targetFrameRate = 60;
        StartCoroutine(UpdateScore());
        RestartNotifier.Instance.NotifyStart(startButton);
    }

    void Update() {
        // With start 2, width 50 and pipe 4, the switch happens past x = 54 and the next location
        // starts at 56.
        float locationEnd = locationStartPosition + locationWidth + (transitionPipeWidth / 2);
        if (cameraTransform.position.x > locationEnd) {
            locationStartPosition += locationWidth + transitionPipeWidth;
            ChangeLocation();
        }
        // The flag stays set until the running coroutine has placed its platform.
        if (cameraTransform.position.x > lastPlatformPosition && !creatingPlatform) {
            StartCoroutine(CreatePlatform());
        }
    }

    public void PauseGame() {
        isPause = true;
        banner.HideBanner();
    }

    public void ResumeGame() {
        isPause = false;
        banner.ShowBanner();
    }

    public void TogglePause() {
        if (isPause) {
            ResumeGame();
        }
        else {
            PauseGame();
        }
    }

    public void RestartLevel() {
        // Unlike MainMenu, this requests a restart before reloading the same scene.
        RestartNotifier.Instance.RequestRestart();
        SceneManager.LoadScene("Game");
    }

    public void MainMenu() {
        SceneManager.LoadScene("Game");
    }

    public void EndGame() {
        gameUI.SetActive(false);
        endGamePanel.SetActive(true);
        PauseGame();
    }

    public void ChangeLocation() {
        // Wraps around, so with three locations index 2 goes back to 0.
        currentLocationNumber = (currentLocationNumber + 1) % locations.Length;
        currentLocation = locations[currentLocationNumber];
        background.sprite = currentLocation.background;
    }

    public IEnumerator CreatePlatform()
    {
        creatingPlatform = true;
        float locationEnd = locationStartPosition + locationWidth;
        Transform platformTransform = MarchingBytes.EasyObjectPool.instance.GetObjectFromPool(
                "Platform", Vector3.down * -10, Quaternion.identity).transform;
        var platformController = platformTransform.GetComponent<PlatformController>();
        // Waits frame by frame until the pooled platform reports a nonzero width.
        while (platformController.platformWidth == 0)
        {
            yield return null;
        }
        float platformHorizontalPosition = lastPlatformPosition + lastPlatformWidth + platformDelta;
        float platformWidth = platformController.platformWidth;
        // A platform that would cross the location end jumps past the pipe. With last position 40,
        // last width 5 and delta 2, the candidate is 47. A width of 6 ends at 53, which passes an
        // end of 52, so it moves to 52 + 4 + 2 = 58.
        if (platformHorizontalPosition + platformWidth > locationEnd)
        {
            platformHorizontalPosition = locationEnd + transitionPipeWidth + platformDelta;
        }
        float platformVerticalPosition = Random.Range(platformMinHeight, platformMaxHeight);
        platformTransform.position = new Vector3(platformHorizontalPosition, platformVerticalPosition);
        lastPlatformPosition = platformHorizontalPosition;
        lastPlatformWidth = platformWidth;
        creatingPlatform = false;

        yield return null;
    }

    public IEnumerator UpdateScore() {
        while (true) {
            // Twenty ticks a second at multiplier 2 gives 40 points per second.
            yield return new WaitForSeconds(0.05f);
            if (!isPause) {
                score += scoreMultiplier;
            }
        }
    }
}
