/*
 * Plays a click sound, then opens a fixed store page with Application.OpenURL half a second later.
 */
using System.Collections;
using UnityEngine;

// documentation:
// http://docs.unity3d.com/ScriptReference/Application.OpenURL.html //

public class DeveloperPage : MonoBehaviour
{
    public AudioClip mySound;
    public AudioSource mySource;
    public float myVolume = 1f;
    
    public void GoToDevPage()
    {
        mySource.PlayOneShot(mySound, myVolume);
        StartCoroutine(SoundDelay());
    }

    private IEnumerator SoundDelay()
    {
        // WaitForSeconds uses scaled time, so at Time.timeScale zero the page never opens.
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
}
