/*
 * Credits purchases that the server records for the signed-in user but that this device has not
 * counted. work signs in first when needed, and ask_server compares the server's USD total with
 * the local total kept by save_game. Only a positive difference, turned into diamonds, is offered,
 * and the local total is then raised to the server's.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Credits the purchases that the server holds for the signed-in user beyond this device's own.
/// </summary>
public class restore
{
	public static void work()
	{
		if (fb.is_need_login)
		{
			// If sign-in yields no id, fb.login never calls ask_server and nothing is shown.
			fb.login(ask_server);
			return;
		}
		ask_server();
	}

	static void ask_server()
	{
		game_controller gc = game_controller.instance();
		Dictionary<string, string> list_params = new Dictionary<string, string>();
		list_params.Add("user_id", fb.user_id);

		gc.show_loading_popup(string_localized.please_wait___());
		gc.StartCoroutine(server_v1.request("api/restore", list_params, (request_result rr) =>
		{
			gc.hide_loading_popup();
			if (!rr.is_success)
			{
				gc.show_message(string_localized.no_internet_connection__please_check___(), true);
				return;
			}
			api_result ar = JsonUtility.FromJson<api_result>(rr.data);
			if (!ar.is_success)
			{
				gc.show_message(ar.data, true);
				return;
			}
			// The invariant culture reads a decimal point the same way whatever the device's
			// locale.
			float total_server = float.Parse(ar.data, CultureInfo.InvariantCulture);
			float total_local = PlayerPrefs.GetFloat(constants.PURCHASE_TOTAL_USD_LOCAL);
			int amount_units = Mathf.RoundToInt((total_server - total_local) * constants.RATE_USD_UNIT);
			if (amount_units > 0)
			{
				PlayerPrefs.SetFloat(constants.PURCHASE_TOTAL_USD_LOCAL, total_server);
				gc.restore_purchase_popup(amount_units);
			}
			else
			{
				gc.show_message(string_localized.nothing_to_restore(), false);
			}
		}));
	}
}
