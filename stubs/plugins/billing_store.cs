// Stand-in for the app store's billing service: the store starts with the prices of the products
// it is asked for and answers every purchase unpaid (declined). Only a test's own call to
// approve_next_purchase lets one purchase through.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class billing_store
{
	/// <summary>A setting: false when the store cannot start on this device.</summary>
	public static bool is_available = true;
	static Dictionary<string, float> prices;
	static int approved_purchases;

	public static bool is_initialized
	{
		get { return prices != null; }
	}

	public static void initialize(Dictionary<string, float> products_usd, Action<bool, string> on_done)
	{
		if (!is_available)
		{
			on_done(false, "Store unavailable: in-app billing is not supported on this device");
			return;
		}
		prices = new Dictionary<string, float>(products_usd);
		on_done(true, string.Empty);
	}

	public static string price_string(string id)
	{
		return prices[id].ToString("C", CultureInfo.GetCultureInfo("en-US"));
	}

	/// <summary>Answers a frame later, as the store's dialog would.</summary>
	public static void purchase(string id, Action<bool, string> on_done)
	{
		bool is_paid = is_initialized && prices.ContainsKey(id) && approved_purchases > 0;
		if (is_paid)
		{
			approved_purchases--;
		}
		engine.say("STORE: purchase of " + id + (is_paid ? " paid" : " declined"));
		plugin_events.later(() => on_done(is_paid, is_paid ? string.Empty : "Purchase failed: payment declined"));
	}

	public static void approve_next_purchase()
	{
		approved_purchases++;
	}
}
