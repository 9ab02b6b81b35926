using UnityEngine;

public class RoundsCompletedManager : MonoBehaviour
{
    /// <summary>
    /// The rounds completed in this game; CharacterManager picks the stage from it.
    /// </summary>
    public static int currentRoundNumber;
}
