/*
 * Saves the shared game state once, when this object starts.
 */
using UnityEngine;

public class AutoSave : MonoBehaviour {

    private void Start()
    {
        GameControl.control.Save();
    }
}
