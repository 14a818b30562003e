/*
 * Drives puzzle rounds through a session and checks them by reading the direct children of
 * gc.play_zone. pieces and finish_round both skip gc.list_data[0]. Tests open a round with two
 * taps on a card and wait about 1.5 seconds for the scatter. They then drag, pause, buy or follow
 * links, and assert on diamonds, lives, saved prefs and popup texts. set_money_unit and set_life
 * add their argument, so passing minus the current count brings it to zero. For example, 100
 * diamonds plus 20 gives 120, and a 110 purchase leaves 10.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class round_tests
{
	/// <summary>The play zone's objects of that name: pieces first when is_shadow is false.</summary>
	static List<puzzle_obj> pieces(session s, string name, bool is_shadow)
	{
		List<puzzle_obj> list = new List<puzzle_obj>();
		foreach (Transform child in s.gc.play_zone.transform)
		{
			puzzle_obj po = child.GetComponent<puzzle_obj>();
			// Help copies and the first list_data entry are left out, so a letter with one piece
			// and one shadow yields a single match for each value of is_shadow.
			if (po != null && child.name == name && po.is_shadow == is_shadow && !po.is_help && child.gameObject != s.gc.list_data[0])
			{
				list.Add(po);
			}
		}
		return list;
	}

	/// <summary>
	/// Counts every direct child with that name, whatever its components, so effect objects and
	/// check marks can be counted as well as pieces.
	/// </summary>
	static int count(session s, string name)
	{
		int n = 0;
		foreach (Transform child in s.gc.play_zone.transform)
		{
			n += child.name == name ? 1 : 0;
		}
		return n;
	}

	/// <summary>Drags every piece of the round onto its shadow, waiting while a button covers one.</summary>
	internal static void finish_round(session s)
	{
		// Walks a copy of list_data, so any change to the list during the drags does not disturb
		// the loop.
		foreach (GameObject go in new List<GameObject>(s.gc.list_data))
		{
			puzzle_obj po = go.GetComponent<puzzle_obj>();
			string answer = "";
			// Tries up to ten drags per piece, and only for entries that are not the skipped first
			// one, not shadows and not yet completed. For any other entry, answer stays empty and
			// passes the check below.
			for (int i = 0; i < 10 && go != s.gc.list_data[0] && !po.is_shadow && !po.is_completed; i++)
			{
				answer = s.run("drag " + go.name + " onto " + go.name);
				// A blocked drag is retried after a 0.3 second wait; otherwise an empty line is
				// run.
				s.run(answer.StartsWith("blocked") ? "wait 0.3" : "");
			}
			// Only the answer of the last drag for each piece is checked.
			Assert.DoesNotContain("not in place", answer);
		}
	}

	[Fact]
	public void a_second_tap_on_a_free_card_starts_a_round_that_scatters_after_a_second()
	{
		session s = new session();
		s.close_new_user_gifts();
		// A single tap on card 2 opens no round.
		s.run("tap map_item(Clone)#2");
		Assert.Null(s.find("play_popup(Clone)"));
		s.run("tap map_item(Clone)#1", "tap map_item(Clone)#1");
		// Two taps on card 1 start the round and take one of the starting 100 lives.
		Assert.Equal(99, s.gc.get_life());
		Assert.NotNull(s.find("play_popup(Clone)"));
		foreach (string name in new string[] { "alphabet_A", "alphabet_N", "alphabet_T", "number_1" })
		{
			Assert.Single(pieces(s, name, false));
			Assert.Single(pieces(s, name, true));
		}
		puzzle_obj piece = pieces(s, "puzzle_1", false)[0];
		Vector3 laid_out = piece.transform.position;
		// Right after the start, the piece is still in its laid-out place and hidden.
		Assert.False(piece.gameObject.activeSelf);

		s.run("wait 1.5");
		Assert.True(piece.gameObject.activeSelf);
		Assert.NotEqual(laid_out, piece.transform.position);
		// The shadow sits where the piece was laid out, one unit further back on z. For example, a
		// shadow at z 0 means the piece was laid out at z -1.
		Assert.Equal(laid_out, pieces(s, "puzzle_1", true)[0].transform.position + new Vector3(0, 0, -1));
		s.no_errors();
	}

	/// <summary>
	/// Each row gives a card, the number of parts its picture is cut into, and each part's size in
	/// pixels. Card 1 gives four 150 by 150 quarters, card 2 three 300 by 100 strips, and card 3
	/// three 100 by 300 strips.
	/// </summary>
	[Theory]
	[InlineData(1, 4, 150, 150)]
	[InlineData(2, 3, 300, 100)]
	[InlineData(3, 3, 100, 300)]
	public void the_picture_is_cut_as_the_character_says(int card, int parts, int width, int height)
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#" + card, "tap map_item(Clone)#" + card);
		List<Vector3> places = new List<Vector3>();
		for (int i = 1; i <= 4; i++)
		{
			List<puzzle_obj> shadows = pieces(s, "puzzle_" + i, true);
			// Names past the part count must have no shadow, so a three-part card has none named
			// puzzle_4.
			Assert.Equal(i <= parts ? 1 : 0, shadows.Count);
			if (i <= parts)
			{
				Rect rect = shadows[0].GetComponent<SpriteRenderer>().sprite.rect;
				Assert.Equal(new Vector2(width, height), rect.size);
				places.Add(shadows[0].transform.position);
			}
		}
		if (parts == 3)
		{
			// top, middle, bottom when cut across; left, middle, right when cut down
			bool is_across = width > height;
			Assert.True(is_across ? places[0].y > places[1].y && places[1].y > places[2].y : places[0].x < places[1].x && places[1].x < places[2].x);
		}
		s.no_errors();
	}

	[Fact]
	public void a_picture_of_odd_width_is_cut_into_quarters_inside_it()
	{
		session s = new session();
		s.close_new_user_gifts();
		// The first character's picture is replaced by a blank 301 by 300 sprite before the round
		// starts, so the cut is made from this sprite.
		s.gc.game_data_instance.characters[0].main = Sprite.Create(new Texture2D(301, 300), new Rect(0, 0, 301, 300), new Vector2(0.5f, 0.5f));
		s.run("tap map_item(Clone)#1", "tap map_item(Clone)#1");
		for (int i = 1; i <= 4; i++)
		{
			Rect rect = pieces(s, "puzzle_" + i, true)[0].GetComponent<SpriteRenderer>().sprite.rect;
			// Each quarter must end within the 301 pixel width. For example, a right quarter
			// starting at x 150 can be at most 151 wide. The rect text serves as the failure
			// message.
			Assert.True(rect.x + rect.width <= 301, rect.ToString());
		}
		s.no_errors();
	}

	[Fact]
	public void each_piece_snaps_onto_its_shadow_and_the_last_brings_the_falling_letters_and_the_win_bonus()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 0.5");
		// Half a second in, a fade panel still covers the pieces, so the drag is reported as
		// blocked. One more second lets drags through.
		Assert.Contains("blocked by GUI/fade_anti_click_panel(Clone)", s.run("drag alphabet_A onto alphabet_A"));
		s.run("wait 1");
		// A drop onto another letter's shadow is reported as not in place.
		Assert.Contains("not in place", s.run("drag alphabet_A onto alphabet_N"));
		int diamonds = s.diamonds;
		finish_round(s);
		// Each of the four finished letters leaves one check-success mark.
		Assert.Equal(4, count(s, "clone_check_success"));
		s.run("wait 0.4");
		// 0.4 seconds after the last piece, sixty falling effects exist and the bonus popup has
		// not yet appeared; it appears within the next four seconds.
		Assert.Equal(60, count(s, "effect_game_over_falling"));
		Assert.Null(s.find("bonus_popup(Clone)"));

		s.run("wait 4");
		string bonus = s.text("bonus_popup(Clone)/amount_txt");
		Assert.StartsWith("Win bonus", s.text("bonus_popup(Clone)/message_txt"));
		// Substring(1) drops the amount's first character, a sign. The rest is added to the
		// diamonds counted before the round, so an amount of 5 must raise 100 to 105.
		Assert.Equal(diamonds + int.Parse(bonus.Substring(1)), s.diamonds);
		Assert.NotNull(s.find("play_popup(Clone)/next_btn"));
		Assert.NotNull(s.find("play_popup(Clone)/replay_btn"));
		s.no_errors();
	}

	[Fact]
	public void help_moves_a_copy_of_the_first_unfinished_piece_for_one_diamond_once_and_hints_every_five_seconds()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5");
		int diamonds = s.diamonds;
		// The first help click costs one diamond and adds an entry marked is_help to list_data.
		// The loop below keeps the last such entry it meets.
		s.run("click help_btn");
		Assert.Equal(diamonds - 1, s.diamonds);
		puzzle_obj copy = null;
		foreach (GameObject go in s.gc.list_data)
		{
			copy = go.GetComponent<puzzle_obj>().is_help ? go.GetComponent<puzzle_obj>() : copy;
		}
		Assert.Equal("puzzle_1", copy.name);
		s.run("wait 2");
		// After two seconds the copy stands over the puzzle_1 shadow in x and y, yet the shadow is
		// not completed. Three seconds later the copy is destroyed, which Unity's overloaded ==
		// null reports.
		Assert.Equal((Vector2)pieces(s, "puzzle_1", true)[0].transform.position, (Vector2)copy.transform.position);
		Assert.False(pieces(s, "puzzle_1", true)[0].is_completed);
		s.run("wait 3");
		Assert.True(copy == null);

		s.run("click help_btn");
		// A second help click in the same round costs nothing.
		Assert.Equal(diamonds - 1, s.diamonds);
		// Waits until the game clock passes 10.2 seconds. For example, at Time.time 6.6 this waits
		// 3.6. The hint check therefore depends on total time since the start, not on the last
		// click.
		s.run("wait " + (10.2f - Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture));
		GameObject hint = helper.get_child(pieces(s, "puzzle_1", false)[0].gameObject, "help_pointer(Clone)");
		Assert.True(hint.GetComponent<help_obj>().is_show_position);

		s.run("wait 1.5", "drag puzzle_1 onto puzzle_1");
		// With the diamonds brought to zero, help opens the shop and a help popup asking for
		// diamonds.
		s.gc.set_money_unit(-s.diamonds);
		s.run("click help_btn");
		Assert.NotNull(s.find("GUI/shop_popup(Clone)"));
		Assert.Equal("Need Diamonds!", s.text("GUI/help_popup(Clone)/message_txt"));
		s.no_errors();
	}

	[Fact]
	public void pause_resume_replay_next_and_back_to_the_map()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5", "click pause_btn", "wait 0.5");
		Assert.NotNull(s.find("play_popup(Clone)/pause_panel"));
		// While paused, a panel covers the pieces, so drags are reported as blocked.
		Assert.Contains("blocked by", s.run("drag puzzle_1 onto puzzle_1"));
		s.run("click resume_btn", "wait 0.5");
		Assert.Null(s.find("play_popup(Clone)/pause_panel"));
		Assert.NotNull(s.find("play_popup(Clone)/pause_btn"));

		s.run("click pause_btn", "wait 0.5", "click replay_btn");
		// Replay restarts the round and takes another life: 100, then 99 at the first start, then
		// 98 now.
		Assert.Equal(98, s.gc.get_life());
		Assert.Single(pieces(s, "alphabet_A", false));
		s.run("wait 1.5", "click pause_btn", "wait 0.5", "click next_btn");
		Assert.Single(pieces(s, "alphabet_B", false));
		// Next moves to the second card, saved as select index 1.
		Assert.Equal(1, PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX));

		s.run("wait 1.5", "click pause_btn", "wait 0.5", "click play_popup(Clone)/back_btn(Clone)", "wait 0.5");
		Assert.Null(s.find("play_popup(Clone)"));
		// Going back to the map hides the play zone and shows the map and money frame again.
		Assert.False(s.gc.play_zone.activeSelf);
		Assert.NotNull(s.find("GUI/map_scrollview"));
		Assert.NotNull(s.find("GUI/user_money_frame"));
		s.no_errors();
	}

	[Fact]
	public void with_no_lives_play_opens_the_life_popup_where_diamonds_buy_lives()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.gc.set_life(-s.gc.get_life());
		s.run("click play_btn");
		Assert.Null(s.find("play_popup(Clone)"));
		// With no lives, play opens the life popup instead of a round.
		Assert.Equal("0", s.text("life_exchange_popup(Clone)/title_life_txt"));

		int diamonds = s.diamonds;
		s.run("click option_2");
		Assert.Equal(10, s.gc.get_life());
		// option_2 trades ten diamonds for ten lives.
		Assert.Equal(diamonds - 10, s.diamonds);
		Assert.Equal("10", s.text("life_exchange_popup(Clone)/title_life_txt"));

		// Four diamonds are too few for option_1, so it opens the shop and the lives stay at ten.
		s.gc.set_money_unit(-s.diamonds + 4);
		s.run("click bonus_popup(Clone)", "click option_1");
		Assert.NotNull(s.find("GUI/shop_popup(Clone)"));
		Assert.Equal(10, s.gc.get_life());
		s.no_errors();
	}

	[Fact]
	public void a_locked_card_is_unlocked_with_enough_diamonds_for_good_and_offers_play()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.gc.set_money_unit(-s.diamonds + 100);
		s.run("click next_page_btn", "tap map_item(Clone)#13");
		// Card 13 costs 110. With 100 diamonds the buy opens the shop and spends nothing.
		Assert.Equal("110", s.text("buy_popup(Clone)/price_txt"));
		s.run("click buy_popup(Clone)/buy_btn");
		Assert.NotNull(s.find("GUI/shop_popup(Clone)"));
		Assert.Equal(100, s.diamonds);

		s.gc.set_money_unit(20);
		s.run("click shop_popup(Clone)/back_btn(Clone)", "click buy_popup(Clone)/buy_btn");
		Assert.Equal(10, s.diamonds);
		Assert.Equal("Congratulations!", s.text("buy_popup(Clone)/message_txt"));
		s.run("click buy_popup(Clone)/play_btn", "wait 1.5");
		Assert.Single(pieces(s, "alphabet_M", false));

		// A later start on the same files finds card 13 unlocked and card 14 still locked.
		session again = new session(s.prefs_file, s.device_id);
		Assert.False(helper.get_child(again.find("map_item(Clone)#13"), "lock").GetComponent<Image>().enabled);
		Assert.True(helper.get_child(again.find("map_item(Clone)#14"), "lock").GetComponent<Image>().enabled);
		s.no_errors();
	}

	[Fact]
	public void settings_keep_sound_and_music_and_a_bought_letter_set_replays_the_round()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("click settings_btn", "click sound_btn", "slide music_slider 0.7");
		Assert.Equal("OFF", s.text("settings_popup(Clone)/sound_value_txt"));
		// The slider value 0.7 is shown as 70%.
		Assert.Equal("70%", s.text("settings_popup(Clone)/music_volume_value_txt"));

		s.run("click settings_popup(Clone)/back_btn(Clone)", "tap map_item(Clone)#1", "wait 1.5", "click pause_btn", "wait 0.5", "click play_popup(Clone)/settings_btn");
		// With 79 diamonds feature_box_2 answers Sorry. One more diamond makes 80, which the
		// purchase spends down to zero, so 80 is its price.
		s.gc.set_money_unit(-s.diamonds + 79);
		s.run("click feature_box_2");
		Assert.StartsWith("Sorry", s.text("message_popup(Clone)/message_txt"));
		s.gc.set_money_unit(1);
		s.run("click message_popup(Clone)", "click feature_box_2");
		Assert.Equal(0, s.diamonds);
		Assert.False(helper.get_child(s.find("settings_popup(Clone)/feature_box_2"), "lock_img").activeSelf);
		s.run("click message_popup(Clone)", "click feature_box_2");
		// Once bought, a second click selects the set and shows its check image.
		Assert.True(helper.get_child(s.find("settings_popup(Clone)/feature_box_2"), "check_img").activeSelf);
		s.run("click settings_popup(Clone)/back_btn_1(Clone)");
		// Leaving settings through back_btn_1 replays the round, costing a life (98). Letter A
		// then uses the first sprite of alphabets_2.
		Assert.Equal(98, s.gc.get_life());
		Assert.Same(s.gc.game_data_instance.alphabets_2[0], pieces(s, "alphabet_A", false)[0].GetComponent<SpriteRenderer>().sprite);

		session again = new session(s.prefs_file, s.device_id);
		// The sound and music choices are read back from the prefs file on a later start.
		Assert.False(again.gc.get_sound());
		Assert.Equal(0.7f, again.gc.get_music_volume());
		s.no_errors();
	}

	[Theory]
	[InlineData("more_game_btn", "OPEN URL https://play.google.com/store/apps/dev?id=DEVELOPER_ID")]
	[InlineData("rate_btn", "OPEN URL https://play.google.com/store/apps/details?id=com.alphabet.puzzleforkidspro")]
	[InlineData("like_btn", "OPEN URL " + constants.URL_PAGE_FB)]
	public void an_outside_link_opens_only_after_a_right_answer_to_the_parental_gate(string button, string opened)
	{
		session s = new session();
		s.close_new_user_gifts();
		s.run("click " + button);
		// A wrong answer keeps the gate open and nothing is logged as opened. The right answer
		// closes the gate and the link appears in engine.log.
		s.answer_gate(false);
		Assert.NotNull(s.find("parental_gates_popup(Clone)"));
		Assert.DoesNotContain(opened, engine.log);
		s.answer_gate();
		Assert.Null(s.find("parental_gates_popup(Clone)"));
		Assert.Contains(opened, engine.log);
		s.no_errors();
	}

	[Fact]
	public void buttons_run_the_handlers_that_nothing_else_binds()
	{
		session s = new session();
		s.close_new_user_gifts();
		int diamonds = s.diamonds;
		s.run("click youtube_btn");
		// youtube_btn gives two diamonds and a bonus popup showing +2.
		Assert.Equal(diamonds + 2, s.diamonds);
		Assert.Equal("+2", s.text("bonus_popup(Clone)/amount_txt"));

		// Marks the selected character as paid so that clearing visibly empties
		// CHARACTER_PAID_DATA_STR, along with diamonds and lives.
		game_model.set_character_pay(s.gc.get_character_selected());
		s.run("click bonus_popup(Clone)", "click clear_game_data_btn");
		Assert.Equal(0, s.diamonds);
		Assert.Equal(0, s.gc.get_life());
		Assert.Equal("", game_model.CHARACTER_PAID_DATA_STR);

		s.run("click quit_btn");
		Assert.True(engine.is_quit);
		s.no_errors();
	}
}
