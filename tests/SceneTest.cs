using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh stand-in scene, reset statics and a save folder of its own.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string saveFile;

    protected SceneTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        saveFile = Path.Combine(Application.persistentDataPath, "gameData.sav");
        GameControl.control = null;
        GameOver.alreadyGameOver = GameOver.startNewRound = false;
        RoundsCompletedManager.currentRoundNumber = 0;
        CharacterManager.kikiTopRotation = CharacterManager.kikiBottomRotation = CharacterManager.mimiTopRotation = 0;
        CharacterManager.mimiBottomRotation = CharacterManager.viviTopRotation = CharacterManager.viviBottomRotation = 0;
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }
}
