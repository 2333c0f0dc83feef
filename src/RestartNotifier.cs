using UnityEngine.UI;

// Not a scene object, so a restart asked for in one scene reaches the next.
public class RestartNotifier {
    public static RestartNotifier Instance { get; } = new();
    bool restartRequested;

    public void RequestRestart() => restartRequested = true;

    // After a restart, presses start so the level plays at once.
    public void NotifyStart(Button startButton) {
        if (restartRequested) {
            restartRequested = false;
            startButton.onClick();
        }
    }
}
