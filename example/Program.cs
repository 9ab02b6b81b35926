using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part that Unity has: builds the game scene, runs its frames and presses its
/// buttons from commands typed one a line, then prints what the screen would show.
/// </summary>
public static class Program
{
    const string Commands = "Commands: kiki cw, kiki acw, mimi cw, mimi acw, vivi cw, vivi acw, wait SECONDS, retry, load, dev, close, quit";

    public static void Main()
    {
        GameScene scene = GameScene.Build();
        CharacterManager manager = scene.characterManager;
        // Keys are the normalized command text; each value calls the method a game button would,
        // and no frame runs between the press and the report.
        Dictionary<string, Action> buttons = new Dictionary<string, Action>
        {
            ["kiki cw"] = manager.RotateKikiBottomClockwise,
            ["kiki acw"] = manager.RotateKikiBottomAntiClockwise,
            ["mimi cw"] = manager.RotateMimiBottomClockwise,
            ["mimi acw"] = manager.RotateMimiBottomAntiClockwise,
            ["vivi cw"] = manager.RotateViviBottomClockwise,
            ["vivi acw"] = manager.RotateViviBottomAntiClockwise,
            ["retry"] = scene.ads.ShowInterstitialAd,
            ["load"] = scene.gameLoadScene.SceneToLoad,
            ["dev"] = scene.developerPage.GoToDevPage,
            ["close"] = scene.destroySelf.Destroy,
        };

        Console.WriteLine("Camera size: " + scene.camera.orthographicSize.ToString(CultureInfo.InvariantCulture));
        // A zero-length frame runs every Start, so the first round exists before the first report
        // and game time has not moved.
        Engine.Frame(0f);
        Print(scene);

        string line;
        // Input ends at end of stream or at a line that holds only quit, with spaces allowed
        // around it.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Runs of spaces become one, so "kiki   cw" matches "kiki cw".
            string command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            float seconds = 0f;
            if (buttons.TryGetValue(command, out Action press))
            {
                press();
            }
            else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f)
            {
                // Seconds become tenth-of-a-second frames, rounded, so wait 2.5 gives 25 frames
                // and wait 0.04 gives none, though the report still prints. One long frame would
                // run each Update only once and move each waiting coroutine at most one step.
                for (int frame = (int)Math.Round(seconds * 10f); frame > 0; frame--)
                {
                    Engine.Frame(0.1f);
                }
            }
            else
            {
                // Unknown input lists the commands and skips the report.
                Console.WriteLine(Commands);
                continue;
            }
            Print(scene);
        }
    }

    static void Print(GameScene scene)
    {
        CharacterManager manager = scene.characterManager;
        Console.WriteLine("Timer " + scene.countdownTimer.text.text + " | round " + RoundsCompletedManager.currentRoundNumber
            + " | game over: " + (GameOver.alreadyGameOver ? "yes" : "no"));
        Console.WriteLine(Character("Kiki", manager.kikiTop, manager.kikiBottom, manager.kikiWrong));
        Console.WriteLine(Character("Mimi", manager.mimiTop, manager.mimiBottom, manager.mimiWrong));
        Console.WriteLine(Character("Vivi", manager.viviTop, manager.viviBottom, manager.viviWrong));
        Console.WriteLine("Ad counter " + GameControl.control.adCounter + " | ads shown " + InterstitialAd.timesShown
            + " | scene " + (SceneManager.loadedScene ?? "-") + " | URL " + (Application.openedURL ?? "-"));
        Console.WriteLine("Clips played: " + (scene.audioSource.played.Count == 0 ? "-" : string.Join(", ", scene.audioSource.played.Select(clip => clip.name)))
            + " | loading screen " + Shown(scene.gameLoadScene.loadingScreen) + " | panel " + Shown(scene.destroySelf.gameObject));
        // Clearing here makes each report show only the clips played since the one before.
        scene.audioSource.played.Clear();
    }

    static string Character(string name, GameObject top, GameObject bottom, GameObject wrong)
    {
        return name + ": top " + top.transform.eulerAngles.z + ", bottom " + bottom.transform.eulerAngles.z + ", wrong marker " + Shown(wrong);
    }

    static string Shown(GameObject gameObject)
    {
        // The panel reads hidden once close deactivates its object.
        return gameObject.activeSelf ? "shown" : "hidden";
    }
}
