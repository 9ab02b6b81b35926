/*
 * Runs the countdown through whole rounds. The constructor starts a game on GameScene's stage-1
 * puzzle, which begins unsolved because none of its bottom offsets is a multiple of 360. Tests
 * then change rotations or the round count before one long frame that empties the timer and
 * triggers GameOver.RoundOverCheck.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
    readonly GameScene scene;

    public RoundTests()
    {
        scene = GameScene.Build();
        Engine.Frame(0f);
    }

    [Fact]
    public void TimerShowsSecondsAndHundredthsThenChecksTheRoundOnce()
    {
        // 15 − 2.75 = 12.25 seconds, shown as seconds and hundredths.
        Engine.Frame(2.75f);
        Assert.Equal("12:25", scene.countdownTimer.text.text);
        // The first frame's AutoSave wrote this file, so deleting it lets the next check prove
        // that the save came from the round check.
        File.Delete(saveFile);

        Engine.Frame(13f);

        Assert.Equal("00:00", scene.countdownTimer.text.text);
        Assert.True(File.Exists(saveFile));
        File.Delete(saveFile);
        // A later frame after time has run out writes nothing, so the check ran only once.
        Engine.Frame(1f);
        Assert.False(File.Exists(saveFile));
    }

    [Fact]
    public void SolvedRoundStartsTheNextWithAFullCountdown()
    {
        // Offsets of +360, −360 and 0 all count as solved, since only the remainder mod 360 is
        // tested.
        CharacterManager.kikiBottomRotation = CharacterManager.kikiTopRotation + 360;
        CharacterManager.mimiBottomRotation = CharacterManager.mimiTopRotation - 360;
        CharacterManager.viviBottomRotation = CharacterManager.viviTopRotation;

        Engine.Frame(16f);

        Assert.Equal(1, RoundsCompletedManager.currentRoundNumber);
        Assert.Equal(15f, CountdownTimer.timeLeft);
        Assert.False(GameOver.alreadyGameOver);
        // This frame builds round 1's puzzle and lowers the flag; stage 1's offsets leave kiki
        // unsolved again.
        Engine.Frame(0f);
        Assert.False(GameOver.startNewRound);
        Assert.NotEqual(0, (CharacterManager.kikiBottomRotation - CharacterManager.kikiTopRotation) % 360);
    }

    [Theory]
    [InlineData(3, 4)]
    [InlineData(9, 9)]
    public void UnsolvedRoundEndsTheGameAndSavesTheBest(int best, int savedBest)
    {
        // Round 4 against a best of 3 saves 4; against a best of 9, the saved best stays 9. Only
        // mimi is left unsolved, so only its marker shows.
        RoundsCompletedManager.currentRoundNumber = 4;
        scene.gameControl.bestRoundsCompleted = best;
        CharacterManager.kikiBottomRotation = CharacterManager.kikiTopRotation;
        CharacterManager.viviBottomRotation = CharacterManager.viviTopRotation;

        Engine.Frame(16f);

        Assert.True(GameOver.alreadyGameOver);
        Assert.False(scene.characterManager.kikiWrong.activeSelf);
        Assert.True(scene.characterManager.mimiWrong.activeSelf);
        Assert.False(scene.characterManager.viviWrong.activeSelf);
        // The best count follows a bool and a float in the file.
        Assert.Equal(savedBest, BitConverter.ToInt32(File.ReadAllBytes(saveFile), 5));
    }
}
