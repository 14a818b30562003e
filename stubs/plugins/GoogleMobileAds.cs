// Stand-in for the Google Mobile Ads plug-in (the part src/GoogleMobileAds does not hold): no ad
// network here. Every load succeeds a frame later; showing an ad is reported with engine.say.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Imitates the Google Mobile Ads API types the game calls, keeping only whether each ad is
	/// loaded or shown.
	/// </summary>
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public bool? TagForChildDirectedTreatment { get; private set; }
		public List<string> TestDevices { get; private set; }

		public class Builder
		{
			AdRequest request = new AdRequest { TestDevices = new List<string>() };

			public Builder TagForChildDirectedTreatment(bool tag)
			{
				request.TagForChildDirectedTreatment = tag;
				return this;
			}

			public Builder AddTestDevice(string device_id)
			{
				request.TestDevices.Add(device_id);
				return this;
			}

			public AdRequest Build()
			{
				return request;
			}
		}
	}

	public class CustomNativeTemplateAd
	{
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		string ad_unit_id;
		public bool is_shown { get; private set; }

		/// <summary>
		/// Size and position are ignored, so the banner has no place or dimensions here.
		/// </summary>
		public BannerView(string ad_unit_id, AdSize ad_size, AdPosition position)
		{
			this.ad_unit_id = ad_unit_id;
		}

		public void LoadAd(AdRequest request)
		{
			plugin_events.later(() => { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
		}

		public void Show()
		{
			if (!is_shown)
			{
				engine.say("AD: AdMob banner shown (" + ad_unit_id + ")");
			}
			is_shown = true;
		}

		public void Hide()
		{
			if (is_shown)
			{
				engine.say("AD: AdMob banner hidden");
			}
			is_shown = false;
		}

		public void Destroy()
		{
			is_shown = false;
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		string ad_unit_id;
		bool is_loaded;

		public InterstitialAd(string ad_unit_id)
		{
			this.ad_unit_id = ad_unit_id;
		}

		public void LoadAd(AdRequest request)
		{
			plugin_events.later(() => { is_loaded = true; });
		}

		public bool IsLoaded()
		{
			return is_loaded;
		}

		public void Show()
		{
			if (is_loaded)
			{
				is_loaded = false;
				engine.say("AD: AdMob interstitial shown (" + ad_unit_id + ")");
			}
		}

		public void Destroy()
		{
			is_loaded = false;
		}
	}

	/// <summary>One shared instance; showing raises opening, started, rewarded and closed.</summary>
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		string ad_unit_id;
		bool is_loaded;

		public void LoadAd(AdRequest request, string ad_unit_id)
		{
			this.ad_unit_id = ad_unit_id;
			plugin_events.later(() =>
			{
				is_loaded = true;
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return is_loaded;
		}

		public void Show()
		{
			if (!is_loaded)
			{
				return;
			}
			is_loaded = false;
			engine.say("AD: AdMob rewarded video shown (" + ad_unit_id + ")");
			plugin_events.later(() =>
			{
				if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
				if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
				// The reward is always one of type video, and all four events fire together in one
				// later frame rather than over the length of a video.
				if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "video", Amount = 1 });
				if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
			});
		}
	}
}

namespace GoogleMobileAds.Common
{
	public interface IMobileAdsClient
	{
		void Initialize(string appId);
	}
}

namespace GoogleMobileAds
{
	/// <summary>Looked up by name by MobileAds.</summary>
	public class GoogleMobileAdsClientFactory
	{
		public static IMobileAdsClient MobileAdsInstance()
		{
			return new mobile_ads_client();
		}
	}

	public class mobile_ads_client : IMobileAdsClient
	{
		public static string app_id;

		public void Initialize(string appId)
		{
			app_id = appId;
			Debug.Log("MOBILE ADS INITIALIZED " + appId);
		}
	}
}
