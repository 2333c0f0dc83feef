// The start: does the engine's part for the scene "Game".
using System;
using System.Linq;
using MarchingBytes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Held so Run can move it: each frame of a numeric command adds 0.5 to x, so "20" moves it 10
    /// units over one second of engine time.
    /// </summary>
    static GameObject camera;

    public static void BuildGame() {
        camera = new GameObject { tag = "MainCamera" };
        new GameObject("Transition_Pipe").AddComponent<SpriteRenderer>().bounds.size = new(4, 1);
        var game = new GameObject().AddComponent<GameController>();
        game.banner = new GameObject().AddComponent<BannerControllerScript>();
        game.startButton = new GameObject().AddComponent<Button>();
        game.startButton.onClick += game.ResumeGame;
        game.background = new GameObject().AddComponent<SpriteRenderer>();
        game.locations = new[] { new Location { background = new() }, new Location { background = new() } };
        game.locationWidth = 40;
        game.platformDelta = 2;
        game.platformMaxHeight = 2;
        game.gameUI = new GameObject();
        game.endGamePanel = new GameObject();
        game.endGamePanel.SetActive(false);
        // Each request builds a new platform 3 units wide, and its PlatformController reads that
        // width only in Start, on the next frame run.
        EasyObjectPool.instance.pools["Platform"] = () => {
            var platform = new GameObject("Platform");
            platform.AddComponent<PlatformController>();
            platform.AddComponent<SpriteRenderer>().bounds.size = new(3, 1);
            return platform;
        };
    }

    public static void Main(string[] args) {
        // LoadScene empties the object list before calling BuildGame, so every Main starts from a
        // fresh scene, while Engine.time and this pool entry are static and carry over.
        SceneManager.scenes["Game"] = BuildGame;
        SceneManager.LoadScene("Game");
        // One frame first, so each behaviour BuildGame made has had Start and one Update before
        // any command.
        Engine.RunFrame(0.05f);
        foreach (var command in args) {
            Run(command);
        }
    }

    // The camera moves as if following the robot; a method's name presses its button.
    public static void Run(string command) {
        // A method name parses as 0 frames, and a number matches no public method, so each command
        // either runs frames or presses one method.
        int.TryParse(command, out int frames);
        for (int i = 0; i < frames; i++) {
            camera.transform.position.x += 0.5f;
            Engine.RunFrame(0.05f);
        }
        typeof(GameController).GetMethod(command)?.Invoke(GameController.Instanse, null);
        var game = GameController.Instanse;
        // Platforms come out in the order they were created, since each GameObject joins the scene
        // list in its constructor.
        Console.WriteLine($"score {game.score} paused {game.isPause} location {game.currentLocationNumber} end " +
            $"{game.endGamePanel.activeSelf} platforms {string.Join(" ", GameObject.scene.Where(o => o.name == "Platform").Select(o => o.transform.position.x))}");
    }
}
