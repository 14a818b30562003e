using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ads_tests
{
	/// <summary>
	/// Takes the latest AdMob banner line, so each check sees the banner's current state and not an
	/// earlier show or hide.
	/// </summary>
	static string last_banner()
	{
		return engine.log.FindLast(line => line.StartsWith("AD: AdMob banner"));
	}

	[Fact]
	public void a_ready_video_is_offered_and_after_the_gate_gives_ten_diamonds_or_ten_lives()
	{
		session s = new session();
		s.close_new_user_gifts();
		Assert.Null(s.find("GUI/video_btn"));
		s.run("wait 2.5");
		int diamonds = s.diamonds;
		s.run("click video_btn");
		s.answer_gate();
		// The reward comes a frame after Show through plugin_events, so a short wait is needed
		// before the log and the diamonds can be checked.
		s.run("wait 0.1");
		Assert.Contains("AD: AdMob rewarded video shown (ADMOB_ANDROID_VIDEO_ID_1)", engine.log);
		Assert.Equal(diamonds + 10, s.diamonds);
		Assert.Equal("+10", s.text("bonus_popup(Clone)/amount_txt"));
		Assert.Null(s.find("GUI/video_btn"));

		s.run("click bonus_popup(Clone)", "wait 2.5", "click user_money_frame");
		Assert.NotNull(s.find("shop_zone/item_0/buy_btn"));
		s.run("click shop_popup(Clone)/back_btn(Clone)", "click user_life_frame", "click life_exchange_popup(Clone)/video_btn");
		s.answer_gate();
		s.run("wait 0.1");
		Assert.Equal(110, s.gc.get_life());
		Assert.Null(s.find("life_exchange_popup(Clone)/video_btn"));
		s.no_errors();
	}

	/// <summary>
	/// Starts the first map item and wins rounds in a row. The gate must not appear before the last
	/// round, and replay starts each next round.
	/// </summary>
	static void win_rounds(session s, int rounds)
	{
		s.run("tap map_item(Clone)#1");
		for (int i = 0; i < rounds; i++)
		{
			s.run("wait 1.5");
			round_tests.finish_round(s);
			s.run("wait 4", "click bonus_popup(Clone)");
			if (i < rounds - 1)
			{
				Assert.Null(s.find("parental_gates_popup(Clone)"));
				s.run("click replay_btn");
			}
		}
	}

	[Fact]
	public void every_fifth_won_round_offers_an_interstitial_through_the_gate_unless_ads_are_removed()
	{
		session s = new session();
		s.close_new_user_gifts();
		win_rounds(s, 5);
		Assert.EndsWith("(+1 Diamonds)", s.text("parental_gates_popup(Clone)/delivery_to_txt"));
		s.answer_gate();
		Assert.Contains("AD: AdMob interstitial shown (ADMOB_ANDROID_INTERSTITIAL_ID_1)", engine.log);

		session no_ads = new session();
		no_ads.close_new_user_gifts();
		// The flag is set directly, not bought, before any round is played, so the fifth win is
		// logged as blocked instead of gated.
		remove_ads.is_remove_ads = true;
		win_rounds(no_ads, 5);
		Assert.Null(no_ads.find("parental_gates_popup(Clone)"));
		Assert.Contains("ANALYTICS ADS: interstitial | remove | blocked", engine.log);
		no_ads.no_errors();
	}

	[Fact]
	public void the_banner_shows_while_a_round_runs_hides_on_pause_and_stays_away_once_ads_are_removed()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5");
		Assert.StartsWith("AD: AdMob banner shown", last_banner());
		s.run("click pause_btn", "wait 0.5");
		Assert.Equal("AD: AdMob banner hidden", last_banner());
		s.run("click resume_btn");
		Assert.StartsWith("AD: AdMob banner shown", last_banner());

		s.gc.set_money_unit(499 - s.diamonds);
		// Buys remove-ads from the pause menu and then resumes; the last banner line must then be
		// the hide, with no show after it.
		s.run("wait 0.5", "click pause_btn", "wait 0.5", "click remove_ads_btn", "click message_popup(Clone)", "click resume_btn", "wait 0.5");
		Assert.True(remove_ads.is_remove_ads);
		Assert.Equal("AD: AdMob banner hidden", last_banner());
		Assert.Contains("ANALYTICS ADS: banner | remove | blocked", engine.log);
		s.no_errors();
	}

	[Fact]
	public void mobile_ads_initialize_reaches_the_plugin_client()
	{
		// Checks that the app id passes from MobileAds to the stub client's static field.
		MobileAds.Initialize("ca-app-pub-0000~1");
		Assert.Equal("ca-app-pub-0000~1", GoogleMobileAds.mobile_ads_client.app_id);
	}
}
