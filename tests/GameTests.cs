/*
 * Runs the example program with a list of commands, captures what it prints and checks the printed
 * score, pause state, location, end panel and platform positions. Play sends Console output to a
 * fresh writer and calls Main, which rebuilds the scene on each call.
 */
using System;
using System.IO;
using Xunit;

// Plays the example's scene "Game"; one class, so the tests run in turn.
public class GameTests {
    static string Play(params string[] commands) {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(commands);
        return output.ToString();
    }

    [Fact]
    public void StartWaitsPaused() => Assert.StartsWith("score 0 paused True location 0", Play("20"));

    [Fact]
    public void ScoreRisesOnlyWhileResumed() => Assert.Matches(
        "(?s)hidden\nscore 40 paused True.*shown\nscore 40 paused False.*hidden\nscore 80 paused True",
        Play("ResumeGame", "20", "PauseGame", "20", "TogglePause", "20", "TogglePause"));

    [Fact]
    public void LocationChangesHalfwayAcrossThePipeAndWraps() {
        // The camera ends at 44 after 88 frames and 44.5 after one more; the next 87 frames and
        // one more reach 88 and 88.5, where the location number has come back to 0.
        Assert.Matches("location 0 .*\n.*location 1 .*\n.*location 1 .*\n.*location 0 ", Play("88", "1", "87", "1"));
        Assert.Same(GameController.Instanse.locations[0].background, GameController.Instanse.background.sprite);
    }

    [Fact]
    public void EndGameHidesUIAndPauses() {
        Assert.Contains("hidden\nscore 0 paused True location 0 end True", Play("ResumeGame", "EndGame"));
        Assert.False(GameController.Instanse.gameUI.activeSelf);
    }

    [Fact]
    public void PlatformsSkipThePipe() => Assert.Contains("platforms 4 9 14 19 24 29 34 39 48 53", Play("110"));

    [Fact]
    public void RestartPlaysAtOnceFromZero() =>
        Assert.Contains("shown\nscore 38 paused False", Play("ResumeGame", "20", "RestartLevel", "20"));

    // A restart is forgotten once used.
    [Fact]
    public void MainMenuWaitsPaused() => Assert.Matches("score 0 paused True.*\n$", Play("RestartLevel", "20", "MainMenu", "20"));
}
