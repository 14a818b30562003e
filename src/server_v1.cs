using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The game's server, at base_url (a setting). request POSTs the params with this device's id and
/// the bundle id to base_url + url_more, then hands what came back to callback.
/// </summary>
public class server_v1
{
	public static string base_url = "";
	static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	public static IEnumerator request(string url_more, Dictionary<string, string> list_params, Action<request_result> callback)
	{
		Dictionary<string, string> form = new Dictionary<string, string>(list_params);
		form["device_id"] = SystemInfo.deviceUniqueIdentifier;
		form["bundle_id"] = Application.identifier;

		Task<string> task = post(base_url + url_more, form);
		while (!task.IsCompleted)
		{
			yield return task;
		}

		request_result rr = new request_result();
		rr.is_success = task.Status == TaskStatus.RanToCompletion;
		rr.data = rr.is_success ? task.Result : task.IsCanceled ? "The request timed out" : task.Exception.GetBaseException().Message;
		callback(rr);
	}

	static async Task<string> post(string url, Dictionary<string, string> form)
	{
		HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form));
		response.EnsureSuccessStatusCode();
		return await response.Content.ReadAsStringAsync();
	}
}
