/*
 * Checks choosing a language end to end through session. Picking an entry in the popup moves its
 * selected mark and relabels the popup at once. The home screen, cards and later popups change
 * only after the popup is closed. A new session on the same prefs file and device id still shows
 * the chosen text. A theory checks which language the first start takes from the device setting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class language_tests
{
	[Fact]
	public void a_chosen_language_relabels_the_popup_then_the_home_screen_cards_and_popups_and_is_kept()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("click language_btn");
		Assert.Equal("Deutsch", s.text("language_popup(Clone)/Button (6)/Text"));
		Assert.NotNull(s.find("language_popup(Clone)/Button (1)/selected"));
		Assert.Null(s.find("language_popup(Clone)/Button (6)/selected"));

		s.run("click Button (6)");
		Assert.NotNull(s.find("language_popup(Clone)/Button (6)/selected"));
		Assert.Null(s.find("language_popup(Clone)/Button (1)/selected"));
		Assert.Equal("Sprache (Language)", s.text("language_popup(Clone)/language_txt"));
		// While the popup is open, the home play button still shows the old text.
		Assert.Equal("Play", s.text("GUI/play_btn/Text"));

		s.run("click language_popup(Clone)/back_btn(Clone)", "click next_page_btn");
		Assert.Equal("Spielen", s.text("GUI/play_btn/Text"));
		Assert.Equal("Deutsch", s.text("GUI/language_btn/Text"));
		Assert.Equal("FREISCHALTEN", helper.get_child(s.find("map_item(Clone)#13"), "unlock_txt").GetComponent<Text>().text);
		s.run("click settings_btn");
		Assert.Equal("EINSTELLUNGEN", s.text("settings_popup(Clone)/title_txt"));
		s.run("click settings_popup(Clone)/back_btn(Clone)", "click user_money_frame");
		Assert.Equal("DIAMANTEN", s.text("shop_popup(Clone)/title_txt"));

		session again = new session(s.prefs_file, s.device_id);
		Assert.Equal("Spielen", again.text("GUI/play_btn/Text"));
		s.no_errors();
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "日本語")]
	[InlineData(SystemLanguage.Italian, "English")]
	public void the_first_start_takes_the_device_language_when_listed_else_english(SystemLanguage device, string shown)
	{
		// The language argument becomes Application.systemLanguage before the scene is built, so
		// it stands for the device setting on a first start.
		session s = new session(language: device);
		Assert.Equal(shown, s.text("GUI/language_btn/Text"));
	}
}
