/*
 * Checks how CharacterManager builds a round's puzzle from its stage arrays, and how the bottom
 * buttons turn the pieces back. Stages 1, 2 and 5 get one value per array, so every round built
 * from them has a known result. Each test begins after the first frame, with round 0 built: tops
 * at 270 and bottoms at 180.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterManagerTests : SceneTest
{
    readonly GameScene scene;
    readonly CharacterManager manager;

    /// <summary>
    /// One value a array, each stage its own; the first frame builds round 0's puzzle.
    /// </summary>
    public CharacterManagerTests()
    {
        scene = GameScene.Build();
        manager = scene.characterManager;
        manager.stage1RotateTimes = new[] { 3 };
        manager.stage1TopRotateValue = new[] { 270 };
        manager.stage1BottomRotateValue = new[] { 90 };
        manager.stage2RotateTimes = new[] { 2 };
        manager.stage2TopRotateValue = new[] { 45 };
        manager.stage2BottomRotateValue = new[] { -45 };
        manager.stage5RotateTimes = new[] { 5 };
        manager.stage5TopRotateValue = new[] { 300 };
        manager.stage5BottomRotateValue = new[] { 90 };
        // In this frame GameOver.Start sets round 0 and raises startNewRound, so the stage-1
        // puzzle is built.
        Engine.Frame(0f);
    }

    /// <summary>
    /// Round 0 uses stage 1: 270 + 3 × 90 = 540, less 360 is 180. Round 8 uses stage 2: 45 + 2 ×
    /// -45 = -45, plus 360 is 315. Round 25 uses stage 5: 300 + 5 × 90 = 750, less 360 once is 390,
    /// so the stored bottom is not brought into 0–360.
    /// </summary>
    [Theory]
    [InlineData(0, 270, 180)]
    [InlineData(8, 45, 315)]
    [InlineData(25, 300, 390)]
    public void NewRoundBuildsFromItsStageWrappingOnce(int round, int top, int bottom)
    {
        // Setting the round and raising the flag acts as if a round had been solved, so the next
        // frame builds a new puzzle.
        RoundsCompletedManager.currentRoundNumber = round;
        GameOver.startNewRound = true;

        Engine.Frame(0f);

        Assert.Equal(new[] { top, top, top }, new[] { CharacterManager.kikiTopRotation, CharacterManager.mimiTopRotation, CharacterManager.viviTopRotation });
        Assert.Equal(new[] { bottom, bottom, bottom }, new[] { CharacterManager.kikiBottomRotation, CharacterManager.mimiBottomRotation, CharacterManager.viviBottomRotation });
        Assert.False(GameOver.startNewRound);
    }

    [Fact]
    public void NegativeRoundChangesNothingButClearsTheFlag()
    {
        // Round -1 matches no stage, so the round-0 value stays on both the static int and the
        // transform.
        RoundsCompletedManager.currentRoundNumber = -1;
        GameOver.startNewRound = true;

        Engine.Frame(0f);

        Assert.Equal(180, CharacterManager.kikiBottomRotation);
        Assert.Equal(180f, manager.kikiBottom.transform.eulerAngles.z);
        Assert.False(GameOver.startNewRound);
    }

    [Fact]
    public void PressingTheUndoingDirectionBringsEachBottomBack()
    {
        // Bottom 270 + 3 x 90, stored as 180: three clockwise steps of 90 undo it.
        for (int press = 0; press < 3; press++)
        {
            // Each clockwise press here turns back by 90, so three presses take 180 through one
            // wrap to 270, the top's angle.
            manager.RotateKikiBottomClockwise();
            manager.RotateMimiBottomClockwise();
            manager.RotateViviBottomClockwise();
        }

        Assert.Equal(new[] { 270, 270, 270 }, new[] { CharacterManager.kikiBottomRotation, CharacterManager.mimiBottomRotation, CharacterManager.viviBottomRotation });
        Assert.Equal(manager.kikiTop.transform.eulerAngles.z, manager.kikiBottom.transform.eulerAngles.z);
        // The wrong marker turns with its bottom, so it is lined up whenever it is shown.
        Assert.Equal(manager.kikiBottom.transform.eulerAngles.z, manager.kikiWrong.transform.eulerAngles.z);
        // Each press plays the spin clip once: three presses on three characters give nine.
        Assert.Equal(Enumerable.Repeat(manager.mySoundSpin, 9), scene.audioSource.played);

        // One anticlockwise press adds 90 to 270, and 360 wraps to 0.
        manager.RotateKikiBottomAntiClockwise();
        manager.RotateMimiBottomAntiClockwise();
        manager.RotateViviBottomAntiClockwise();

        Assert.Equal(new[] { 0, 0, 0 }, new[] { CharacterManager.kikiBottomRotation, CharacterManager.mimiBottomRotation, CharacterManager.viviBottomRotation });
        Assert.Equal(0f, manager.mimiWrong.transform.eulerAngles.z);
    }
}
