/*
 * Waits timeToLoad seconds after this object starts, then loads the scene named by
 * sceneToAutoLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoLoad : MonoBehaviour {

    public string sceneToAutoLoad;
    public float timeToLoad;

    void Start()
    {
        StartCoroutine(SceneLoad());
    }

    IEnumerator SceneLoad()
    {
        // WaitForSeconds counts scaled time.
        yield return new WaitForSeconds(timeToLoad);
        SceneManager.LoadScene(sceneToAutoLoad);
    }
}
