/*
 * Starts the AppLovin SDK with the key from ads_1_data and wraps its banner and interstitial calls
 * for the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class applovin : MonoBehaviour {
    // Use this for initialization
    void Start () {
        string key = ads_1_data.applovin_key;
        AppLovin.SetSdkKey(key);
        AppLovin.InitializeSdk();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void show_banner()
    {
        // The y value is chosen only by ads_1_data.is_banner_bottom.
        float y = ads_1_data.is_banner_bottom ? -50000 : -40000;
        AppLovin.ShowAd( -10000,y);
    }
    public void hide_banner()
    {
        AppLovin.HideAd();
    }

    public bool is_interstitial_ready
    {
        get
        {
            return AppLovin.HasPreloadedInterstitial();
        }
    }

    public void show_interstitial()
    {
        AppLovin.ShowInterstitial();
    }

    public void test() { }
}
