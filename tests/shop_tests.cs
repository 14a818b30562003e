/*
 * Checks the shop, store failure, cloud save, restore and remove-ads through sessions. Their
 * billing_store declines each purchase unless approve_next_purchase was called just before.
 * save_game opens settings, answers the parental gate and waits a tenth of a second for the
 * server's reply. Restore is tested with two sessions on one social_sdk.user_id: the first saves a
 * purchase, and the second credits it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class shop_tests
{
	[Fact]
	public void the_shop_shows_the_store_prices_declines_unpaid_purchases_and_credits_an_approved_one()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("click user_money_frame");
		Assert.Equal("X10", s.text("shop_zone/item_0/unit_txt"));
		Assert.Equal("X100 $1.00", s.text("shop_zone/item_1/unit_txt") + " " + s.text("shop_zone/item_1/buy_btn/price_txt"));
		Assert.Equal("X500 $5.00", s.text("shop_zone/item_2/unit_txt") + " " + s.text("shop_zone/item_2/buy_btn/price_txt"));
		Assert.Equal("X5000 $50.00", s.text("shop_zone/item_3/unit_txt") + " " + s.text("shop_zone/item_3/buy_btn/price_txt"));
		// Item 4 is the beginner pack, at the same price as item 1. Once bought, it is gone from
		// later shop visits.
		Assert.Equal("X100 BEGINNER $1.00", s.text("shop_zone/item_4/unit_txt") + " " + s.text("shop_zone/item_4/label_txt") + " " + s.text("shop_zone/item_4/buy_btn/price_txt"));

		int diamonds = s.diamonds;
		s.run("click shop_zone/item_1/buy_btn", "wait 0.1");
		// Without approval the purchase fails and the diamonds stay as they were.
		Assert.Equal("Purchase failed: payment declined", s.text("message_popup(Clone)/message_txt"));
		Assert.Equal(diamonds, s.diamonds);

		billing_store.approve_next_purchase();
		s.run("click message_popup(Clone)", "click shop_zone/item_2/buy_btn", "wait 0.1");
		// The approved 500 pack adds 500 and records 5 US dollars in the local total.
		Assert.Equal(diamonds + 500, s.diamonds);
		Assert.EndsWith("THANK YOU", s.text("bonus_popup(Clone)/message_txt"));
		Assert.Equal(5f, PlayerPrefs.GetFloat(constants.PURCHASE_TOTAL_USD_LOCAL));

		billing_store.approve_next_purchase();
		s.run("click bonus_popup(Clone)", "click shop_zone/item_4/buy_btn", "wait 0.1");
		Assert.Null(s.find("GUI/shop_popup(Clone)"));
		// The beginner pack closes the shop and adds 100, 600 in all since the count above.
		Assert.Equal(diamonds + 600, s.diamonds);
		s.run("click bonus_popup(Clone)", "click user_money_frame");
		Assert.Null(s.find("shop_zone/item_4"));
		Assert.NotNull(s.find("shop_zone/item_3"));
		s.no_errors();
	}

	[Fact]
	public void when_the_store_cannot_start_the_shop_says_why_and_quits()
	{
		session s = new session(is_store_available: false);
		s.close_new_user_gifts();
		s.run("click user_money_frame");
		// With the store unavailable, the shop shows a message and a quit button instead of its
		// items.
		Assert.StartsWith("Store unavailable", s.text("shop_popup(Clone)/message_txt"));
		Assert.Null(s.find("shop_popup(Clone)/shop_zone"));
		Assert.Equal("Restart & Try again", s.text("shop_popup(Clone)/quit_btn/Text"));
		s.run("click shop_popup(Clone)/quit_btn");
		Assert.True(engine.is_quit);
		s.no_errors();
	}

	static void save_game(session s)
	{
		s.run("click settings_btn", "click save_game_btn");
		s.answer_gate();
		s.run("wait 0.1");
	}

	[Fact]
	public void save_game_signs_in_sends_the_saved_values_and_the_settings_show_it_done()
	{
		session s = new session();
		s.close_new_user_gifts();
		save_game(s);
		Assert.Contains("SIGNED IN as " + social_sdk.user_id, engine.log);
		Assert.Equal("Save data: Successful", s.text("message_popup(Clone)/message_txt"));
		s.run("click message_popup(Clone)", "click settings_btn");
		// After a successful save the settings button shows a done image and hides its own image.
		Assert.NotNull(s.find("save_game_btn/done_img"));
		Assert.False(s.find("save_game_btn").GetComponent<Image>().enabled);

		// Against a dead port the save ends with the no-connection message.
		session offline = new session(server_url: "http://127.0.0.1:" + game_server.free_port() + "/");
		offline.close_new_user_gifts();
		save_game(offline);
		Assert.Equal("No internet connection, please check...", offline.text("message_popup(Clone)/message_txt"));
	}

	[Fact]
	public void restore_credits_the_purchases_the_server_holds_beyond_this_device_and_says_when_there_are_none()
	{
		session first = new session();
		first.close_new_user_gifts();
		billing_store.approve_next_purchase();
		first.run("click user_money_frame", "click shop_zone/item_2/buy_btn", "wait 0.1", "click bonus_popup(Clone)", "click shop_popup(Clone)/back_btn(Clone)");
		string user_id = social_sdk.user_id;
		save_game(first);

		session second = new session();
		// Set after construction, because the constructor gives every new device its own user id.
		social_sdk.user_id = user_id;
		second.close_new_user_gifts();
		int diamonds = second.diamonds;
		second.run("click settings_btn", "click restore_btn");
		second.answer_gate();
		second.run("wait 0.1");
		Assert.Equal("+500", second.text("bonus_popup(Clone)/amount_txt"));
		Assert.Equal(diamonds + 500, second.diamonds);
		// Restore credits the 500 the first device bought and records the same 5 dollar total on
		// this device.
		Assert.Equal(5f, PlayerPrefs.GetFloat(constants.PURCHASE_TOTAL_USD_LOCAL));

		second.run("click bonus_popup(Clone)", "click settings_btn", "click restore_btn");
		second.answer_gate();
		second.run("wait 0.1");
		// Credited purchases are not restored again, and the diamonds stay at the raised count.
		Assert.Equal("Nothing to restore", second.text("message_popup(Clone)/message_txt"));
		Assert.Equal(diamonds + 500, second.diamonds);
		second.no_errors();
	}

	[Fact]
	public void remove_ads_spends_499_diamonds_for_good_or_opens_the_shop()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5", "click pause_btn", "wait 0.5");
		// Leaves 498 diamonds, one below the 499 price, so the shop opens and ads stay on.
		s.gc.set_money_unit(498 - s.diamonds);
		s.run("click remove_ads_btn");
		Assert.NotNull(s.find("GUI/shop_popup(Clone)"));
		Assert.False(remove_ads.is_remove_ads);

		// One more diamond makes 499, which remove-ads spends down to zero.
		s.gc.set_money_unit(1);
		s.run("click shop_popup(Clone)/back_btn_1(Clone)", "click remove_ads_btn");
		Assert.Equal(0, s.diamonds);
		Assert.True(remove_ads.is_remove_ads);
		Assert.Equal("Remove ads: Successful", s.text("message_popup(Clone)/message_txt"));
		Assert.Null(s.find("play_popup(Clone)/remove_ads_btn"));

		// A later start on the same files keeps the ads removed, so the button stays out of the
		// play popup.
		session again = new session(s.prefs_file, s.device_id);
		again.close_new_user_gifts();
		again.run("tap map_item(Clone)#1", "wait 1.5", "click pause_btn", "wait 0.5");
		Assert.Null(again.find("play_popup(Clone)/remove_ads_btn"));
		s.no_errors();
	}
}
