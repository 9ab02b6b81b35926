using UnityEngine;

/// <summary>
/// Starts a new game, and when the countdown runs out decides whether the round is completed or
/// the game is over.
/// </summary>
public class GameOver : MonoBehaviour
{
    public CharacterManager characterManager;

    public static bool alreadyGameOver;
    public static bool startNewRound;

    void Start()
    {
        alreadyGameOver = false;
        RoundsCompletedManager.currentRoundNumber = 0;
        startNewRound = true;
    }

    /// <summary>
    /// With all three bottoms back on their tops, the next round starts with a full countdown.
    /// Otherwise the game is over: the unsolved characters show their wrong markers and the best
    /// round count is saved.
    /// </summary>
    public void RoundOverCheck()
    {
        bool kikiSolved = Solved(CharacterManager.kikiBottomRotation, CharacterManager.kikiTopRotation);
        bool mimiSolved = Solved(CharacterManager.mimiBottomRotation, CharacterManager.mimiTopRotation);
        bool viviSolved = Solved(CharacterManager.viviBottomRotation, CharacterManager.viviTopRotation);

        if (kikiSolved && mimiSolved && viviSolved)
        {
            RoundsCompletedManager.currentRoundNumber++;
            CountdownTimer.timeLeft = 15f;
            startNewRound = true;
        }
        else
        {
            alreadyGameOver = true;
            characterManager.kikiWrong.SetActive(!kikiSolved);
            characterManager.mimiWrong.SetActive(!mimiSolved);
            characterManager.viviWrong.SetActive(!viviSolved);

            if (RoundsCompletedManager.currentRoundNumber > GameControl.control.bestRoundsCompleted)
            {
                GameControl.control.bestRoundsCompleted = RoundsCompletedManager.currentRoundNumber;
            }
            GameControl.control.Save();
        }
    }

    bool Solved(int bottomRotation, int topRotation)
    {
        return (bottomRotation - topRotation) % 360 == 0;
    }
}
