/*
 * Sends the player's diamonds, lives, paid characters, paid features and local purchase total to
 * the server under the signed-in user. save_game_data signs in first when needed.
 * send_saved_values then builds the form and shows a loading popup while the request runs, and
 * reports success or the server's message. save_purchase_data adds each paid amount to the local
 * total that restore later compares with the server's.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps the saved values on the server under the signed-in user, and the purchase total of this
/// device.
/// </summary>
public class save_game
{
	public static void save_game_data()
	{
		if (fb.is_need_login)
		{
			fb.login(send_saved_values);
			return;
		}
		send_saved_values();
	}

	static void send_saved_values()
	{
		game_controller gc = game_controller.instance();
		List<string> features_paid = new List<string>();
		foreach (feature_data item in gc.game_data_instance.list_feature_settings())
		{
			if (item.is_paid)
			{
				features_paid.Add(item.id_code);
			}
		}

		Dictionary<string, string> list_params = new Dictionary<string, string>();
		list_params.Add("user_id", fb.user_id);
		list_params.Add("diamonds", "" + gc.get_money_unit());
		list_params.Add("lives", "" + gc.get_life());
		list_params.Add("characters", game_model.CHARACTER_PAID_DATA_STR);
		// Paid feature ids are joined with "|": two paid sets "a" and "b" give "a|b", and none
		// gives an empty string.
		list_params.Add("features", string.Join("|", features_paid.ToArray()));
		list_params.Add("purchase_total_usd", PlayerPrefs.GetFloat(constants.PURCHASE_TOTAL_USD_LOCAL).ToString(CultureInfo.InvariantCulture));

		gc.show_loading_popup(string_localized.please_wait___());
		gc.StartCoroutine(server_v1.request("api/save_game", list_params, (request_result rr) =>
		{
			gc.hide_loading_popup();
			if (!rr.is_success)
			{
				gc.show_message(string_localized.no_internet_connection__please_check___(), true);
				return;
			}
			api_result ar = JsonUtility.FromJson<api_result>(rr.data);
			gc.show_message(ar.is_success ? string_localized.save_data() + ": " + string_localized.successful() : ar.data, !ar.is_success);
		}));
	}

	public static void save_purchase_data(float amount_usd)
	{
		float total = PlayerPrefs.GetFloat(constants.PURCHASE_TOTAL_USD_LOCAL);
		PlayerPrefs.SetFloat(constants.PURCHASE_TOTAL_USD_LOCAL, total + amount_usd);
	}
}
