/*
 * Counts a shared static timer down by frame time, shows it as seconds:hundredths, and below zero
 * clamps it and asks GameOver to end the round.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    public GameOver GameOver;
    public Text text;
    public static float timeLeft = 60f;

    private void Awake()
    {
        timeLeft = 15f;
    }

    void Update()
    {
        timeLeft = timeLeft - Time.deltaTime;

        string seconds = (Mathf.Floor(timeLeft)).ToString("00");
        // Takes the hundredths: 7.456 gives 745.6 % 100 = 45.6, shown as 45.
        string milliseconds = (Mathf.Floor(timeLeft * 100 % 100)).ToString("00");
                
        text.text = seconds + ":" + milliseconds;

        if (timeLeft < 0)
        {
            text.text = "00:00";
            timeLeft = 0;

            if (GameOver.alreadyGameOver == false)
            {
                GameOver.RoundOverCheck();
            }

        }
    }
}
