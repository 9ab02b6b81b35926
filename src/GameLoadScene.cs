/*
 * Plays a sound, shows the loading screen, and half a second later starts loading sceneToLoad
 * asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLoadScene : MonoBehaviour
{
    public AudioClip mySound;
    public AudioSource mySource;
    public string sceneToLoad;

    public GameObject loadingScreen;

    public float myVolume = 1f;

    public void SceneToLoad()
    {
        mySource.PlayOneShot(mySound, myVolume);
        loadingScreen.SetActive(true);
        StartCoroutine(SoundDelay());
    }

    private IEnumerator SoundDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // The returned operation is not kept, so nothing waits on it or tracks its progress.
        SceneManager.LoadSceneAsync(sceneToLoad);
    }
}
