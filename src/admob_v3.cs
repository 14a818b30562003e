/*
 * Loads a banner, a rewarded video and an interstitial from the Google Mobile Ads SDK when the
 * component starts, and gives the rest of the game calls to show and hide them plus readiness
 * flags. Every request is built by one helper that applies the child-directed flag and the test
 * devices from ads_1_data, whose static data is filled in its Awake and must exist before Start
 * runs here. SDK events report load results by setting is_banner_request, is_banner_ready and
 * is_video_ready, and failure messages go to an optional Text. Closing a video starts the next
 * video load, and showing an interstitial starts the next interstitial load. OnDestroy destroys
 * the banner and interstitial and detaches the video handlers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class admob_v3 : MonoBehaviour {

	/// <summary>
	/// True only after the banner has loaded; a new request or a load failure resets it to false.
	/// </summary>
	[HideInInspector]
	public bool is_banner_ready =false;

	/// <summary>
	/// Created once in RequestBanner; while it is null, show_ads_banner and hide_ads_banner do
	/// nothing.
	/// </summary>
	private BannerView bannerView;
	/// <summary>
	/// Optional output for failure messages: a banner failure replaces its text, while video and
	/// interstitial failures append to it.
	/// </summary>
	public Text test_txt;

	//VIDEO ADS
	[HideInInspector]
	public bool is_video_ready = false;
	/// <summary>
	/// Holds RewardBasedVideoAd.Instance, a single shared object, so its events outlive this
	/// component and are detached in OnDestroy.
	/// </summary>
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// RequestRewardBasedVideo runs again after every closed video; this flag keeps the handlers
	/// from being added a second time, which would make each reward call popup_bonus_video more
	/// than once.
	/// </summary>
	private bool rewardBasedEventHandlersSet=false;

	//INTERSTITIAL
	private InterstitialAd interstitial;

    /// <summary>
    /// True while a banner load is pending; it starts true, is set again in RequestBanner, and is
    /// cleared by either load result.
    /// </summary>
    [HideInInspector]
    public bool is_banner_request = true;

    //-------------------------------
    // Returns an ad request with custom ad targeting.
    AdRequest get_ad_request_with_test_devices_and_COPPA_child()
    {
        AdRequest.Builder b_ad_request = new AdRequest.Builder();
        b_ad_request.TagForChildDirectedTreatment(ads_1_data.IS_FOR_CHILD_COPPA);
        // Each id in the list is added as a test device on every request this class makes.
        foreach (string id in ads_1_data.ADMOB_TEST_DEVICE)
        {
            b_ad_request.AddTestDevice(id);
        }

        AdRequest ad_request = b_ad_request.Build();
        print("COPPA " + ad_request.TagForChildDirectedTreatment);
        return ad_request;
    }


    /// <summary>
    /// Each request reads its unit id from ads_1_data, so all three need ads_1_data.Awake to have
    /// already run.
    /// </summary>
    void Start() {
        //GOOGLE ADMOB
        RequestBanner ();
        RequestRewardBasedVideo ();
        RequestInterstitial ();

    }


    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }


       
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }



        // Cleanup.
        if (this.rewardBasedVideo != null)
        {
            // Unsubscribing needs the same method groups that were added; without this the shared
            // video object would keep calling handlers on a destroyed component.
            this.rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        }
    }




#region BANNER ADS
    public void hide_ads_banner()
    {       
        if (bannerView != null)
        {
           
            bannerView.Hide();
          
            Debug.Log("hide ads banner");
        }
    }
    public void show_ads_banner()
    {       
        if (bannerView != null){           
            bannerView.Show();
          
            Debug.Log("show ads banner");
        }
        
    }

    private void RequestBanner() {


        string ad_unit_id = ads_1_data.admob_banner_key;
        // For example, is_banner_bottom true gives AdPosition.Bottom, false gives AdPosition.Top.
        AdPosition banner_position=(ads_1_data.is_banner_bottom?AdPosition.Bottom:AdPosition.Top );
        bannerView = new BannerView(ad_unit_id, AdSize.Banner, banner_position);
        

        AdRequest ad_request = get_ad_request_with_test_devices_and_COPPA_child();

        // The handlers are attached before LoadAd so that neither load result can be missed.
        bannerView.OnAdFailedToLoad += onbannerview_fail_to_load;
        bannerView.OnAdLoaded += onbannerview_loaded;
        // Load the banner with the request.
        bannerView.LoadAd(ad_request);

        is_banner_request = true;
         is_banner_ready = false;       
    }


    /// <summary>
    /// Clears both flags, so callers see neither a pending request nor a ready banner.
    /// </summary>
    public void onbannerview_fail_to_load(object sender, AdFailedToLoadEventArgs args) {

        is_banner_request = false;
         is_banner_ready = false;
        if (test_txt != null) {
            test_txt.text = "failure: " + args.Message;
        }
    }
    /// <summary>
    /// A loaded banner is hidden at once; it only becomes visible when show_ads_banner is called.
    /// </summary>
    public void onbannerview_loaded(object sender, EventArgs args) {
        is_banner_request = false;
        is_banner_ready = true;      
        hide_ads_banner();
    }
    #endregion

    #region VIDEO ADS
    /// <summary>
    /// Shows only a loaded video; the flag is cleared because that ad is used up, and the next one
    /// is requested from HandleRewardBasedVideoClosed.
    /// </summary>
    public void show_ads_video() {
        if (this.rewardBasedVideo != null && this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
            is_video_ready = false;
        }
    }
    private void RequestRewardBasedVideo()
    {
        is_video_ready = false;
        string ad_unit_id = ads_1_data.admob_video_key;


        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        if (!rewardBasedEventHandlersSet) {
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }


        AdRequest ad_request = get_ad_request_with_test_devices_and_COPPA_child();
       
        // Unlike the banner and interstitial, the unit id is passed with the request because the
        // video object is shared and not tied to one unit.
        rewardBasedVideo.LoadAd(ad_request, ad_unit_id);

       
    }

    //VIDEO ADS 
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
     
        is_video_ready = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
      
        is_video_ready = false;
        if (test_txt != null) {
            test_txt.text += args.Message;
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Starting a new load here also resets is_video_ready to false until that load succeeds.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Grants the bonus when the SDK reports the reward, not when the video closes.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        game_controller.instance().popup_bonus_video();
    }

    #endregion

    #region INTERSTITAL
    /// <summary>
    /// False when no interstitial exists, whether it was never created or was removed by
    /// hide_ads_interstitial; otherwise the SDK is asked.
    /// </summary>
    public bool is_interstitial_ready {
        get {
            if (interstitial == null) return false;
            return interstitial.IsLoaded();
        }
    }

    /// <summary>
    /// Destroys and drops the interstitial; nothing in this class requests another until
    /// show_ads_insterstitial runs, and that does nothing while the field is null.
    /// </summary>
    public void hide_ads_interstitial() {


        if (this.interstitial != null)
        {
             interstitial.Destroy();
             interstitial = null;
            Debug.Log("hide ads interstitial");
        }
    }
    public void show_ads_insterstitial() {



        if (interstitial != null) {
            if (interstitial.IsLoaded())
            {
                this.interstitial.Show();
                MonoBehaviour.print("show ads interstitial");
                // Replaces the field with a fresh interstitial and starts its load right after
                // showing, so the next call has one loading.
                RequestInterstitial();
            }
            else {
                MonoBehaviour.print("ads interstitial not loaded ");
            }

        }
    }
   

    private void RequestInterstitial()
    {
        string ad_unit_id = ads_1_data.admob_interstitial_key;


        // A new InterstitialAd is built for every request, and only its failure event is handled;
        // readiness is read with IsLoaded.
        this.interstitial = new InterstitialAd(ad_unit_id);

        AdRequest ad_request = get_ad_request_with_test_devices_and_COPPA_child();

        interstitial.OnAdFailedToLoad+= this.interstitial_FailedToLoad;
        // Load the interstitial with the request.
        this.interstitial.LoadAd(ad_request);
    }

   
    public void interstitial_FailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
      
        if (test_txt != null) {
            test_txt.text += args.Message;
        }
    }
    #endregion

}
