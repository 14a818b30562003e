using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends this device's details to the server once a run, from a component added for that.
/// </summary>
public class device : MonoBehaviour
{
	static bool is_sent = false;

	public static void begin_async()
	{
		if (is_sent)
		{
			return;
		}
		is_sent = true;
		game_controller.instance().gameObject.AddComponent<device>();
	}

	void Start()
	{
		Dictionary<string, string> list_params = new Dictionary<string, string>();
		list_params.Add("model", SystemInfo.deviceModel);
		list_params.Add("os", SystemInfo.operatingSystem);
		list_params.Add("language", "" + string_localized.language_selected);
		list_params.Add("app_version", Application.version);

		StartCoroutine(server_v1.request("api/device", list_params, (request_result rr) =>
		{
			if (!rr.is_success)
			{
				analytics.BUG("device", "request_result", "failure_RR");
			}
			Destroy(this);
		}));
	}
}
