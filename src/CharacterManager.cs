/*
 * Sets up a per-round rotation puzzle for three characters, each with a top piece, a bottom piece
 * and a matching wrong piece. When GameOver.startNewRound is raised, Update picks a difficulty
 * stage from RoundsCompletedManager.currentRoundNumber and draws a random top angle, step count
 * and step size from that stage's inspector arrays. It then turns each bottom piece away from its
 * top by count times step. The public clockwise and anticlockwise methods turn a bottom piece and
 * its wrong piece one step per call and play a spin sound. Angles live in static fields and are
 * wrapped by a single 360 adjustment after every change.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    /// <summary>
    /// mySourceSpin plays this clip once on every call to any of the six clockwise or anticlockwise
    /// methods, at myVolume.
    /// </summary>
    public AudioClip mySoundSpin;
    public AudioSource mySourceSpin;

    //Rotation Range Stage 1
    public int[] stage1RotateTimes;
    /// <summary>
    /// RotateTimes supplies the step count, TopRotateValue the top angle and BottomRotateValue the
    /// step in degrees. Update draws each value separately with Random.Range, so every array must
    /// hold at least one entry or the lookup throws. Stage 1 serves rounds 0 to 6.
    /// </summary>
    public int[] stage1TopRotateValue;
    public int[] stage1BottomRotateValue;

    //Rotation Range Stage 2
    public int[] stage2RotateTimes;
    /// <summary>
    /// Stage 2 pools serve rounds 7 to 12.
    /// </summary>
    public int[] stage2TopRotateValue;
    public int[] stage2BottomRotateValue;

    //Rotation Range Stage 3
    public int[] stage3RotateTimes;
    /// <summary>
    /// Stage 3 pools serve rounds 13 to 18.
    /// </summary>
    public int[] stage3TopRotateValue;
    public int[] stage3BottomRotateValue;

    //Rotation Range Stage 4
    public int[] stage4RotateTimes;
    /// <summary>
    /// Stage 4 pools serve rounds 19 to 24.
    /// </summary>
    public int[] stage4TopRotateValue;
    public int[] stage4BottomRotateValue;

    //Rotation Range Stage 5
    public int[] stage5RotateTimes;
    /// <summary>
    /// Stage 5 pools serve round 25 and every round after it, with no upper bound.
    /// </summary>
    public int[] stage5TopRotateValue;
    public int[] stage5BottomRotateValue;

    /// <summary>
    /// Each object is turned about z with Transform.Rotate. A wrong object always receives exactly
    /// the same deltas as its bottom piece, so the two stay aligned.
    /// </summary>
    public GameObject kikiTop, kikiBottom, mimiTop, mimiBottom, viviTop, viviBottom, kikiWrong, mimiWrong, viviWrong;
    

    /// <summary>
    /// Angles in degrees for the current round. They are static, so a single copy is shared by
    /// every CharacterManager and can be reached through the class name. Each bottom value is its
    /// top angle plus the drawn offset, wrapped by the bottom methods.
    /// </summary>
    public static int kikiTopRotation, kikiBottomRotation, mimiTopRotation, mimiBottomRotation, viviTopRotation, viviBottomRotation;

    /// <summary>
    /// Drawn once per round and multiplied by the step to give the starting offset; for example, 3
    /// times with a step of 45 gives 135 degrees.
    /// </summary>
    public int kikiRotateTimes, mimiRotateTimes, viviRotateTimes; //How many times to rotate top and bottom item
    /// <summary>
    /// Step size drawn once per round. Its sign decides which button direction undoes the offset,
    /// and its magnitude is how far each press turns.
    /// </summary>
    public int kikiBottomRotateValue, mimiBottomRotateValue, viviBottomRotateValue;

    /// <summary>
    /// Anticlockwise values are set to the step's magnitude and clockwise values to its negative.
    /// When the step is zero, neither branch assigns, and the last value held is reused.
    /// </summary>
    public int kikiAntiClockwiseValue, kikiClockwiseValue, mimiAntiClockwiseValue, mimiClockwiseValue, viviAntiClockwiseValue, viviClockwiseValue; //Adding a value to bottom items to simulate the users rotation of it

    /// <summary>
    /// Volume scale passed to PlayOneShot for the spin sound.
    /// </summary>
    public float myVolume = 0.5f;

    
    /// <summary>
    /// Runs every frame but only does work while GameOver.startNewRound is true. It clears the flag
    /// afterwards, so each round is set up once.
    /// </summary>
    void Update()
    {
        if (GameOver.startNewRound)
        {
            // The round ranges do not overlap, so at most one stage block runs. A negative round
            // number matches none of them: the pieces stay as they are, yet the flag below is
            // still cleared.
            if (RoundsCompletedManager.currentRoundNumber >= 0 && RoundsCompletedManager.currentRoundNumber < 7)
            {
                    // The top angle is stored first because the bottom angle below is built on it.
                    kikiTopRotation = stage1TopRotateValue[Random.Range(0, stage1TopRotateValue.Length)];
                    RotateKikiTop();
                    kikiRotateTimes = stage1RotateTimes[Random.Range(0, stage1RotateTimes.Length)];
                    kikiBottomRotateValue = stage1BottomRotateValue[Random.Range(0, stage1BottomRotateValue.Length)];
                    // Example: top 90, 3 times, step 45 gives 90 + 135 = 225. Top 270, 4 times,
                    // step 30 gives 390; RotateKikiBottom turns by 390 and then stores 30.
                    kikiBottomRotation = kikiTopRotation + (kikiRotateTimes * kikiBottomRotateValue);
                    // Called only after the field is set, since the method reads the static angle
                    // rather than taking an argument.
                    RotateKikiBottom();

                    // Mimi draws its own values, independent of Kiki's draws.
                    mimiTopRotation = stage1TopRotateValue[Random.Range(0, stage1TopRotateValue.Length)];
                    RotateMimiTop();
                    mimiRotateTimes = stage1RotateTimes[Random.Range(0, stage1RotateTimes.Length)];
                    mimiBottomRotateValue = stage1BottomRotateValue[Random.Range(0, stage1BottomRotateValue.Length)];
                    mimiBottomRotation = mimiTopRotation + (mimiRotateTimes * mimiBottomRotateValue);
                    RotateMimiBottom();

                    viviTopRotation = stage1TopRotateValue[Random.Range(0, stage1TopRotateValue.Length)];
                    RotateViviTop();
                    viviRotateTimes = stage1RotateTimes[Random.Range(0, stage1RotateTimes.Length)];
                    viviBottomRotateValue = stage1BottomRotateValue[Random.Range(0, stage1BottomRotateValue.Length)];
                    viviBottomRotation = viviTopRotation + (viviRotateTimes * viviBottomRotateValue);
                    RotateViviBottom();

            }

            // Same sequence as stage 1, with the stage 2 pools.
            if (RoundsCompletedManager.currentRoundNumber >= 7 && RoundsCompletedManager.currentRoundNumber < 13)
            {
                    kikiTopRotation = stage2TopRotateValue[Random.Range(0, stage2TopRotateValue.Length)];
                    RotateKikiTop();
                    kikiRotateTimes = stage2RotateTimes[Random.Range(0, stage2RotateTimes.Length)];
                    kikiBottomRotateValue = stage2BottomRotateValue[Random.Range(0, stage2BottomRotateValue.Length)];
                    kikiBottomRotation = kikiTopRotation + (kikiRotateTimes * kikiBottomRotateValue);
                    RotateKikiBottom();

                    mimiTopRotation = stage2TopRotateValue[Random.Range(0, stage2TopRotateValue.Length)];
                    RotateMimiTop();
                    mimiRotateTimes = stage2RotateTimes[Random.Range(0, stage2RotateTimes.Length)];
                    mimiBottomRotateValue = stage2BottomRotateValue[Random.Range(0, stage2BottomRotateValue.Length)];
                    mimiBottomRotation = mimiTopRotation + (mimiRotateTimes * mimiBottomRotateValue);
                    RotateMimiBottom();

                    viviTopRotation = stage2TopRotateValue[Random.Range(0, stage2TopRotateValue.Length)];
                    RotateViviTop();
                    viviRotateTimes = stage2RotateTimes[Random.Range(0, stage2RotateTimes.Length)];
                    viviBottomRotateValue = stage2BottomRotateValue[Random.Range(0, stage2BottomRotateValue.Length)];
                    viviBottomRotation = viviTopRotation + (viviRotateTimes * viviBottomRotateValue);
                    RotateViviBottom();

            }

            // Same sequence, with the stage 3 pools.
            if (RoundsCompletedManager.currentRoundNumber >= 13 && RoundsCompletedManager.currentRoundNumber < 19)
            {
                    kikiTopRotation = stage3TopRotateValue[Random.Range(0, stage3TopRotateValue.Length)];
                    RotateKikiTop();
                    kikiRotateTimes = stage3RotateTimes[Random.Range(0, stage3RotateTimes.Length)];
                    kikiBottomRotateValue = stage3BottomRotateValue[Random.Range(0, stage3BottomRotateValue.Length)];
                    kikiBottomRotation = kikiTopRotation + (kikiRotateTimes * kikiBottomRotateValue);
                    RotateKikiBottom();

                    mimiTopRotation = stage3TopRotateValue[Random.Range(0, stage3TopRotateValue.Length)];
                    RotateMimiTop();
                    mimiRotateTimes = stage3RotateTimes[Random.Range(0, stage3RotateTimes.Length)];
                    mimiBottomRotateValue = stage3BottomRotateValue[Random.Range(0, stage3BottomRotateValue.Length)];
                    mimiBottomRotation = mimiTopRotation + (mimiRotateTimes * mimiBottomRotateValue);
                    RotateMimiBottom();

                    viviTopRotation = stage3TopRotateValue[Random.Range(0, stage3TopRotateValue.Length)];
                    RotateViviTop();
                    viviRotateTimes = stage3RotateTimes[Random.Range(0, stage3RotateTimes.Length)];
                    viviBottomRotateValue = stage3BottomRotateValue[Random.Range(0, stage3BottomRotateValue.Length)];
                    viviBottomRotation = viviTopRotation + (viviRotateTimes * viviBottomRotateValue);
                    RotateViviBottom();

            }

            // Same sequence, with the stage 4 pools.
            if (RoundsCompletedManager.currentRoundNumber >= 19 && RoundsCompletedManager.currentRoundNumber < 25)
            {
                    kikiTopRotation = stage4TopRotateValue[Random.Range(0, stage4TopRotateValue.Length)];
                    RotateKikiTop();
                    kikiRotateTimes = stage4RotateTimes[Random.Range(0, stage4RotateTimes.Length)];
                    kikiBottomRotateValue = stage4BottomRotateValue[Random.Range(0, stage4BottomRotateValue.Length)];
                    kikiBottomRotation = kikiTopRotation + (kikiRotateTimes * kikiBottomRotateValue);
                    RotateKikiBottom();

                    mimiTopRotation = stage4TopRotateValue[Random.Range(0, stage4TopRotateValue.Length)];
                    RotateMimiTop();
                    mimiRotateTimes = stage4RotateTimes[Random.Range(0, stage4RotateTimes.Length)];
                    mimiBottomRotateValue = stage4BottomRotateValue[Random.Range(0, stage4BottomRotateValue.Length)];
                    mimiBottomRotation = mimiTopRotation + (mimiRotateTimes * mimiBottomRotateValue);
                    RotateMimiBottom();

                    viviTopRotation = stage4TopRotateValue[Random.Range(0, stage4TopRotateValue.Length)];
                    RotateViviTop();
                    viviRotateTimes = stage4RotateTimes[Random.Range(0, stage4RotateTimes.Length)];
                    viviBottomRotateValue = stage4BottomRotateValue[Random.Range(0, stage4BottomRotateValue.Length)];
                    viviBottomRotation = viviTopRotation + (viviRotateTimes * viviBottomRotateValue);
                    RotateViviBottom();

            }

            // Same sequence, with the stage 5 pools.
            if (RoundsCompletedManager.currentRoundNumber >= 25)
            {
                    kikiTopRotation = stage5TopRotateValue[Random.Range(0, stage5TopRotateValue.Length)];
                    RotateKikiTop();
                    kikiRotateTimes = stage5RotateTimes[Random.Range(0, stage5RotateTimes.Length)];
                    kikiBottomRotateValue = stage5BottomRotateValue[Random.Range(0, stage5BottomRotateValue.Length)];
                    kikiBottomRotation = kikiTopRotation + (kikiRotateTimes * kikiBottomRotateValue);
                    RotateKikiBottom();

                    mimiTopRotation = stage5TopRotateValue[Random.Range(0, stage5TopRotateValue.Length)];
                    RotateMimiTop();
                    mimiRotateTimes = stage5RotateTimes[Random.Range(0, stage5RotateTimes.Length)];
                    mimiBottomRotateValue = stage5BottomRotateValue[Random.Range(0, stage5BottomRotateValue.Length)];
                    mimiBottomRotation = mimiTopRotation + (mimiRotateTimes * mimiBottomRotateValue);
                    RotateMimiBottom();

                    viviTopRotation = stage5TopRotateValue[Random.Range(0, stage5TopRotateValue.Length)];
                    RotateViviTop();
                    viviRotateTimes = stage5RotateTimes[Random.Range(0, stage5RotateTimes.Length)];
                    viviBottomRotateValue = stage5BottomRotateValue[Random.Range(0, stage5BottomRotateValue.Length)];
                    viviBottomRotation = viviTopRotation + (viviRotateTimes * viviBottomRotateValue);
                    RotateViviBottom();

            }

            // Cleared even when no block ran. If an array lookup throws earlier, this line is
            // skipped and setup is attempted again on the next frame.
            GameOver.startNewRound = false;
        }
    }

    /// <summary>
    /// Turns the top piece relative to its current orientation, because Transform.Rotate adds to
    /// the existing rotation rather than setting it.
    /// </summary>
    public void RotateKikiTop()
    {
        Transform kikiRotationTop = kikiTop.transform;
        kikiRotationTop.Rotate(0.0f, 0.0f, kikiTopRotation);
    }

    public void RotateKikiBottom()
    {
        Transform kikiRotationBottom = kikiBottom.transform;
        // Turns by the full unwrapped angle; 390 and 30 give the same visual result, so wrapping
        // afterwards is enough.
        kikiRotationBottom.Rotate(0.0f, 0.0f, kikiBottomRotation);

        Transform kikiRotationWrong = kikiWrong.transform;
        kikiRotationWrong.Rotate(0.0f, 0.0f, kikiBottomRotation);
        
        // Only one 360 is added or subtracted, so the stored value lands in 0 to 359 only when it
        // started between -360 and 719; for example, -120 becomes 240.
        if(kikiBottomRotation >= 360)
        {
            kikiBottomRotation -= 360;
        }

        if(kikiBottomRotation < 0)
        {
            kikiBottomRotation += 360;
        }
    }

    public void RotateMimiTop()
    {
        Transform mimiRotationTop = mimiTop.transform;
        mimiRotationTop.Rotate(0.0f, 0.0f, mimiTopRotation);
    }

    /// <summary>
    /// Same steps as RotateKikiBottom, applied to the mimi pieces.
    /// </summary>
    public void RotateMimiBottom()
    {
        Transform mimiRotationBottom = mimiBottom.transform;
        mimiRotationBottom.Rotate(0.0f, 0.0f, mimiBottomRotation);

        Transform mimiRotationWrong = mimiWrong.transform;
        mimiRotationWrong.Rotate(0.0f, 0.0f, mimiBottomRotation);

        if (mimiBottomRotation >= 360)
        {
            mimiBottomRotation -= 360;
        }

        if (mimiBottomRotation < 0)
        {
            mimiBottomRotation += 360;
        }
    }

    public void RotateViviTop()
    {
        Transform viviRotationTop = viviTop.transform;
        viviRotationTop.Rotate(0.0f, 0.0f, viviTopRotation);
    }

    /// <summary>
    /// Same steps as RotateKikiBottom, applied to the vivi pieces.
    /// </summary>
    public void RotateViviBottom()
    {
        Transform viviRotationBottom = viviBottom.transform;
        viviRotationBottom.Rotate(0.0f, 0.0f, viviBottomRotation);

        Transform viviRotationWrong = viviWrong.transform;
        viviRotationWrong.Rotate(0.0f, 0.0f, viviBottomRotation);

        if (viviBottomRotation >= 360)
        {
            viviBottomRotation -= 360;
        }

        if (viviBottomRotation < 0)
        {
            viviBottomRotation += 360;
        }
    }

    /// <summary>
    /// Turns the kiki bottom and wrong pieces one step toward positive z, which Unity shows as
    /// anticlockwise. It adds that step to kikiBottomRotation, plays the spin sound and wraps the
    /// angle.
    /// </summary>
    public void RotateKikiBottomAntiClockwise()
    {
        Transform kikiRotationBottomAntiClockwiseAdd = kikiBottom.transform;

        // Uses the step's magnitude, so this method turns the same way whatever sign was drawn.
        if(kikiBottomRotateValue > 0)
        {
            kikiAntiClockwiseValue = kikiBottomRotateValue;
        }

        if(kikiBottomRotateValue < 0)
        {
            kikiAntiClockwiseValue = -kikiBottomRotateValue;
        }

        // Example: top 90, step -45, 3 times gives a bottom of -45, stored as 315. Three
        // anticlockwise presses give 360 (wrapped to 0), then 45, then 90, which is the top angle
        // again.
        kikiBottomRotation = kikiBottomRotation + kikiAntiClockwiseValue;
        kikiRotationBottomAntiClockwiseAdd.Rotate(0.0f, 0.0f, kikiAntiClockwiseValue);

        Transform kikiRotationWrong = kikiWrong.transform;
        kikiRotationWrong.Rotate(0.0f, 0.0f, kikiAntiClockwiseValue);

        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        if (kikiBottomRotation >= 360)
        {
            kikiBottomRotation -= 360;
        }

        if (kikiBottomRotation < 0)
        {
            kikiBottomRotation += 360;
        }
    }

    /// <summary>
    /// Mirror of RotateKikiBottomAntiClockwise: the step is always the negative magnitude, turning
    /// toward negative z.
    /// </summary>
    public void RotateKikiBottomClockwise()
    {
        Transform kikiRotationBottomClockwiseAdd = kikiBottom.transform;

        if (kikiBottomRotateValue > 0)
        {
            kikiClockwiseValue = -kikiBottomRotateValue;
        }

        if (kikiBottomRotateValue < 0)
        {
            kikiClockwiseValue = kikiBottomRotateValue;
        }

        // Example: top 90, step 45, 3 times gives 225. Three clockwise presses give 180, 135 and
        // then 90, matching the top angle.
        kikiBottomRotation = kikiBottomRotation + kikiClockwiseValue;
        kikiRotationBottomClockwiseAdd.Rotate(0.0f, 0.0f, kikiClockwiseValue);

        Transform kikiRotationWrong = kikiWrong.transform;
        kikiRotationWrong.Rotate(0.0f, 0.0f, kikiClockwiseValue);

        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        // Each press moves the angle by one step from the range 0 to 359. A single adjustment
        // therefore keeps it in range whenever the step's magnitude is at most 360.
        if (kikiBottomRotation >= 360)
        {
            kikiBottomRotation -= 360;
        }

        if (kikiBottomRotation < 0)
        {
            kikiBottomRotation += 360;
        }
    }

    /// <summary>
    /// Same as the kiki anticlockwise method, using the mimi pieces and mimiBottomRotateValue.
    /// </summary>
    public void RotateMimiBottomAntiClockwise()
    {
        Transform mimiRotationBottomAntiClockwiseAdd = mimiBottom.transform;

        if (mimiBottomRotateValue > 0)
        {
            mimiAntiClockwiseValue = mimiBottomRotateValue;
        }

        if (mimiBottomRotateValue < 0)
        {
            mimiAntiClockwiseValue = -mimiBottomRotateValue;
        }

        mimiBottomRotation = mimiBottomRotation + mimiAntiClockwiseValue;
        mimiRotationBottomAntiClockwiseAdd.Rotate(0.0f, 0.0f, mimiAntiClockwiseValue);

        Transform mimiRotationWrong = mimiWrong.transform;
        mimiRotationWrong.Rotate(0.0f, 0.0f, mimiAntiClockwiseValue);

        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        if (mimiBottomRotation >= 360)
        {
            mimiBottomRotation -= 360;
        }

        if (mimiBottomRotation < 0)
        {
            mimiBottomRotation += 360;
        }
    }

    /// <summary>
    /// Same as the kiki clockwise method, using the mimi pieces and mimiBottomRotateValue.
    /// </summary>
    public void RotateMimiBottomClockwise()
    {
        Transform mimiRotationBottomClockwiseAdd = mimiBottom.transform;

        if (mimiBottomRotateValue > 0)
        {
            mimiClockwiseValue = -mimiBottomRotateValue;
        }

        if (mimiBottomRotateValue < 0)
        {
            mimiClockwiseValue = mimiBottomRotateValue;
        }

        mimiBottomRotation = mimiBottomRotation + mimiClockwiseValue;
        mimiRotationBottomClockwiseAdd.Rotate(0.0f, 0.0f, mimiClockwiseValue);

        Transform mimiRotationWrong = mimiWrong.transform;
        mimiRotationWrong.Rotate(0.0f, 0.0f, mimiClockwiseValue);

        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        if (mimiBottomRotation >= 360)
        {
            mimiBottomRotation -= 360;
        }

        if (mimiBottomRotation < 0)
        {
            mimiBottomRotation += 360;
        }
    }

    /// <summary>
    /// Same as the kiki anticlockwise method, using the vivi pieces and viviBottomRotateValue.
    /// </summary>
    public void RotateViviBottomAntiClockwise()
    {
        Transform viviRotationBottomAntiClockwiseAdd = viviBottom.transform;

        if (viviBottomRotateValue > 0)
        {
            viviAntiClockwiseValue = viviBottomRotateValue;
        }

        if (viviBottomRotateValue < 0)
        {
            viviAntiClockwiseValue = -viviBottomRotateValue;
        }

        viviBottomRotation = viviBottomRotation + viviAntiClockwiseValue;
        viviRotationBottomAntiClockwiseAdd.Rotate(0.0f, 0.0f, viviAntiClockwiseValue);

        Transform viviRotationWrong = viviWrong.transform;
        viviRotationWrong.Rotate(0.0f, 0.0f, viviAntiClockwiseValue);

        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        if (viviBottomRotation >= 360)
        {
            viviBottomRotation -= 360;
        }

        if (viviBottomRotation < 0)
        {
            viviBottomRotation += 360;
        }
    }

    /// <summary>
    /// Same as the kiki clockwise method, using the vivi pieces and viviBottomRotateValue.
    /// </summary>
    public void RotateViviBottomClockwise()
    {
        Transform viviRotationBottomClockwiseAdd = viviBottom.transform;

        if (viviBottomRotateValue > 0)
        {
            viviClockwiseValue = -viviBottomRotateValue;
        }

        if (viviBottomRotateValue < 0)
        {
            viviClockwiseValue = viviBottomRotateValue;
        }

        viviBottomRotation = viviBottomRotation + viviClockwiseValue;
        viviRotationBottomClockwiseAdd.Rotate(0.0f, 0.0f, viviClockwiseValue);

        Transform viviRotationWrong = viviWrong.transform;
        viviRotationWrong.Rotate(0.0f, 0.0f, viviClockwiseValue);

        // The sound plays on every press, before the stored angle is wrapped.
        mySourceSpin.PlayOneShot(mySoundSpin, myVolume);

        if (viviBottomRotation >= 360)
        {
            viviBottomRotation -= 360;
        }

        if (viviBottomRotation < 0)
        {
            viviBottomRotation += 360;
        }
    }
}
