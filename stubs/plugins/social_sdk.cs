// Stand-in for the social network's sign-in and sharing SDK: signs in the local account, whose
// user id is a setting, and reports a shared link with engine.say.
using System;
using UnityEngine;

public static class social_sdk
{
	/// <summary>A setting: the local account's user id.</summary>
	public static string user_id = Environment.UserName;

	public static void log_in(Action<string> on_done)
	{
		engine.say("SIGNED IN as " + user_id);
		on_done(user_id);
	}

	public static void share_link(string url)
	{
		engine.say("SHARED " + url);
	}
}
