// Stand-in for the AppLovin plug-in: no ad network here. After InitializeSdk with a key an
// interstitial counts as preloaded; showing the banner or an interstitial is reported with
// engine.say.
using UnityEngine;

public static class AppLovin
{
	static string sdk_key;
	static bool is_initialized;
	static bool is_banner_shown;

	public static void SetSdkKey(string key)
	{
		sdk_key = key;
	}

	public static void InitializeSdk()
	{
		is_initialized = !string.IsNullOrEmpty(sdk_key);
	}

	public static void ShowAd(float x, float y)
	{
		if (is_initialized && !is_banner_shown)
		{
			is_banner_shown = true;
			engine.say("AD: AppLovin banner shown");
		}
	}

	public static void HideAd()
	{
		if (is_banner_shown)
		{
			is_banner_shown = false;
			engine.say("AD: AppLovin banner hidden");
		}
	}

	public static void ShowInterstitial()
	{
		if (is_initialized)
		{
			engine.say("AD: AppLovin interstitial shown");
		}
	}

	public static bool HasPreloadedInterstitial()
	{
		return is_initialized;
	}
}
