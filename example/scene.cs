// The start's scene: builds what the game's scene would hold (camera, game_controller and the
// components it looks up, the music, the GUI with every child the scripts look up, one prefab per
// popup and effect), with blank placeholder art and silent placeholder clips.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects the game's scripts expect to find: a camera, a music object, an
/// inactive play zone, the controller object with its other components, the GUI tree and a set of
/// prefabs. build creates the controller first, then runs the GUI, world-prefab and popup builders,
/// each of which stores what it makes in the controller's fields. A few small helpers do all the
/// layout: ui places a RectTransform by centre and size inside its parent, full stretches one over
/// its parent, prefab and world_prefab register objects through engine.make_prefab, and bind
/// attaches a named method to a button's onClick as a persistent listener. Sprites and audio clips
/// are created at run time with fixed sizes and lengths.
/// </summary>
public class scene
{
	/// <summary>
	/// There is one game character per name, in this order; the index sets each character's price
	/// and cut in build_world_prefabs.
	/// </summary>
	static readonly string[] character_names = {
		"Ant", "Bear", "Cat", "Dog", "Eagle", "Fox", "Goat", "Horse", "Ibis", "Jaguar",
		"Koala", "Lion", "Mouse", "Newt", "Owl", "Panda", "Quail", "Rabbit", "Snake", "Tiger",
		"Urchin", "Vulture", "Whale", "Yak", "Zebra", "Alligator", "Bee", "Camel", "Duck", "Elephant",
		"Frog", "Giraffe", "Hippo", "Iguana", "Jellyfish", "Kangaroo", "Lemur", "Monkey", "Narwhal", "Octopus",
		"Penguin", "Raccoon", "Seal", "Turtle", "Unicorn", "Viper", "Walrus", "Xerus", "Yeti", "Zebu" };

	/// <summary>
	/// Each message becomes a cheer with a one-second clip of the same name.
	/// </summary>
	static readonly string[] cheers = { "Great", "Awesome", "Well done", "Super", "Fantastic" };

	/// <summary>Builds the scene; returns the game_controller.</summary>
	public static game_controller build()
	{
		GameObject camera = new GameObject("Main Camera");
		// z = -10 puts the camera in front of sprites built at z 0; player.show leaves this object
		// out by its name.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();

		GameObject music = new GameObject("background_sound");
		background_sound bs = music.AddComponent<background_sound>();
		bs.music_normal = clip("music_normal", 30);
		bs.music_playing = clip("music_playing", 30);
		bs.music_success = clip("music_success", 5);
		// Called only after all three clips are assigned.
		bs.change_normal();

		GameObject play_zone = new GameObject("play_zone");
		// 1778 by 1000 pixels; the object is built inactive.
		play_zone.AddComponent<SpriteRenderer>().sprite = blank(1778, 1000);
		play_zone.SetActive(false);

		GameObject controller = new GameObject("game_controller");
		// These components are added before game_controller, so they are already on the object
		// when game_controller is added.
		controller.AddComponent<ads_1_data>();
		controller.AddComponent<admob_v3>();
		controller.AddComponent<unity_ads>();
		controller.AddComponent<applovin>();
		controller.AddComponent<fb>();
		game_controller gc = controller.AddComponent<game_controller>();
		gc.play_zone = play_zone;

		// Each builder writes its objects into gc's fields; all of them are done before the
		// controller is returned.
		build_gui(gc);
		build_world_prefabs(gc);
		build_popups(gc);
		return gc;
	}

	static void build_gui(game_controller gc)
	{
		// The root UI object is 1920 by 1080 at the origin; player.drag finds it by the name
		// "GUI", and player.tap searches it as the root of any target inside it.
		GameObject gui = ui(null, "GUI", 0, 0, 1920, 1080);
		gc.GUI = gui;

		// The title and its border share one rect, each with its own colour helper.
		gc.game_name_txt = text(gui, "game_name_txt", "", 0, 440, 1000, 100);
		gc.game_name_txt.gameObject.AddComponent<color_title_helper>();
		gc.game_name_txt_border_1 = text(gui, "game_name_txt_border_1", "", 0, 440, 1000, 100);
		gc.game_name_txt_border_1.gameObject.AddComponent<color_main_helper>();

		// A null label gives an icon button with no Text child.
		bind(button(gui, "settings_btn", null, -880, 480, 100, 100), gc, "show_popup_settings");
		GameObject language_btn = button(gui, "language_btn", "", -740, 480, 160, 80);
		// An empty label still creates the Text child, which the colour helper needs.
		helper.get_child(language_btn, "Text").AddComponent<color_btn_on_background>();
		bind(language_btn, gc, "show_popup_language");

		// The money frame is a button bound to the shop method; the shop copy below has the same
		// place and layout but is a plain image, built inactive.
		GameObject money = button(gui, "user_money_frame", null, 600, 480, 220, 80);
		ui(money, "unit", -70, 0, 60, 60, typeof(Image));
		text(money, "user_money_txt", "0", 40, 0, 140, 60);
		bind(money, gc, "shop_event_for_editor");
		gc.user_money_frame = money;

		GameObject money_for_shop = ui(gui, "user_money_for_shop_frame", 600, 480, 220, 80, typeof(Image));
		ui(money_for_shop, "unit", -70, 0, 60, 60, typeof(Image));
		text(money_for_shop, "user_money_txt", "0", 40, 0, 140, 60);
		money_for_shop.SetActive(false);

		GameObject life = button(gui, "user_life_frame", null, 840, 480, 200, 80);
		ui(life, "unit", -60, 0, 60, 60, typeof(Image));
		text(life, "user_life_txt", "0", 40, 0, 120, 60);
		bind(life, gc, "show_life_exchange_popup");
		gc.user_life_frame = life;

		button(gui, "gift_btn", null, -880, 340, 100, 100);
		// gc keeps the Button component here, not its object.
		gc.btn_video = button(gui, "video_btn", "", 880, 340, 120, 100).GetComponent<Button>();

		// map_container stretches over the whole scroll view.
		GameObject scrollview = ui(gui, "map_scrollview", 0, 0, 1400, 460, typeof(Image), typeof(scroll_rect_event));
		gc.map_scrollview = scrollview;
		gc.map_container = full(scrollview, "map_container");
		// bind returns the object, so the Button can be taken from it in the same expression.
		gc.previous_page_btn = bind(button(gui, "previous_page_btn", null, -800, 0, 100, 100), gc, "previous_page").GetComponent<Button>();
		gc.next_page_btn = bind(button(gui, "next_page_btn", null, 800, 0, 100, 100), gc, "next_page").GetComponent<Button>();
		gc.navigation_container = ui(gui, "navigation_container", 0, -270, 600, 40);

		// The string "refer_play_btn" goes with the play listener as its argument.
		bind(button(gui, "play_btn", "", 0, -380, 300, 100), gc, "play", "refer_play_btn");
		bind(button(gui, "more_game_btn", "", -700, -490, 240, 80), gc, "more_game");
		bind(button(gui, "rate_btn", "RATE", -420, -490, 240, 80), gc, "rate");
		bind(button(gui, "like_btn", "LIKE", -140, -490, 240, 80), gc, "like");
		bind(button(gui, "youtube_btn", "YOUTUBE", 140, -490, 240, 80), gc, "bonus_visit_youtube");
		bind(button(gui, "clear_game_data_btn", "CLEAR DATA", 420, -490, 240, 80), gc, "clear_game_data");
		bind(button(gui, "quit_btn", "QUIT", 700, -490, 240, 80), gc, "quit");
		// helper.get_child looks these up by name, so the names must match the buttons built
		// above.
		foreach (string name in new string[] { "play_btn", "more_game_btn", "rate_btn", "like_btn" })
		{
			helper.get_child(helper.get_child(gui, name), "Text").AddComponent<color_btn_text_helper>();
		}

		// Two identical back buttons at the same spot, both inactive, each with its own text_txt
		// label.
		foreach (string name in new string[] { "back_btn", "back_btn_1" })
		{
			GameObject back = button(gui, name, null, -800, 480, 240, 80);
			text(back, "text_txt", "", 20, 0, 180, 60);
			back.SetActive(false);
		}

		// Placed on the bottom edge of the 1080-high GUI and built inactive.
		gc.test_general_txt = text(gui, "test_general_txt", "", 0, -540, 600, 40);
		gc.test_general_txt.gameObject.SetActive(false);

		// prefab stretches the item over its parent; moving both anchors to the middle turns it
		// into a fixed-size item whose size is its sizeDelta, which is 0 by 0 until set.
		GameObject map_item = prefab("map_item", typeof(Image), typeof(item_obj));
		((RectTransform)map_item.transform).anchorMin = new Vector2(0.5f, 0.5f);
		((RectTransform)map_item.transform).anchorMax = new Vector2(0.5f, 0.5f);
		ui(map_item, "character", 0, 0, 160, 160, typeof(Image));
		ui(map_item, "lock", 60, 60, 40, 40, typeof(Image));
		GameObject unit = ui(map_item, "unit", 0, -70, 120, 40, typeof(Image));
		text(unit, "price_txt", "", 0, 0, 100, 40);
		text(map_item, "unlock_txt", "", 0, 0, 160, 40);
		// Unlike the GUI's play_btn, this one is an image only, with no Button.
		ui(map_item, "play_btn", 0, 0, 80, 80, typeof(Image));
		gc.map_item = map_item;

		GameObject page_item = prefab("page_item", typeof(Image), typeof(page_obj));
		((RectTransform)page_item.transform).anchorMin = new Vector2(0.5f, 0.5f);
		((RectTransform)page_item.transform).anchorMax = new Vector2(0.5f, 0.5f);
		gc.page_item = page_item;
	}

	static void build_world_prefabs(game_controller gc)
	{
		// puzzle and effect_game_over_item get a SpriteRenderer with no sprite; the others get
		// square sprites.
		gc.puzzle = world_prefab("puzzle", null, typeof(puzzle_obj), typeof(ParticleSystem));
		gc.check_success = world_prefab("check_success", blank(100, 100));
		gc.effect_game_over_item = world_prefab("effect_game_over_item", null, typeof(game_over_item_obj));
		gc.effect_game_over_complete_character = world_prefab("effect_game_over_complete_character", blank(300, 300), typeof(ParticleSystem));
		gc.effect_money_unit = world_prefab("effect_money_unit", blank(100, 100), typeof(game_over_item_obj));
		gc.help_pointer = world_prefab("help_pointer", blank(100, 100), typeof(help_obj));

		// The object is made a prefab first and then filled in; gc keeps the object itself, not
		// its game_data component.
		GameObject data = new GameObject("game_data");
		engine.make_prefab(data);
		game_data gd = data.AddComponent<game_data>();
		gd.numbers_1 = sprites(10);
		gd.numbers_2 = sprites(10);
		gd.alphabets_1 = sprites(26);
		gd.alphabets_2 = sprites(26);
		gd.alphabets_3 = sprites(26);
		gd.characters = new List<character>();
		// Price example: index 15 gives 0.5 + 0.1 × 9 = 1.4, and index 16 wraps back to 0.5.
		for (int i = 0; i < character_names.Length; i++)
		{
			character ch = new character();
			ch.name = character_names[i];
			// The first six are free; the others cost from 0.5 to 1.4 USD.
			ch.usd_price = i < 6 ? 0 : 0.5f + 0.1f * ((i - 6) % 10);
			ch.main = blank(300, 300);
			ch.preview = blank(200, 200);
			// cut cycles through the enum's first three values by index: 0, 1, 2, 0, 1, 2 and so
			// on.
			ch.cut = (character.CUT)(i % 3);
			gd.characters.Add(ch);
		}
		gd.lock_icon = blank(64, 64);
		gd.check_icon = blank(64, 64);
		gd.life_icon = blank(64, 64);
		gd.unit_icon = blank(64, 64);
		gd.sound_click = clip("click", 0.2f);
		gd.sound_elements_break = clip("break", 0.5f);
		gd.sound_complete_puzzle = clip("complete_puzzle", 0.5f);
		gd.sound_effect_level_complete = clip("level_complete", 1);
		gd.sound_life_change = clip("life_change", 0.5f);
		gd.list_cheer = new List<cheer_obj>();
		foreach (string message in cheers)
		{
			cheer_obj cheer = new cheer_obj();
			cheer.message = message;
			cheer.sound = clip(message, 1);
			gd.list_cheer.Add(cheer);
		}
		// 26 letter clips and 10 number clips, each half a second long, named clip_0 upward.
		gd.alphabets_sound = clips(26);
		gd.numbers_sound = clips(10);
		gc.game_data_prefab = data;
	}

	static void build_popups(game_controller gc)
	{
		// buy_btn, play_bg and play_btn all sit at (0, -230); later siblings draw over earlier
		// ones, so while all are active play_btn is on top.
		GameObject buy = prefab("buy_popup", typeof(Image), typeof(shop_obj));
		// bg_success is built inactive.
		ui(buy, "bg_success", 0, 0, 800, 600, typeof(Image)).SetActive(false);
		text(buy, "user_money_txt", "", 0, 250);
		ui(buy, "character_img", 0, 80, 300, 300, typeof(Image));
		ui(buy, "lock", 120, 200, 60, 60, typeof(Image));
		text(buy, "price_txt", "", 0, -100);
		text(buy, "message_txt", "", 0, -150);
		button(buy, "buy_btn", "", 0, -230, 300, 80);
		ui(buy, "play_bg", 0, -230, 340, 100, typeof(Image));
		button(buy, "play_btn", "", 0, -230, 300, 80);
		GameObject buy_video = button(buy, "video_btn", null, 400, -230, 240, 80);
		text(buy_video, "amount_txt", "", 0, 0, 220, 60);
		button(buy, "share_btn", "", -400, -230, 300, 80);
		ui(buy, "instruction_pointer", 180, -260, 60, 60, typeof(Image));
		gc.buy_popup = buy;

		// The Button on the popup's root makes the whole popup tappable.
		GameObject bonus = prefab("bonus_popup", typeof(Image), typeof(Button), typeof(bonus_obj));
		ui(bonus, "icon_img", -80, 100, 100, 100, typeof(Image));
		text(bonus, "amount_txt", "", 60, 100);
		text(bonus, "message_txt", "", 0, -20, 800, 120);
		button(bonus, "ok_btn", "OK", 0, -180, 200, 80);
		button(bonus, "share_btn", "", 0, -280, 360, 80);
		gc.bonus_popup = bonus;

		GameObject shop = prefab("shop_popup", typeof(Image));
		text(shop, "title_txt", "", 0, 420);
		text(shop, "message_txt", "", 0, 100, 1200, 100).gameObject.SetActive(false);
		button(shop, "quit_btn", "", 0, -100, 400, 80).SetActive(false);
		GameObject zone = ui(shop, "shop_zone", 0, 0, 1600, 500);
		// Five slots 320 apart at x -640, -320, 0, 320 and 640; only item_0 gets loading_txt and
		// only item_4 gets special_sale_item.
		for (int i = 0; i < 5; i++)
		{
			GameObject slot = ui(zone, "item_" + i, -640 + i * 320, 0, 300, 400, typeof(Image), typeof(shop_item_obj));
			text(slot, "unit_txt", "", 0, 120, 280, 60);
			text(slot, "label_txt", "", 0, 60, 280, 60);
			if (i == 0)
			{
				text(slot, "loading_txt", "", 0, -140, 280, 60);
			}
			if (i == 4)
			{
				slot.AddComponent<special_sale_item>();
			}
			GameObject buy_btn = button(slot, "buy_btn", null, 0, -140, 260, 80);
			text(buy_btn, "price_txt", "", 0, 0, 240, 60);
		}
		gc.shop_popup = shop;

		GameObject life = prefab("life_exchange_popup", typeof(Image), typeof(life_exchange_obj));
		ui(life, "unit", -80, 300, 100, 100, typeof(Image));
		text(life, "title_life_txt", "", 60, 300);
		string[] amounts = { "5", "10", "20" };
		// option_1 to option_3 sit at x -400, 0 and 400, labelled 5, 10 and 20.
		for (int i = 0; i < amounts.Length; i++)
		{
			GameObject option = button(life, "option_" + (i + 1), null, -400 + i * 400, 0, 300, 200);
			text(option, "amount_txt", amounts[i], 0, 0, 200, 80);
		}
		GameObject life_video = button(life, "video_btn", null, 0, -250, 300, 80);
		text(life_video, "amount_txt", "+10", 0, 0, 200, 60);
		gc.life_exchange_popup = life;

		GameObject gift = prefab("gift_popup", typeof(Image));
		text(gift, "title_txt", "", 0, 420);
		// Four items at x -600, -200, 200 and 600, each with the same day, unit, check, waiting
		// and get layout.
		for (int i = 0; i < 4; i++)
		{
			GameObject item = ui(gift, "item_" + (i + 1), -600 + i * 400, 80, 360, 400, typeof(Image));
			text(item, "day_txt", "", 0, 150, 300, 60);
			text(item, "unit_txt", "", 0, 60, 300, 60);
			ui(item, "check_img", 0, -20, 80, 80, typeof(Image));
			text(item, "waiting_txt", "", 0, -80, 300, 60);
			button(item, "get_btn", "", 0, -150, 260, 80);
		}
		GameObject gift_video = button(gift, "video_btn", null, 0, -280, 300, 80);
		text(gift_video, "amount_txt", "", 0, 0, 280, 60);
		ui(gift, "message_panel", 0, -400, 1200, 120, typeof(Image));
		text(gift, "message_txt", "", 0, -400, 1100, 100);
		gc.gift_popup = gift;

		GameObject play = prefab("play_popup");
		// The popup's root has no components; pause_panel covers all of it with an image and a
		// button.
		GameObject pause_panel = full(play, "pause_panel", typeof(Image), typeof(Button));
		GameObject ads_panel = ui(play, "ads_panel", 0, -200, 900, 300, typeof(Image), typeof(Button), typeof(ads_games));
		ui(ads_panel, "logo_img", -330, 0, 200, 200, typeof(Image));
		text(ads_panel, "name_txt", "", 100, 80, 600, 60);
		text(ads_panel, "description_txt", "", 100, 0, 600, 80);
		ui(ads_panel, "store_btn", 100, -90, 300, 80, typeof(Image));
		// next, replay, settings, remove-ads and pause start inactive; help and resume start
		// active.
		button(play, "next_btn", "", 250, -400, 260, 100).SetActive(false);
		button(play, "replay_btn", "", -250, -400, 260, 100).SetActive(false);
		button(play, "help_btn", "", 860, -440, 160, 100);
		button(play, "settings_btn", null, -560, 480, 100, 100).SetActive(false);
		GameObject remove_ads_btn = button(play, "remove_ads_btn", "", -200, 480, 300, 80);
		text(remove_ads_btn, "price_txt", "", 100, 0, 100, 60);
		remove_ads_btn.SetActive(false);
		button(play, "pause_btn", null, 300, 480, 100, 100).SetActive(false);
		button(play, "resume_btn", null, 0, 0, 200, 200);
		gc.play_popup = play;

		GameObject loading = prefab("loading_popup", typeof(Image), typeof(loading_obj));
		text(loading, "message_txt", "", 0, 0, 800, 100);
		gc.loading_popup = loading;

		gc.fade_anti_click_panel = prefab("fade_anti_click_panel", typeof(Image), typeof(Button), typeof(fade_anti_click_obj));

		// Both popups use the same layout from message_popup.
		gc.help_popup = message_popup("help_popup");
		gc.message_popup = message_popup("message_popup");

		GameObject settings = prefab("settings_popup", typeof(Image));
		settings_obj so = settings.AddComponent<settings_obj>();
		so.sprite_sound_on = blank(64, 64);
		so.sprite_sound_off = blank(64, 64);
		so.sprite_music_on = blank(64, 64);
		so.sprite_music_off = blank(64, 64);
		text(settings, "title_txt", "", 0, 440);
		text(settings, "sound_txt", "", -500, 300).gameObject.AddComponent<color_btn_description_helper>();
		bind(ui(settings, "sound_btn", -250, 300, 100, 100, typeof(Image), typeof(Button)), so, "sound_toggle");
		text(settings, "sound_value_txt", "", -80, 300, 160, 60);
		text(settings, "music_txt", "", 150, 300, 200, 60).gameObject.AddComponent<color_btn_description_helper>();
		GameObject slider = ui(settings, "music_slider", 450, 300, 400, 60, typeof(Slider));
		// The slider's value changes call settings_obj.music_change, wired the same way bind wires
		// buttons.
		slider.GetComponent<Slider>().onValueChanged.add_persistent_listener(so, "music_change");
		GameObject handle_area = ui(slider, "Handle Slide Area", 0, 0, 400, 60);
		ui(handle_area, "music_btn", 0, 0, 60, 60, typeof(Image));
		text(settings, "music_volume_value_txt", "", 750, 300, 160, 60);
		GameObject save_btn = button(settings, "save_game_btn", "", -300, -380, 400, 80);
		ui(save_btn, "done_img", 180, 0, 60, 60, typeof(Image));
		button(settings, "restore_btn", "", 300, -380, 400, 80);
		text(settings, "info_txt", "", 0, -480, 600, 60);
		// Five boxes at x -640 to 640, 320 apart, each with lock and check images at opposite top
		// corners.
		for (int i = 0; i < 5; i++)
		{
			GameObject box = ui(settings, "feature_box_" + (i + 1), -640 + i * 320, 20, 280, 300, typeof(Image), typeof(Button), typeof(feature_box_obj));
			ui(box, "data_img", 0, 40, 160, 160, typeof(Image));
			text(box, "price_txt", "", 0, -100, 200, 60);
			ui(box, "lock_img", 100, 110, 60, 60, typeof(Image));
			ui(box, "check_img", -100, 110, 60, 60, typeof(Image));
		}
		gc.settings_popup = settings;

		GameObject language = prefab("language_popup", typeof(Image), typeof(language_popup_obj));
		text(language, "language_txt", "", 0, 440, 800, 80);
		for (int i = 0; i < string_localized.LIST_LANGUAGE_OBJ.Count; i++)
		{
			// Four buttons per row: i = 5 becomes "Button (6)" at column 1, row 1, which is (-200,
			// 120).
			GameObject item = button(language, "Button (" + (i + 1) + ")", "", -600 + (i % 4) * 400, 280 - (i / 4) * 160, 360, 120);
			ui(item, "selected", 150, 0, 40, 40, typeof(Image));
		}
		gc.language_popup = language;

		GameObject gate = prefab("parental_gates_popup", typeof(Image), typeof(parental_gates_obj));
		text(gate, "title_txt", "", 0, 400, 1200, 80);
		text(gate, "delivery_to_txt", "", 0, 280, 1400, 120);
		text(gate, "question_txt", "", 0, 100, 600, 100);
		// Three answers at x -400, 0 and 400.
		for (int i = 0; i < 3; i++)
		{
			button(gate, "answer_" + (i + 1), "", -400 + i * 400, -120, 300, 120);
		}
		gc.parental_gates_popup = gate;
	}

	static GameObject message_popup(string name)
	{
		GameObject popup = prefab(name, typeof(Image), typeof(Button), typeof(popup_obj));
		text(popup, "message_txt", "", 0, 60, 1200, 160);
		button(popup, "shop_btn", "", 0, -150, 360, 80);
		return popup;
	}

	/// <summary>A UI object centred at (x, y) in its parent, w by h.</summary>
	static GameObject ui(GameObject parent, string name, float x, float y, float w, float h, params Type[] components)
	{
		// Passing typeof(RectTransform) gives the object a RectTransform instead of a Transform,
		// which player.top_at requires.
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null)
		{
			// Parented with worldPositionStays false; the local position set afterwards makes (x,
			// y) an offset from the parent.
			go.transform.SetParent(parent.transform, false);
		}
		RectTransform rect = (RectTransform)go.transform;
		// With the default centred anchors, sizeDelta is the full size.
		rect.sizeDelta = new Vector2(w, h);
		rect.localPosition = new Vector3(x, y, 0);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>A UI object filling its parent.</summary>
	static GameObject full(GameObject parent, string name, params Type[] components)
	{
		// With anchors 0 to 1, sizeDelta is how much larger the rect is than the parent, so a size
		// of 0 makes it exactly the parent's size.
		GameObject go = ui(parent, name, 0, 0, 0, 0);
		RectTransform rect = (RectTransform)go.transform;
		rect.anchorMin = Vector2.zero;
		rect.anchorMax = Vector2.one;
		rect.localPosition = Vector3.zero;
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>A popup or item kept out of the scene, filling the parent it is copied into.</summary>
	static GameObject prefab(string name, params Type[] components)
	{
		// Built without a parent through full, so its anchors are already 0 to 1 when it is
		// registered and its components are added.
		GameObject go = full(null, name);
		engine.make_prefab(go);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	static GameObject world_prefab(string name, Sprite sprite, params Type[] components)
	{
		// A plain Transform, not a RectTransform; a SpriteRenderer is always added even when
		// sprite is null.
		GameObject go = new GameObject(name);
		engine.make_prefab(go);
		go.AddComponent<SpriteRenderer>().sprite = sprite;
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// Defaults to 400 by 60 when no size is given.
	/// </summary>
	static Text text(GameObject parent, string name, string value, float x, float y, float w = 400, float h = 60)
	{
		Text t = ui(parent, name, x, y, w, h, typeof(Text)).GetComponent<Text>();
		t.text = value;
		return t;
	}

	/// <summary>An image with a button; with a label, a child "Text" holds it.</summary>
	static GameObject button(GameObject parent, string name, string label, float x, float y, float w, float h)
	{
		GameObject go = ui(parent, name, x, y, w, h, typeof(Image), typeof(Button));
		if (label != null)
		{
			// The label is 20 smaller each way: a 240 by 80 button gets a 220 by 60 Text. A null
			// label makes no child, while "" still makes one.
			text(go, "Text", label, 0, 0, w - 20, h - 20);
		}
		return go;
	}

	/// <summary>Binds a button to a public method, as the editor does.</summary>
	static GameObject bind(GameObject go, UnityEngine.Object target, string method, string argument = null)
	{
		// Returns the same object so the call can be chained.
		go.GetComponent<Button>().onClick.add_persistent_listener(target, method, argument);
		return go;
	}

	static Sprite blank(int width, int height)
	{
		// The pivot (0.5, 0.5) centres the sprite on its transform.
		return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	static List<Sprite> sprites(int count)
	{
		List<Sprite> list = new List<Sprite>();
		for (int i = 0; i < count; i++)
		{
			list.Add(blank(100, 100));
		}
		return list;
	}

	static AudioClip clip(string name, float seconds)
	{
		// Mono, 44100 samples per second, not streamed: 0.2 s gives (int)(0.2 × 44100) = 8820
		// samples.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	static List<AudioClip> clips(int count)
	{
		List<AudioClip> list = new List<AudioClip>();
		for (int i = 0; i < count; i++)
		{
			list.Add(clip("clip_" + i, 0.5f));
		}
		return list;
	}
}
