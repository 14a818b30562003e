using System;
using UnityEngine;

/// <summary>
/// Sign-in and sharing through the social network's SDK (here its stand-in, social_sdk).
/// </summary>
public class fb : MonoBehaviour
{
	public static string user_id;

	public static bool is_need_login
	{
		get { return string.IsNullOrEmpty(user_id); }
	}

	public static void login(Action on_login)
	{
		social_sdk.log_in((string id) =>
		{
			user_id = id;
			if (!is_need_login)
			{
				on_login();
			}
		});
	}

	public void share(string url)
	{
		social_sdk.share_link(url);
	}

	public void OpenFacebookPage()
	{
		Application.OpenURL(constants.URL_PAGE_FB);
	}
}
