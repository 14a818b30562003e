/*
 * Starts Unity Ads with the platform key from ads_1_data, shows an ad on request, pauses game time
 * while it plays and grants the video bonus when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class unity_ads : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Advertisement.Initialize(ads_1_data.unity_key);
    }

    public void ShowAd(string zone = "")
    {
        // An empty zone is turned into null before IsReady and Show are called.
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
            // Started only when the ad was actually shown, so time is paused only while an ad is
            // on screen.
            StartCoroutine(WaitForAd());
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            // Only a finished ad grants the bonus; a skipped or failed ad is just logged.
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                game_controller.instance().popup_bonus_video();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;

        }
    }

    IEnumerator WaitForAd()
    {
        // For example, a scale of 1 becomes 0 while the ad plays and goes back to 1 afterwards.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;
        // Waits one frame before isShowing is first checked.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }

    public bool is_ready() {     return Advertisement.IsReady(); }
    
}
