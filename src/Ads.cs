using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {

    private InterstitialAd interstitial;
    public AudioClip mySound;
    public AudioSource mySource;
    public float myVolume = 1f;
    public string sceneToLoad;

    void Start() {

        RequestInterstitialAds();
    }

    public void ShowInterstitialAd() {


        if (this.interstitial.IsLoaded() && GameControl.control.adCounter == 4)
         {

            mySource.PlayOneShot(mySound,myVolume);
            StartCoroutine(SoundDelayShowAd());
           
        }

        else if (!this.interstitial.IsLoaded() && GameControl.control.adCounter == 4) {
    
            mySource.PlayOneShot(mySound, myVolume);
            StartCoroutine(SoundDelay());
            
        }

        else {

            GameControl.control.adCounter++;
            mySource.PlayOneShot(mySound, myVolume);
            StartCoroutine(SoundDelay());

        }
    }

    IEnumerator SoundDelayShowAd()
    {
        yield return new WaitForSeconds(0.5f);
        interstitial.Show();
        GameControl.control.adCounter = 0;
        SceneManager.LoadScene(sceneToLoad);
    }

    IEnumerator SoundDelay()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(sceneToLoad);
    }

   
    private void RequestInterstitialAds()
    {
        string adUnitId;

        #if UNITY_ANDROID
           adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";  
        #elif UNITY_IPHONE
           adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
        #else
           adUnitId = "123456789";
        #endif

        this.interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder()

            .Build();

        interstitial.OnAdClosed += Interstitial_OnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
        Debug.Log("AD LOADED XXX");
    }

    private void Interstitial_OnAdClosed(object sender, System.EventArgs e)
    {
        interstitial.Destroy();
       
    }

    public void HandleOnAdLeftApplication(object sender, System.EventArgs args)
    {
        interstitial.Destroy();
    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }

}
