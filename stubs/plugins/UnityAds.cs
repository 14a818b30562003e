// Stand-in for the Unity Ads plug-in: no ad network here. A video is ready once initialized;
// showing one is reported with engine.say and calls back Finished a frame later.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool is_initialized;

		public static bool isShowing { get; private set; }

		public static void Initialize(string game_id)
		{
			is_initialized = true;
			Debug.Log("UNITY ADS INITIALIZED " + game_id);
		}

		public static bool IsReady()
		{
			return IsReady(null);
		}

		public static bool IsReady(string placement_id)
		{
			return is_initialized && !isShowing;
		}

		public static void Show(string placement_id, ShowOptions options)
		{
			isShowing = true;
			engine.say("AD: Unity Ads video shown");
			plugin_events.later(() =>
			{
				isShowing = false;
				if (options.resultCallback != null) options.resultCallback(ShowResult.Finished);
			});
		}
	}
}
