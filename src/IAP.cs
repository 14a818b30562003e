/*
 * Sells the diamond packs through billing_store and reports each outcome to game_controller.
 * cong_init hands the store each pack's store id and USD amount; once the store answers, it writes
 * the store's price into each pack's price_string and opens the shop, or passes the store's reason
 * on failure. If the store was already started, cong_init only refreshes the shop. Every cong_buy_
 * method goes through buy, which plays a click and asks the store to purchase. A paid purchase is
 * credited through game_controller; otherwise the store's reason is shown and a failed FINANCIAL
 * event is logged.
 */
using System.Collections.Generic;

/// <summary>
/// In-app purchases through the app store (here its stand-in, billing_store).
/// </summary>
public class IAP
{
	static IAP iap;

	public static IAP instance()
	{
		if (iap == null)
		{
			iap = new IAP();
		}
		return iap;
	}

	static product[] products_for_sale()
	{
		return new product[] { constants.product_1_usd, constants.product_5_usd, constants.product_7_usd, constants.product_50_usd, constants.product_100_usd, constants.product_1_usd_beginner };
	}

	/// <summary>
	/// Starts the store once, then fills the shop with the store's prices, or says why it cannot.
	/// </summary>
	public void cong_init()
	{
		game_controller gc = game_controller.instance();
		if (billing_store.is_initialized)
		{
			gc.init_or_update_shop(true);
			return;
		}

		Dictionary<string, float> products_usd = new Dictionary<string, float>();
		foreach (product item in products_for_sale())
		{
			// Keyed by store id, so two packs sharing an id would leave only the later amount.
			products_usd[item.id_store] = item.amount_usd;
		}
		billing_store.initialize(products_usd, (bool is_success, string reason) =>
		{
			if (!is_success)
			{
				gc.init_or_update_shop(false, reason);
				return;
			}
			foreach (product item in products_for_sale())
			{
				item.price_string = billing_store.price_string(item.id_store);
			}
			gc.init_or_update_shop(true);
		});
	}

	public void cong_buy_1_usd()
	{
		buy(constants.product_1_usd);
	}

	public void cong_buy_5_usd()
	{
		buy(constants.product_5_usd);
	}

	public void cong_buy_50_usd()
	{
		buy(constants.product_50_usd);
	}

	public void cong_buy_1_usd_beginner()
	{
		buy(constants.product_1_usd_beginner);
	}

	void buy(product product_data)
	{
		game_controller gc = game_controller.instance();
		gc.sound_click();
		billing_store.purchase(product_data.id_store, (bool is_paid, string reason) =>
		{
			if (is_paid)
			{
				gc.buy_product_success(product_data);
			}
			else
			{
				gc.show_message(reason, true);
				analytics.FINANCIAL("diamond", product_data.id_store, "failure");
			}
		});
	}
}
