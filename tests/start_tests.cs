/*
 * Checks the home screen of a fresh session. count matches scene objects by name through
 * engine.scene_objects. on_screen treats a card as visible when its x lies less than 700 from the
 * origin. Pages are moved with the buttons and dots, and the test checks which dot turns white and
 * which cards are shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class start_tests
{
	static int count(string name)
	{
		int n = 0;
		foreach (GameObject go in engine.scene_objects(false))
		{
			n += go.name == name ? 1 : 0;
		}
		return n;
	}

	[Fact]
	public void home_screen_shows_the_name_the_cards_on_pages_money_lives_and_localized_buttons()
	{
		session s = new session();
		Assert.Equal("ABC PUZZLE", s.text("GUI/game_name_txt"));
		// Fifty cards over five pages. The checks below find pages starting at cards 13, 37 and
		// 49, twelve cards apart.
		Assert.Equal(50, count("map_item(Clone)"));
		Assert.Equal(5, count("page_item(Clone)"));
		Assert.Equal("" + s.diamonds, s.text("GUI/user_money_frame/user_money_txt"));
		Assert.Equal("100", s.text("GUI/user_life_frame/user_life_txt"));
		Assert.Equal("Play", s.text("GUI/play_btn/Text"));
		Assert.Equal("More Games", s.text("GUI/more_game_btn/Text"));
		Assert.Equal("English", s.text("GUI/language_btn/Text"));
		Assert.Equal("50", helper.get_child(helper.get_child(s.find("map_item(Clone)#7"), "unit"), "price_txt").GetComponent<Text>().text);
		s.no_errors();
	}

	[Fact]
	public void first_start_gives_the_new_user_gifts_and_a_second_start_does_not()
	{
		session first = new session();
		// The first start shows two bonus popups, 100 lives and between 100 and 200 diamonds. The
		// popup's second child shows the amount as + and the count.
		Assert.Equal(2, count("bonus_popup(Clone)"));
		Assert.Equal(100, first.gc.get_life());
		Assert.InRange(first.diamonds, 100, 200);
		Assert.Equal("+" + first.diamonds, first.find("bonus_popup(Clone)").transform.GetChild(1).GetComponent<Text>().text);
		int diamonds = first.diamonds;

		session second = new session(first.prefs_file, first.device_id);
		// The same prefs file and device id bring no popups and keep both counts.
		Assert.Equal(0, count("bonus_popup(Clone)"));
		Assert.Equal(100, second.gc.get_life());
		Assert.Equal(diamonds, second.diamonds);
	}

	[Fact]
	public void page_buttons_and_dots_move_the_page_and_the_selection()
	{
		session s = new session();
		s.close_new_user_gifts();
		// The first page has no previous button, and the last page has no next button.
		Assert.Null(s.find("GUI/previous_page_btn"));
		Assert.True(on_screen(s, 1));
		Assert.False(on_screen(s, 13));

		s.run("click next_page_btn");
		Assert.Equal(Color.white, s.find("page_item(Clone)#2").GetComponent<Image>().color);
		Assert.NotEqual(Color.white, s.find("page_item(Clone)#1").GetComponent<Image>().color);
		Assert.True(s.find("map_item(Clone)#13").GetComponent<Image>().enabled);
		Assert.True(on_screen(s, 13));
		Assert.False(on_screen(s, 1));

		s.run("tap page_item(Clone)#5");
		Assert.True(s.find("map_item(Clone)#49").GetComponent<Image>().enabled);
		Assert.True(on_screen(s, 50));
		Assert.Null(s.find("GUI/next_page_btn"));
		s.run("click previous_page_btn");
		Assert.Equal(Color.white, s.find("page_item(Clone)#4").GetComponent<Image>().color);
		Assert.True(s.find("map_item(Clone)#37").GetComponent<Image>().enabled);
		s.no_errors();
	}

	/// <summary>Whether the card lies inside the map's view.</summary>
	static bool on_screen(session s, int card)
	{
		float x = s.find("map_item(Clone)#" + card).transform.position.x;
		// Cards on other pages lie at 700 or more on x.
		return Mathf.Abs(x) < 700;
	}
}
