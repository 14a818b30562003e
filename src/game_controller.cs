/*
 * Runs a puzzle game from one scene controller. It lays out a paged map of character cards, keeps
 * diamonds and lives in PlayerPrefs, and opens popups as clones under the GUI canvas. It also
 * builds and releases each round, pays rewards, and routes ads and outbound links through a
 * parental gate. Start runs setup in a fixed order, then Update polls three timers: the
 * end-of-round effect, the piece hint and rewarded-video readiness. The saved
 * MAP_ITEM_SELECT_INDEX links the map, the paging and the round. During a round list_data holds
 * the spawned objects with the full-picture base at index 0, so piece loops start at 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class game_controller : MonoBehaviour
{
    /// <summary>
    /// GUI is the root canvas object. Popups are instantiated as its direct children, and many
    /// methods find buttons, frames and templates by scanning those children by name, so renaming a
    /// child changes which branch runs.
    /// </summary>
    [HeaderAttribute("--- GENERAL & GUI ---")]
    public GameObject GUI;
    public Text game_name_txt;
    public Text game_name_txt_border_1;
    public Image image;
    /// <summary>
    /// Guards new_install_check_init so its body runs on the first LateUpdate and never again for
    /// this component.
    /// </summary>
    bool init_on_update = false;

    [HeaderAttribute("--- GAME DATA ---")]
    public GameObject game_data_prefab;
    /// <summary>
    /// Set in init_game_data from a fresh clone of game_data_prefab. Every sprite list, sound,
    /// cheer and feature setting used here is read through it.
    /// </summary>
    [HideInInspector]
    public game_data game_data_instance;
    /// <summary>
    /// Aliases copied from game_data_instance in init_game_data. characters is later replaced by
    /// whatever game_model.get_list_character_pay returns, each time init_characters runs.
    /// </summary>
    List<Sprite> numbers_1;
    List<Sprite> numbers_2;
    List<Sprite> alphabets_1;
    List<Sprite> alphabets_2;
    List<Sprite> alphabets_3;
    List<character> characters;

    [HeaderAttribute("--- MAP ---")]
    public GameObject map_scrollview;
    public GameObject map_container;
    public GameObject map_item;
    /// <summary>
    /// Left offset of map_container, captured right after init_map resizes it. set_page doubles it
    /// to line up the last page.
    /// </summary>
    float first_left_of_map_container;
    /// <summary>
    /// Map card clones in creation order. For column k the top card sits at 2k and the bottom card
    /// at 2k+1, so 25 columns give 50 entries. init_characters indexes characters by the same
    /// position, so characters needs at least as many entries.
    /// </summary>
    List<GameObject> list_map_items;

    [HeaderAttribute("--- NAVIGATION ---")]
    public GameObject navigation_container;
    public GameObject page_item;
    public Button previous_page_btn;
    public Button next_page_btn;
    /// <summary>
    /// Page indicator clones, one per page, whose page_obj.index equals the page number used by
    /// set_page.
    /// </summary>
    List<GameObject> list_paging;

    [HeaderAttribute("--- SHOP & MONEY ---")]
    public bool is_shop_scene = false;
    public GameObject buy_popup;
    /// <summary>
    /// Each *_clone field keeps the most recent popup of its kind so a hide method can Destroy it.
    /// Opening a second one overwrites the reference, and the older clone is no longer tracked.
    /// </summary>
    GameObject buy_popup_clone;
    public GameObject user_money_frame;
    public GameObject user_money_for_shop_frame;
    public GameObject bonus_popup;
    GameObject bonus_popup_clone;
    public GameObject effect_money_unit;
    public GameObject shop_popup;
    GameObject shop_popup_clone;

    [HeaderAttribute("--- LIFE ---")]
    public GameObject user_life_frame;
    public GameObject life_exchange_popup;
    GameObject life_exchange_popup_clone;

    [HeaderAttribute("--- GIFT ---")]
    public GameObject gift_popup;
    GameObject gift_popup_clone;

    [HeaderAttribute("--- PLAY ---")]
    public GameObject play_zone;
    public GameObject play_popup;
    /// <summary>
    /// The open round's popup. is_play() treats any non-null value as a round on screen, and
    /// play_GUI_work creates and destroys it.
    /// </summary>
    [HideInInspector]
    public GameObject play_popup_clone;
    public GameObject puzzle;
    /// <summary>
    /// Objects of the current round in spawn order: index 0 is the full-picture base, then
    /// front/shadow pairs for the puzzle parts, the number and the letters. Loops over playable
    /// pieces start at 1 to skip the base.
    /// </summary>
    [HideInInspector]
    public List<GameObject> list_data;
    public GameObject check_success;
    /// <summary>
    /// False while init_play and the one-second delay in begin_play run. help() returns early until
    /// begin_play sets it at its very end.
    /// </summary>
    bool is_playing;
    public GameObject effect_game_over_item;
    public GameObject effect_game_over_complete_character;
    /// <summary>
    /// Each game_over iteration spawns three falling sprites, so 20 iterations give 60 sprites.
    /// </summary>
    int amount_game_over_instance = 20;
    /// <summary>
    /// Computed in game_over and credited later by popup_bonus_complete_puzzle, after the falling
    /// effect has finished.
    /// </summary>
    int last_win_bonus;
    /// <summary>
    /// Name given to every falling game-over sprite. The per-frame check waits until no child of
    /// play_zone carries it.
    /// </summary>
    string name_effect_game_over_failling = "effect_game_over_falling";
    bool is_need_check_complete_effect_game_over;
    /// <summary>
    /// Check marks placed by mark_puzzle_part_success. The list is reset in init_play and its
    /// objects are destroyed in game_over.
    /// </summary>
    List<GameObject> list_mark_success;

    [HeaderAttribute("--- UX ---")]
    public GameObject loading_popup;
    GameObject loading_popup_clone;
    public GameObject fade_anti_click_panel;
    GameObject fade_anti_click_panel_clone;

    [HeaderAttribute("--- HELP---")]
    public GameObject help_popup;
    public GameObject help_pointer;
    /// <summary>
    /// Time of the last hint or of scene start, compared with Time.time in show_posotion_beat.
    /// </summary>
    float time = 0;
    /// <summary>
    /// Seconds between rewarded-video readiness checks in check_video_ads_beat.
    /// </summary>
    float beat_time = 2.0f;
    const float BEAT_TIME_SHOW_POSITION = 5.0f;

    //SOUND
    bool is_sound;
    /// <summary>
    /// Music volume kept within 0..1 by set_music_volume and mirrored to PlayerPrefs under
    /// constants.MUSIC.
    /// </summary>
    float music_volume;

    [HeaderAttribute("--- SETTING ---")]
    public GameObject settings_popup;
    GameObject settings_popup_clone;

    [HeaderAttribute("--- LANGUAGE ---")]
    public GameObject language_popup;
    GameObject language_popup_clone;

    [HeaderAttribute("--- MESSAGE ---")]
    public GameObject message_popup;

    [HeaderAttribute("---  parental gates ---")]
    public GameObject parental_gates_popup;
    GameObject parental_gates_popup_clone;

    public Text test_general_txt;

    [HeaderAttribute("--- ADS ---")]
    public Button btn_video;
    /// <summary>
    /// Which provider had a rewarded video ready at the last check. admob_v3 is tested before
    /// unity_ads, so ADMOB wins when both are ready.
    /// </summary>
    enum VIDEO_STATUS {NOT_READY, ADMOB, UNITY_ADS};
    public Text test_txt;
    /// <summary>
    /// check and check_video_success only feed the debug text written to test_txt.
    /// </summary>
    int check = 0;
    int check_video_success = 0;
    float video_check_time;
    /// <summary>
    /// Set on the first Update so btn_video gets its click listener exactly once.
    /// </summary>
    bool is_init_video_ads;

    VIDEO_STATUS last_video_status;
    public enum TYPE_VIDEO_REWARD { UNIT, LIFE }
    /// <summary>
    /// Set when a video is started through the parental gate, and read by popup_bonus_video to
    /// choose between lives and diamonds.
    /// </summary>
    TYPE_VIDEO_REWARD last_video_reward_type;
    /// <summary>
    /// Static, so the count of finished rounds is shared by every game_controller instance and
    /// outlives any one of them. It is reset to 0 when the interstitial threshold is reached with
    /// an ad ready.
    /// </summary>
    static int count_interstitial = 0;

    public void test()
    {
        fb.user_id = "FACEBOOK_USER_ID";
    }

    /// <summary>
    /// Appends to the debug text with a "|" separator, so repeated calls accumulate rather than
    /// replace.
    /// </summary>
    public void set_test(String text)
    {
        test_general_txt.text += "|"+text;
    }

    void Start()
    {
        // string_localized must be initialised before init_GUI_language reads the language list
        // and the selected key.
        string_localized.LANGUAGE_INIT();
        init_GUI_language();
        init_general();
        // init_game_data and init_map must both run before init_characters: it reads characters
        // from the game data and walks list_map_items built by init_map.
        init_game_data();
        init_map();
        init_navigation();
        // Runs after init_navigation because set_page, reached through init_characters, recolours
        // list_paging and toggles the page arrows.
        init_characters();
        update_money_UI();
        update_life_UI();
        // Starts the hint timer at scene start, so the first hint can fire five seconds later once
        // a round is open.
        init_show_posotion();
        init_sound();
        init_gift();

        // device and ads_games start their asynchronous work. The debug text then shows how many
        // ads_games entries exist at this moment.
        device.begin_async();
        ads_games.begin_async();

        test_general_txt.text = "" + ads_games.list.Count;
    }

    /// <summary>
    /// Each beat returns early when it has nothing to do, so all three stay cheap while idle.
    /// </summary>
    void Update()
    {
        check_complete_effect_game_over_beat();
        show_posotion_beat();
        check_video_ads_beat();
    }

    /// <summary>
    /// By the first LateUpdate every Start in the scene has run, so GUI, the bonus popup template
    /// and the money and life labels are ready for the welcome bonuses.
    /// </summary>
    void LateUpdate()
    {
        new_install_check_init();
    }

    /*
     * INITIALIZE
     */


    public void quit()
    {
        // The quit event is logged before the application is asked to close.
        analytics.UI("quit", "", "");
        Application.Quit();
    }

    void init_general()
    {
        // The border text is only touched inside this check, so both text fields must be assigned
        // together or both left empty.
        if (game_name_txt != null) {
            game_name_txt.text = Application.productName.ToUpper();
            game_name_txt_border_1.text = Application.productName.ToUpper();
        }
    }

    /// <summary>
    /// Looks up the object named "game_controller" on each call and returns null if it is absent.
    /// Callbacks in this class use it to reach the live controller instead of capturing this.
    /// </summary>
    public static game_controller instance()
    {
        GameObject go = GameObject.Find("game_controller");
        if (go == null)
        {
            return null;
        }
        return go.GetComponent("game_controller") as game_controller;

    }

    /// <summary>
    /// Counts direct children of GUI whose names contain "popup". Clones keep their prefab name
    /// plus a suffix, so open popup clones from such prefabs are counted. show_ads_banner uses the
    /// count to hold back the banner.
    /// </summary>
    int count_popup_showing()
    {
        int count = 0;
        if (GUI == null) 
        {
            return count;
        }
        for (int i = 0; i < GUI.gameObject.transform.childCount; i++)
        {
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains("popup"))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Toggles the home top bar by exact child name. video_btn is hidden by scaling it to zero
    /// instead of deactivating it, which leaves its active state untouched.
    /// </summary>
    void hide_top(bool is_hide)
    {
        for (int i = 0; i < GUI.gameObject.transform.childCount; i++)
        {
            if (GUI.gameObject.transform.GetChild(i).transform.name.Equals("settings_btn"))
            {
                GUI.gameObject.transform.GetChild(i).transform.gameObject.SetActive(!is_hide);
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Equals("video_btn"))
            {
                GUI.gameObject.transform.GetChild(i).transform.localScale = is_hide ? Vector3.zero : Vector3.one;
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Equals("game_name_txt_border_1"))
            {
                GUI.gameObject.transform.GetChild(i).transform.gameObject.SetActive(!is_hide);
            }
        }
    }

    /// <summary>
    /// Picks the back-button label from the popup lying beneath the one being opened. Children are
    /// scanned from the last sibling backwards, so the most recently added popup wins. Popups of
    /// the same kind as original_prefab are skipped, which also skips the new popup itself.
    /// Example: opening settings while a life exchange popup is open returns the love label; with
    /// nothing beneath, the label falls back to home.
    /// </summary>
    string detect_previous_place(GameObject original_prefab)
    {
        for (int i = GUI.gameObject.transform.childCount - 1; i >= 0; --i)
        {
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(buy_popup.name) && !original_prefab.name.Equals(buy_popup.name))
            {
                // A buy popup beneath means the player came either from a round or from the map,
                // depending on whether a round is open.
                return is_play() ? string_localized.play() : string_localized.home();
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(shop_popup.name) && !original_prefab.name.Equals(shop_popup.name))
            {
                return string_localized.diamonds();
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(life_exchange_popup.name) && !original_prefab.name.Equals(life_exchange_popup.name))
            {
                return string_localized.love();
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(settings_popup.name) && !original_prefab.name.Equals(settings_popup.name))
            {
                return string_localized.settings();
            }
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(play_popup.name) && !original_prefab.name.Equals(play_popup.name))
            {
                return string_localized.play();
            }
        }

        return string_localized.home();
    }

    /// <summary>
    /// Adds a back button to owner by cloning a template found under GUI. The clone is parented to
    /// owner, so destroying the popup removes its button too. Inside a round, popups other than the
    /// play popup use the back_btn_1 template.
    /// </summary>
    void show_back_btn(GameObject owner, GameObject original_prefab, bool is_shop_popup = false, bool is_play_popup = false)
    {
        string prefab_name = is_play() && !is_play_popup ? "back_btn_1":"back_btn";
        bool is_home = is_play_popup;
        // The play popup's back button is labelled home, since leaving a round returns to the map.
        string previous_place = is_home ? string_localized.home() : detect_previous_place(original_prefab);
        GameObject back_btn_clone = Instantiate(helper.get_child(GUI, prefab_name), owner.transform);
        back_btn_clone.SetActive(true);
        GameObject text_txt = helper.get_child(back_btn_clone, "text_txt");
        text_txt.GetComponent<Text>().text = previous_place;
        // A click destroys the owning popup. For the play popup it also tears down the round UI,
        // brings back the money and life frames, and switches the music back. In all cases the
        // gift button is refreshed.
        back_btn_clone.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            sound_click();
            Destroy(owner);
            if (is_play_popup)
            {   
                play_GUI_work(false);

                //show money and life
                GameObject money_frame = helper.get_child(GUI, "user_money_frame");
                // effect_fade exists on the frame once pause_resume_gui has run effect_fade.init
                // on it during a round. Without it, the frame is simply reactivated.
                effect_fade p = money_frame.GetComponent<effect_fade>();
                if (p != null)
                {
                    p.show_fade_in();
                }
                else
                {
                    money_frame.SetActive(true);
                }

                GameObject life_frame = helper.get_child(GUI, "user_life_frame");
                p = life_frame.GetComponent<effect_fade>();
                if (p != null)
                {
                    p.show_fade_in();
                }
                else
                {
                    life_frame.SetActive(true);
                }

                background_sound.Instance.change_normal();
            }
            // Reapplies the gift button's scale and shake, so a reward that became available or
            // was claimed meanwhile is shown.
            shake_gift_btn();
        });
    }

    /*
     * NEW USER
     */

    public bool is_new_install
    {
        // True until new_install_check_init writes 1 to FIRST_INSTALL. A missing key reads as 0,
        // so a first launch counts as new.
        get
        {
            return PlayerPrefs.GetInt(constants.FIRST_INSTALL, 0) == 0;
        }
    }

    void new_install_check_init()
    {
        if (!init_on_update)
        {
            init_on_update = true;
            if (is_new_install)
            {
                print("detect FIRST_INSTALL");
                bonus_new_user();
                PlayerPrefs.SetInt(constants.FIRST_INSTALL, 1);
            }
        }
    }

    /// <summary>
    /// Sets diamonds and lives to 0 outright rather than by delta, and empties the paid-character
    /// record. It then re-runs init_characters so the cards show their locked state, and calls
    /// clear() on every feature setting.
    /// </summary>
    public void clear_game_data()
    {
        PlayerPrefs.SetInt(constants.MONEY, 0);
        update_money_UI();
        PlayerPrefs.SetInt(constants.LIFE, 0);
        update_life_UI();
        game_model.CHARACTER_PAID_DATA_STR = string.Empty;
        init_characters();
        foreach (feature_data item in game_data_instance.list_feature_settings())
        {
            item.clear();
        }
    }

    /*
     * GAME DATA & ALL LOADED DATA
     */
    void init_game_data()
    {
        // Clones game_data_prefab, activates it and keeps its game_data component. The clone stays
        // in the scene for the rest of the session.
        GameObject temp = Instantiate(game_data_prefab);
        temp.SetActive(true);
        game_data_instance = temp.GetComponent("game_data") as game_data;

        //set alias for all data for easy using refer
        numbers_1 = game_data_instance.numbers_1;
        numbers_2 = game_data_instance.numbers_2;
        alphabets_1 = game_data_instance.alphabets_1;
        alphabets_2 = game_data_instance.alphabets_2;
        alphabets_3 = game_data_instance.alphabets_3;
        characters = game_data_instance.characters;
    }

    /// <summary>
    /// Returns the letter sprites of the feature whose id_code matches the saved
    /// FEATURE_ALPHABET_SELECTED, or FEATURE_ALPHABET_DEFAULT when nothing is saved. If no feature
    /// matches, alphabets_1 is used. init_play indexes the result by letter offset from 'A', so the
    /// set must run in A–Z order.
    /// </summary>
    List<Sprite> get_alphabets_selected()
    {
        string id_code = PlayerPrefs.GetString(constants.FEATURE_ALPHABET_SELECTED, constants.FEATURE_ALPHABET_DEFAULT);
        foreach (feature_data item in game_data_instance.list_feature_settings())
        {
            if (item.id_code.Equals(id_code))
            {
                return item.list_data;
            }
        }

        return alphabets_1;
    }

    /// <summary>
    /// Same lookup for digit sprites using FEATURE_NUMBER_SELECTED, falling back to numbers_1.
    /// init_play indexes the result with values from 0 to 9.
    /// </summary>
    List<Sprite> get_numbers_selected()
    {

        string id_code = PlayerPrefs.GetString(constants.FEATURE_NUMBER_SELECTED, constants.FEATURE_NUMBER_DEFAULT);
        foreach (feature_data item in game_data_instance.list_feature_settings())
        {
            if (item.id_code.Equals(id_code))
            {
                return item.list_data;
            }
        }

        return numbers_1;
    }

    /*
     * MAP WORK
     */
    public void init_characters()
    {
        // Refreshes characters through game_model.get_list_character_pay on each call. It then
        // returns before touching the map in scenes where map_scrollview is not assigned.
        characters = game_model.get_list_character_pay(characters);
        //hot fix when wrong setting name at map controller
        if (map_scrollview == null)
        {
            return;
        }
        int i = 0;
        // An unsaved selection reads as 0, the first card.
        int item_index_selected = PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX);
        unselect_items();
        // Every card is cleared first, then receives its position as index and the character at
        // that position. Only the card matching the saved selection is highlighted.
        foreach (GameObject child in list_map_items)
        {
            item_obj item = (child.GetComponent("item_obj") as item_obj);

            item.index = i;
            item.set_data(characters[i]);

            ////select item
            if (i == item_index_selected)
            {
                item.set_select(true);
            }
            i++;
        }
        // Scrolls to the page holding the selection. Example: with 4 columns per page (8 cards), a
        // saved index of 13 lands on page 1.
        int page_index_selected = detect_page_index_via_item(item_index_selected);
        set_page(page_index_selected);
    }

    /// <summary>
    /// Reads the saved selection and falls back to 0 when it is past the end of characters. It
    /// stamps the index onto the returned character so analytics and sharing can report it.
    /// </summary>
    public character get_character_selected()
    {
        int item_index_selected = PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX);
        if (item_index_selected >= characters.Count)
        {
            item_index_selected = 0;
        }
        characters[item_index_selected].index = item_index_selected;
        return characters[item_index_selected];
    }

    /// <summary>
    /// Steps the saved selection back by one, staying at 0 at the start.
    /// </summary>
    public void set_character_selected_back()
    {
        int item_index_selected = PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX);
        item_index_selected = item_index_selected - 1;
        if (item_index_selected < 0)
        {
            item_index_selected = 0;
        }
        PlayerPrefs.SetInt(constants.MAP_ITEM_SELECT_INDEX, item_index_selected);
    }

    /*
     * CHEER
     */

    public cheer_obj get_random_cheer()
    {
        // Chooses a cheer from game_data_instance.list_cheer using helper.random over 0 and Count
        // − 1. The list must not be empty.
        int index = helper.random(0, game_data_instance.list_cheer.Count - 1);
        print("cheer " + index);
        return game_data_instance.list_cheer[index];
    }

    /*
     * ALPHABET
     */

    public AudioClip get_alphabet_sound(char C)
    {
        // Maps an uppercase letter to its clip by offset from 'A', so 'C' gives 2. Lowercase or
        // non-letter characters produce an index outside the clip set, and the lookup throws.
        int index = C - 'A';
        return game_data_instance.alphabets_sound[index];
    }

    /*
     * NUMBER
     */
    public AudioClip get_number_sound(int number)
    {
        // Clamps to 0..9 before indexing, so 12 plays the clip for 9 and −3 plays the clip for 0.
        if (number < 0) number = 0;
        if (number > 9) number = 9;
        return game_data_instance.numbers_sound[number];
    }

    /// <summary>
    /// Sizes map_container for 25 columns of two square cards and places the cards. The card side
    /// is half the container height after reserving 60 units of vertical gap. The container grows
    /// by the difference between the width it needs and its current width.
    /// </summary>
    void init_map()
    {
        if (map_scrollview == null) 
        {
            return;
        }
        list_map_items = new List<GameObject>();
        RectTransform panel_rect = (RectTransform)map_container.transform;
        Rect map_container_rect = panel_rect.rect;
        // Example: a container 460 units tall gives 200-unit cards.
        float item_height = (panel_rect.rect.height - 60) / 2;
        int in_row_item = get_amount_columns();
        // Example with 200-unit cards and a padding of 20: 25 × 220 + 20 = 5520 units of total
        // width.
        float container_width = in_row_item * (item_height + constants.MAP_ITEM_PADDING) + constants.MAP_ITEM_PADDING;
        map_container.GetComponent<RectTransform>().sizeDelta = new Vector2(container_width - map_container_rect.width, 0);
        // Captured after the resize, so set_page can work out where the container must sit for the
        // last page.
        first_left_of_map_container = panel_rect.offsetMin.x;

        // Centre of the first column: the container's left edge plus half a card plus one padding.
        // With the numbers above, −2760 + 100 + 20 = −2640; each loop pass then steps right by
        // card plus padding.
        float x_center = -(container_width) / 2 + item_height / 2 + constants.MAP_ITEM_PADDING;
        // Rows sit 10 units above and below the middle, leaving a 20-unit gap between top and
        // bottom cards.
        float y_top = item_height / 2 + 10;
        float y_bottom = -item_height / 2 - 10;
        for (int i = 0; i < in_row_item; ++i)
        {
            //top
            GameObject item_top_clone = Instantiate(map_item, map_container.transform);
            item_top_clone.SetActive(true);
            item_top_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(item_height, item_height);
            item_top_clone.transform.localPosition = new Vector3(x_center, y_top, 0);

            item_obj item_top_clone_data = item_top_clone.GetComponent("item_obj") as item_obj;
            // Each card keeps a reference back to this controller's object.
            item_top_clone_data.game_controller_instance = this.gameObject;

            list_map_items.Add(item_top_clone);

            //bottom
            GameObject item_bottom_clone = Instantiate(map_item, map_container.transform);
            item_bottom_clone.SetActive(true);
            item_bottom_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(item_height, item_height);
            item_bottom_clone.transform.localPosition = new Vector3(x_center, y_bottom, 0);

            item_obj item_bottom_clone_data = item_bottom_clone.GetComponent("item_obj") as item_obj;
            item_bottom_clone_data.game_controller_instance = this.gameObject;

            list_map_items.Add(item_bottom_clone);

            x_center += item_height + constants.MAP_ITEM_PADDING;
        }
    }

    /// <summary>
    /// Fixed column count of the map. With two rows this gives 50 cards.
    /// </summary>
    int get_amount_columns()
    {
        return 25;
    }

    /// <summary>
    /// Number of columns that fit in the visible scroll view. The column pitch is card side plus
    /// padding, derived from the scroll view height the same way init_map derives it from the
    /// container height, so the two heights must match for pages to line up. Example: height 460,
    /// padding 20 and width 1000 give a pitch of 220 and 4 columns.
    /// </summary>
    int get_amount_column_on_1_page()
    {
        RectTransform panel_rect = (RectTransform)map_scrollview.transform;
        Rect map_container_rect = panel_rect.rect;

        float item_height = (panel_rect.rect.height - 60) / 2 + constants.MAP_ITEM_PADDING;

        return (int)Mathf.Floor(map_container_rect.width / item_height);
    }

    /// <summary>
    /// Clears the highlight on every map card. list_map_items must already have been built by
    /// init_map.
    /// </summary>
    public void unselect_items()
    {
        foreach (GameObject child in list_map_items)
        {
            item_obj item = (child.GetComponent("item_obj") as item_obj);
            item.set_select(false);
        }
    }

    /*
     * NAVIGATION PAGE
     */

    void init_navigation()
    {
        // Builds one dot per page, centred horizontally in navigation_container. Each dot is a
        // square half the container's height.
        if (navigation_container == null)
        {
            return;
        }
        list_paging = new List<GameObject>();
        RectTransform panel_rect = (RectTransform)navigation_container.transform;

        Rect panel_container_rect = panel_rect.rect;

        float item_height = panel_rect.rect.height * 0.5f;

        int amount_page_item = get_amount_page();

        // Example: 7 pages, 20-unit dots and a padding of 10 give 7 × 20 + 6 × 10 = 200 units.
        float container_width = amount_page_item * item_height + (amount_page_item - 1) * constants.PAGING_ITEM_PADDING;

        // Left edge of the container plus half the spare width plus half a dot. In a 400-unit
        // container that is −200 + 100 + 10 = −90 for the first dot's centre.
        float x_center_page = -panel_container_rect.width / 2 + (panel_container_rect.width - container_width) / 2 + item_height / 2;
        for (int i = 0; i < amount_page_item; ++i)
        {
            GameObject item_clone = Instantiate(page_item, navigation_container.transform);

            item_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(item_height, item_height);
            item_clone.transform.localPosition = new Vector3(x_center_page, 0, 0);

            page_obj item_clone_data = (item_clone.GetComponent("page_obj") as page_obj);
            item_clone_data.index = i;
            item_clone_data.game_controller_instance = this.gameObject;

            list_paging.Add(item_clone);

            x_center_page += item_height + constants.PAGING_ITEM_PADDING;
        }

        // map_scrollview must be assigned whenever navigation_container is, since its
        // scroll_rect_event is wired here without a null check.
        scroll_rect_event s_re = (map_scrollview.GetComponent("scroll_rect_event") as scroll_rect_event);
        s_re.game_controller_instance = this.gameObject;
    }

    /// <summary>
    /// Pages needed for 25 columns, rounded up. With 4 columns per page, 25 / 4 = 6.25, giving 7
    /// pages, the last holding a single column.
    /// </summary>
    int get_amount_page()
    {
        return Mathf.CeilToInt((float)get_amount_columns() / get_amount_column_on_1_page());
    }

    /// <summary>
    /// Container left offset that brings a page's first column to the viewport's left edge: −(page
    /// × columns per page) × (card side + padding). Example: page 2, 4 columns and a 220-unit pitch
    /// give −1760.
    /// </summary>
    float get_left_page(int page_index, Rect map_container_size)
    {
        float item_height = (map_container_size.height - 60) / 2;
        int in_row_item = get_amount_columns();
        float container_width = in_row_item * (item_height + constants.MAP_ITEM_PADDING) + constants.MAP_ITEM_PADDING;
        int item_index = page_index * get_amount_column_on_1_page();

        float container_left = -item_index * (item_height + constants.MAP_ITEM_PADDING);
        return container_left;
    }

    /// <summary>
    /// Clamps index to the existing pages, moves map_container there, recolours the dots and saves
    /// the page under CURRENT_PAGE.
    /// </summary>
    public void set_page(int index)
    {
        int amount_page_item = get_amount_page();

        if (index < 0)
        {
            index = 0;
        }
        if (index > amount_page_item - 1)
        {
            index = amount_page_item - 1;
        }
        Debug.Log("load page " + index);
        RectTransform panel_rect = (RectTransform)map_container.transform;
        float left_page = get_left_page(index, panel_rect.rect);

        bool is_end = index == amount_page_item - 1;

        if (!is_end)
        {
            // For a non-final page, the left offset jumps to the page start and the right offset
            // moves by the same distance, keeping the width unchanged. Example: moving the left
            // offset from −880 to −1760 also lowers the right offset by 880.
            float current_left_map_containter = panel_rect.offsetMin.x;
            panel_rect.offsetMin = new Vector2(left_page, 0);
            panel_rect.offsetMax = new Vector2(Mathf.Abs(current_left_map_containter) - Mathf.Abs(left_page) + panel_rect.offsetMax.x, 0);
        }
        else
        {
            // The final page aligns the container's right end with the viewport. The right offset
            // goes to 0 and the left offset to twice the value captured after init_map's resize.
            // With a centred pivot that resize spread the extra width evenly on both sides, so
            // doubling it moves all of the extra width to the left.
            panel_rect.offsetMin = new Vector2(first_left_of_map_container * 2, 0);
            panel_rect.offsetMax = new Vector2(0, 0);
        }

        set_paging_active(index);
        PlayerPrefs.SetInt(constants.CURRENT_PAGE, index);
    }

    /// <summary>
    /// Reads the page from the container's current position rather than from a stored value. It
    /// steps back one page (staying at 0), scrolls there and selects that page's first card.
    /// </summary>
    public void previous_page()
    {
        sound_click();
        int current_index = detect_current_page();
        Debug.Log("detect current page " + current_index);

        int index = detect_current_page();

        Debug.Log("detect current page " + index);

        if (index <= 0)
        {
            index = 0;
        }
        else
        {
            index = index - 1;
        }

        set_page(index);

        //update page variable
        mark_current_page(index);

        analytics.UI("previous_page", "", "");
    }

    /// <summary>
    /// Same as previous_page in the other direction, stopping at the last page.
    /// </summary>
    public void next_page()
    {
        sound_click();
        int amount_page_item = get_amount_page();
        int index = detect_current_page();
        Debug.Log("detect current page " + index);

        if (index >= amount_page_item - 1)
        {
            index = amount_page_item - 1;
        }
        else
        {
            index++;
        }

        set_page(index);

        //update page variable
        mark_current_page(index);

        analytics.UI("next_page", "", "");
    }

    /// <summary>
    /// The active dot turns white and the others take the inactive paging colour. The previous
    /// arrow hides on the first page and the next arrow on the last.
    /// </summary>
    void set_paging_active(int index)
    {
        Color deactive_color = constants.color_paging_deactive();
        foreach (GameObject child in list_paging)
        {
            page_obj item = (child.GetComponent("page_obj") as page_obj);
            if (item.index == index)
            {
                child.GetComponent<Image>().color = Color.white;
            }
            else
            {
                child.GetComponent<Image>().color = deactive_color;
            }
        }
        bool show_previous = index > 0;
        previous_page_btn.gameObject.SetActive(show_previous);
        int amount_page_item = get_amount_page();
        bool show_next = index < amount_page_item - 1;
        next_page_btn.gameObject.SetActive(show_next);
    }

    /// <summary>
    /// Derives the page from map_container's offsets. A right offset under 1 matches set_page's
    /// final-page layout, which sets it to 0.
    /// </summary>
    int detect_current_page()
    {
        RectTransform panel_rect = (RectTransform)map_container.transform;
        int amount_page_item = get_amount_page();
        float current_left_map_containter = panel_rect.offsetMin.x;
        float current_right_map_containter = panel_rect.offsetMax.x;

        if (current_right_map_containter < 1)
        {
            return amount_page_item - 1;
        }
        else
        {
            // Otherwise the highest page whose start offset does not exceed the current left
            // offset (both rounded) wins. Example: with a 220 pitch and 4 columns per page, a left
            // offset of −1000 fails page 2 (1760) and matches page 1 (880).
            for (int i = amount_page_item - 1; i >= 0; --i)
            {
                float left = Mathf.Abs(get_left_page(i, panel_rect.rect));
                if (Mathf.Abs(Mathf.Round(current_left_map_containter)) >= Mathf.Round(left))
                {
                    return i;
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// Selects the first card of a page: page × columns per page × 2 rows. Example: page 2 with 4
    /// columns gives card 16. init_characters then re-highlights the cards and scrolls to that page
    /// again.
    /// </summary>
    public void mark_current_page(int page_index)
    {
        int item_in_page = get_amount_column_on_1_page() * 2;
        int item_index = page_index * item_in_page;
        unselect_items();
        PlayerPrefs.SetInt(constants.MAP_ITEM_SELECT_INDEX, item_index);
        init_characters();
    }

    /// <summary>
    /// Returns the first page whose last card index is at least item_index; an index past the final
    /// page yields 0. Example: with 8 cards per page, item 13 fails page 0 (ends at 7) and matches
    /// page 1 (ends at 15).
    /// </summary>
    int detect_page_index_via_item(int item_index)
    {
        //get_amount_page
        int amount_page_item = get_amount_page();
        //get_amount item in 1 page
        int item_in_page = get_amount_column_on_1_page() * 2;
        for (int i = 0; i < amount_page_item; ++i)
        {
            int max_item_index = ((i + 1) * item_in_page - 1);
            if (item_index <= max_item_index)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Recolours the dots and arrows for wherever the container currently sits, without moving it.
    /// </summary>
    public void update_paging_active()
    {
        int index = detect_current_page();
        Debug.Log("detect current page " + index);
        set_paging_active(index);
    }

    /*
     * SHOP UNITY
     */

    public void shop_event_for_editor()
    {
        sound_click();
        shop("");
    }

    /// <summary>
    /// Opens the diamond shop. An open shop clone is destroyed first and IAP.instance().cong_init()
    /// is called before the new clone is built. Cards in shop_zone are matched by sibling position:
    /// 0 is the free video offer, and 1–4 are buy buttons wired to the IAP purchase methods.
    /// </summary>
    public void shop(string analytic_refer, bool is_show_time_waiting_purchase = true)
    {
        if (shop_popup == null || GUI == null)
        {
            return;
        }

        if (is_shop_popup_showing())
        {
            print("store popup current showing - reload");
            //reload popup with new status for init
            hide_shop();
        }

        //reload all products
        IAP.instance().cong_init();

        shop_popup_clone = Instantiate(shop_popup, GUI.transform);
        shop_popup_clone.gameObject.SetActive(true);
        // With stretched anchors, a zero sizeDelta makes the popup fill GUI. Every popup in this
        // class is placed this way.
        shop_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        shop_popup_clone.transform.localPosition = new Vector3(0, 0, 0);

        for (int i = 0; i < shop_popup_clone.transform.childCount; i++)
        {
            if (shop_popup_clone.transform.GetChild(i).transform.name == "shop_zone") {
                Transform child_item_container = shop_popup_clone.transform.GetChild(i);
                for (int z = 0; z < child_item_container.transform.childCount; z++)
                {
                    shop_item_obj child_item = child_item_container.transform.GetChild(z).transform.GetComponent<shop_item_obj>();
                    child_item_container.transform.GetChild(z).transform.gameObject.SetActive(true);

                    switch (z)
                    {
                        case 0:
                            //free video
                            video_btn_popup_obj.init(child_item.gameObject, child_item.get_buy_btn_obj(), false, "refer_shop");
                            helper.get_child(child_item.get_buy_btn_obj(), "price_txt").GetComponent<Text>().text = string_localized.free().ToUpper();
                            helper.get_child(child_item_container.transform.GetChild(z).gameObject, "loading_txt").GetComponent<Text>().text = string_localized.preparing();
                            // Diamonds per video are BONUS_VIDEO × RATE_USD_UNIT rounded; for
                            // example 0.1 × 100 shows X10.
                            helper.get_child(child_item_container.transform.GetChild(z).gameObject, "unit_txt").GetComponent<Text>().text = "X" + Mathf.RoundToInt(constants.BONUS_VIDEO * constants.RATE_USD_UNIT);
                            break;
                        case 1:
                            child_item.get_buy_btn_obj().GetComponent<Button>().onClick.AddListener(IAP.instance().cong_buy_1_usd);
                            break;
                        case 2:
                            child_item.get_buy_btn_obj().GetComponent<Button>().onClick.AddListener(IAP.instance().cong_buy_5_usd);
                            break;
                        case 3:
                            child_item.get_buy_btn_obj().GetComponent<Button>().onClick.AddListener(IAP.instance().cong_buy_50_usd);
                            break;
                        case 4:
                            child_item.get_buy_btn_obj().GetComponent<Button>().onClick.AddListener(IAP.instance().cong_buy_1_usd_beginner);
                            break;
                        default:
                            break;
                    }
                }
            }
            if (shop_popup_clone.transform.GetChild(i).transform.name == "quit_btn")
            {
                shop_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(quit);
                Text t = helper.get_child(shop_popup_clone.transform.GetChild(i).gameObject, "Text").GetComponent<Text>();
                t.text = string_localized.restart() + " & " + string_localized.try_again();
            }
            if (shop_popup_clone.transform.GetChild(i).transform.name == "title_txt")
            {
                shop_popup_clone.transform.GetChild(i).GetComponent<Text>().text = string_localized.diamonds().ToUpper();
            }
        }

        show_back_btn(shop_popup_clone, shop_popup, true);

        //top izmoney
        user_money_for_shop_frame = Instantiate(helper.get_child(GUI, "user_money_for_shop_frame"), shop_popup_clone.transform);
        // The money frame clone now held in user_money_for_shop_frame is what update_money_UI
        // refreshes while the shop is open. The template under GUI stays where it is.
        user_money_for_shop_frame.SetActive(true);

        analytics.UI("shop", analytic_refer, "");
    }

    /// <summary>
    /// Destroys only the tracked clone, and does nothing when no shop was opened.
    /// </summary>
    public void hide_shop()
    {
        if (shop_popup_clone == null)
        {
            return;
        }
        Destroy(shop_popup_clone);
    }

    /// <summary>
    /// True when any GUI child's name contains the shop prefab's name.
    /// </summary>
    bool is_shop_popup_showing()
    {
        if (GUI == null)
        {
            return false;
        }
        for (int i = 0; i < GUI.gameObject.transform.childCount; i++)
        {
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(shop_popup.name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Works on the shop prefab itself rather than on an open clone, so it sets what later shop
    /// clones start with. With status true, the product zone is shown with prices and the message
    /// and quit button are hidden; with false, the reverse. The message text is replaced only when
    /// a non-empty one is given.
    /// </summary>
    public void init_or_update_shop(bool status, string message = "")
    {
        print("init_shop " + status);
        for (int i = 0; i < shop_popup.gameObject.transform.childCount; i++)
        {
            if (shop_popup.transform.GetChild(i).transform.name == "message_txt")
            {
                shop_popup.transform.GetChild(i).transform.gameObject.SetActive(!status);
                if (message.Length > 0)
                {
                    shop_popup.transform.GetChild(i).transform.GetComponent<Text>().text = message;
                }
            }
            if (shop_popup.transform.GetChild(i).transform.name == "quit_btn")
            {
                shop_popup.transform.GetChild(i).transform.gameObject.SetActive(!status);
            }
            if (shop_popup.transform.GetChild(i).transform.name == "shop_zone")
            {
                shop_popup.transform.GetChild(i).transform.gameObject.SetActive(status);
                if (status)
                {
                    Transform child_item_container = shop_popup.transform.GetChild(i);
                    for (int z = 0; z < child_item_container.transform.childCount; z++)
                    {
                        shop_item_obj child_item = child_item_container.transform.GetChild(z).transform.GetComponent<shop_item_obj>();
                        child_item_container.transform.GetChild(z).transform.gameObject.SetActive(true);

                        // Uses the same sibling-position mapping as shop(); the beginner card also
                        // gets a label.
                        switch (z)
                        {
                            case 0:
                                child_item.set_price_string(constants.product_free_video, "");
                                break;
                            case 1:
                                child_item.set_price_string(constants.product_1_usd, "");
                                break;
                            case 2:
                                child_item.set_price_string(constants.product_5_usd, "");
                                break;
                            case 3:
                                child_item.set_price_string(constants.product_50_usd, "");
                                break;
                            case 4:
                                child_item.set_price_string(constants.product_1_usd_beginner, string_localized.beginner().ToUpper());
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Credits the purchased diamonds, shows a thank-you popup, logs analytics and saves the
    /// purchase amount. The beginner product also sets special_sale_item.is_beginner and closes the
    /// shop.
    /// </summary>
    public void buy_product_success(product product_data)
    {
        //update amount unit & effect
        set_money_unit(product_data.amount_unit);

        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.amount = product_data.amount_unit;
        bonus_success.message = string_localized.successful_purchase__diamonds_credited_() + "\n" + string_localized.thank_you().ToUpper();

        sound_effect_level_complete();
        analytics.FINANCIAL("diamond", product_data.id_store, "success");

        if (product_data.id_store.Equals(constants.product_1_usd_beginner.id_store))
        {
            special_sale_item.is_beginner = true;
            hide_shop();
        }

        save_game.save_purchase_data(product_data.amount_usd_for_save_game);
    }

    /// <summary>
    /// Brings the main money frame above the other GUI children through helper.GUI_top and stores
    /// what it returns. It also hides the shop's own money frame clone if one exists.
    /// </summary>
    public void top_user_money()
    {
        user_money_frame = helper.GUI_top(helper.get_child(GUI, "user_money_frame"));
        if (user_money_for_shop_frame != null)
        {
            user_money_for_shop_frame.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the popup offering the selected locked character, with a back button and the money
    /// frame on top.
    /// </summary>
    public void show_buy_popup()
    {
        if (buy_popup == null || GUI == null)
        {
            return;
        }

        buy_popup_clone = Instantiate(buy_popup, GUI.transform);
        buy_popup_clone.gameObject.SetActive(true);
        buy_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        buy_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        show_back_btn(buy_popup_clone, buy_popup);

        top_user_money();
    }

    /// <summary>
    /// Balance in diamonds; 0 when nothing has been saved.
    /// </summary>
    public int get_money_unit()
    {
        return PlayerPrefs.GetInt(constants.MONEY);
    }

    /// <summary>
    /// Adds a signed delta, so spending passes a negative value. This method does not check the
    /// balance; callers test is_enought_money first. Example: a balance of 30 plus −12 saves 18.
    /// </summary>
    public void set_money_unit(int money_unit_add)
    {
        int money_unit_saved = PlayerPrefs.GetInt(constants.MONEY);
        PlayerPrefs.SetInt(constants.MONEY, money_unit_saved + money_unit_add);
        update_money_UI();
    }

    /// <summary>
    /// Writes the balance to three labels: the top frame, the shop's frame clone when present, and
    /// the template under GUI so later clones start with the current value.
    /// </summary>
    public void update_money_UI()
    {
        if (GUI == null)
        {
            return;
        }
        helper.get_child(user_money_frame, "user_money_txt").GetComponent<Text>().text = "" + get_money_unit();
        if (user_money_for_shop_frame != null) {
            helper.get_child(user_money_for_shop_frame, "user_money_txt").GetComponent<Text>().text = "" + get_money_unit();
        }
        helper.get_child(helper.get_child(GUI, "user_money_for_shop_frame"), "user_money_txt").GetComponent<Text>().text = "" + get_money_unit();
    }

    /// <summary>
    /// Spawns one coin near the top-right of play_zone's sprite bounds that only falls. help uses
    /// it to show a paid hint.
    /// </summary>
    void effect_money_pay()
    {
        Bounds bounds = ((SpriteRenderer)play_zone.GetComponent("SpriteRenderer")).bounds;
        GameObject go_instance = Instantiate(effect_money_unit, play_zone.transform);
        go_instance.gameObject.SetActive(true);
        go_instance.transform.localScale = new Vector3(0.15f, 0.15f, 1);
        float x = (bounds.size.x / 2) - 2.2f;
        float y = bounds.size.y / 2;
        go_instance.transform.localPosition = new Vector3(x, y, 1);
        game_over_item_obj item = go_instance.GetComponent("game_over_item_obj") as game_over_item_obj;
        item.time_waiting = 0;
        item.gravity = 0.5f;
        item.is_falling_only = true;
    }

    /// <summary>
    /// Spawns one coin per diamond earned near the bottom-right, each with a scale of
    /// helper.random(10, 25) / 100 and a negative gravity so it rises. Example: a win bonus of 5
    /// spawns 5 coins.
    /// </summary>
    void effect_money_earn(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            Bounds bounds = ((SpriteRenderer)play_zone.GetComponent("SpriteRenderer")).bounds;
            GameObject go_instance = Instantiate(effect_money_unit, play_zone.transform);
            go_instance.gameObject.SetActive(true);
            float unit_scale = helper.random(10, 25) / 100f;
            go_instance.transform.localScale = new Vector3(unit_scale, unit_scale, 1);
            float x = (bounds.size.x / 2) - 2.2f;
            float y = -bounds.size.y / 2 + 2;
            go_instance.transform.localPosition = new Vector3(x, y, 1);
            game_over_item_obj item = go_instance.GetComponent("game_over_item_obj") as game_over_item_obj;
            item.time_waiting = 0;
            item.gravity = -helper.random(3, 10) / 10f;
            item.is_raising_only = true;
        }
    }

    /// <summary>
    /// Shows the welcome popup and credits NEW_USER_BONUS_UNIT_VALUE × RATE_USD_UNIT diamonds,
    /// rounded.
    /// </summary>
    void bonus_units_for_new_user()
    {
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.amount = Mathf.RoundToInt(constants.NEW_USER_BONUS_UNIT_VALUE * constants.RATE_USD_UNIT);
        bonus_success.message = "WELCOME!" + "\n" + string_localized.gifts_are_yours_().ToUpper();
        set_money_unit(bonus_success.amount);
    }

    /*
     * GAME WORK
     */

    public result buy_character()
    {
        // Buys the selected character when the balance covers units_price(). It deducts the price,
        // records the purchase in game_model and rebuilds the map so the card shows as owned.
        // Otherwise it returns a failure result; both paths log analytics.
        result re;
        character item = get_character_selected();
        if (is_enought_money(item.units_price()))
        {
            set_money_unit(-item.units_price());
            game_model.set_character_pay(item);
            re = new result(true, "" + string_localized.congratulations_());
            init_characters();
            //FX here
            sound_effect_level_complete();

            analytics.FINANCIAL("character", "" + item.units_price(), "success");
        }
        else
        {
            re = new result(false, "Sorry! Not enough diamond.");
            analytics.FINANCIAL("character", "" + item.units_price(), "failure");
        }
        return re;
    }

    /// <summary>
    /// The comparison is inclusive: a price of 50 with a balance of 50 is affordable.
    /// </summary>
    bool is_enought_money(int price_unit)
    {
        return get_money_unit() >= price_unit;
    }

    /// <summary>
    /// A feature's price in diamonds is price_usd × RATE_USD_UNIT rounded; for example 0.99 × 100
    /// costs 99. On success the feature is marked paid through fd.make_paid().
    /// </summary>
    public result buy_feature(feature_data fd)
    {
        result re;
        int price_unit = Mathf.RoundToInt(fd.price_usd * constants.RATE_USD_UNIT);
        if (is_enought_money(price_unit))
        {
            set_money_unit(-price_unit);
            fd.make_paid();

            re = new result(true, "" + string_localized.unlocked_successfully_().Replace(":","!"));
            //FX here
            sound_effect_level_complete();
        }
        else
        {
            re = new result(false, "Sorry! Not enough diamond.");
        }
        return re;
    }

    /// <summary>
    /// Credits restored diamonds and shows them in a bonus popup with the reward sound.
    /// </summary>
    public void restore_purchase_popup(int amount_units)
    {
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.amount = amount_units;
        bonus_success.message = string_localized.recover_purchase_records_successfully();
        set_money_unit(bonus_success.amount);
        //FX here
        sound_effect_level_complete();
    }

    /*
     * LIFE & GIFT
     */

    void bonus_life_for_new_user()
    {
        // Welcome lives are NEW_USER_BONUS_LIFE_VALUE × RATE_USD_LIFE() rounded, shown in a
        // life-styled bonus popup and added through set_life.
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.amount = Mathf.RoundToInt(constants.NEW_USER_BONUS_LIFE_VALUE * constants.RATE_USD_LIFE());
        bonus_success.is_life = true;
        bonus_success.message = string_localized.and_many_more___() + " " + string_localized.love().ToUpper();
        set_life(bonus_success.amount);
    }

    /// <summary>
    /// Lives left; 0 when nothing has been saved.
    /// </summary>
    public int get_life()
    {
        return PlayerPrefs.GetInt(constants.LIFE);
    }

    /// <summary>
    /// Adds a signed delta and refreshes the labels. play passes −1 after checking is_enought_life.
    /// </summary>
    public void set_life(int life_add)
    {
        int life = PlayerPrefs.GetInt(constants.LIFE, 0);
        PlayerPrefs.SetInt(constants.LIFE, life + life_add);
        update_life_UI();
    }

    /// <summary>
    /// Updates the top life counter and, when a life exchange popup is open, that popup's title as
    /// well.
    /// </summary>
    public void update_life_UI()
    {
        if (GUI == null)
        {
            return;
        }
        string life_str = "" + get_life();
        helper.get_child(user_life_frame, "user_life_txt").GetComponent<Text>().text = life_str;

        GameObject life_popup = get_life_popup();

        if (life_popup != null)
        {
            helper.get_child(life_popup, "title_life_txt").GetComponent<Text>().text = life_str;
        }
    }

    bool is_enought_life(int life)
    {
        return get_life() >= life;
    }

    /// <summary>
    /// Plays the life sound and adds a new effect_zoom component to the frame's unit icon on each
    /// call.
    /// </summary>
    void effect_life_change()
    {
        sound_life_change();
        GameObject unit = helper.get_child(user_life_frame.gameObject, "unit");
        unit.AddComponent<effect_zoom>();
    }

    /// <summary>
    /// Button entry point with a click sound. The no-sound variant is used when play opens the
    /// popup because lives ran out.
    /// </summary>
    public void show_life_exchange_popup()
    {
        sound_click();
        show_life_exchange_popup_no_sound();
    }

    /// <summary>
    /// Opens the life exchange popup, lifts the money frame above it, adds a back button and logs
    /// where the request came from.
    /// </summary>
    void show_life_exchange_popup_no_sound(string analytic_refer = "")
    {
        life_exchange_popup_clone = Instantiate(life_exchange_popup, GUI.transform);
        life_exchange_popup_clone.gameObject.SetActive(true);
        life_exchange_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        life_exchange_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        top_user_money();
        show_back_btn(life_exchange_popup_clone, life_exchange_popup);

        analytics.UI("life", analytic_refer, "");
    }

    public void hide_life_exchange_popup()
    {
        if (life_exchange_popup_clone == null)
        {
            return;
        }
        Destroy(life_exchange_popup_clone);
    }

    /// <summary>
    /// Returns the newest life exchange popup among GUI children, or null when none is open.
    /// </summary>
    GameObject get_life_popup()
    {
        for (int i = GUI.gameObject.transform.childCount - 1; i >= 0; --i)
        {
            if (GUI.gameObject.transform.GetChild(i).transform.name.Contains(life_exchange_popup.name))
            {
                return GUI.gameObject.transform.GetChild(i).transform.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Converts diamonds to lives one-to-one: amount_unit 10 costs 10 diamonds and adds 10 lives.
    /// Without enough diamonds the shop opens instead.
    /// </summary>
    public void exchange_life(int amount_unit)
    {
        sound_click();
        int amount_life = amount_unit;
        if (is_enought_money(amount_unit))
        {
            set_money_unit(-amount_unit);
            set_life(amount_life);
            bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
            bonus_popup_clone.SetActive(true);
            bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
            bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
            bonus_success.amount = amount_life;
            bonus_success.is_life = true;
            bonus_success.is_ok_btn = true;
            bonus_success.message = string_localized.success().ToUpper();
            //FX here
            sound_life_change();
            analytics.UI("life", "" + amount_life, "success");
        }
        else
        {
            shop("refer_buy_life");
            analytics.UI("life", "" + amount_life, "failure");
        }
    }

    public void top_user_life()
    {
        user_life_frame = helper.GUI_top(helper.get_child(GUI, "user_life_frame"));
    }

    /// <summary>
    /// Wires the gift button and applies its scale. It then hides the button until
    /// check_server_time has the server's date.
    /// </summary>
    void init_gift()
    {
        GameObject btn = helper.get_child(GUI, "gift_btn");
        btn.GetComponent<Button>().onClick.AddListener(delegate () 
        {
            show_popup_gift();
        });
        shake_gift_btn();

        btn.SetActive(false);

        StartCoroutine(check_server_time());
    }

    /// <summary>
    /// After a five-second wait, asks the server for the current UTC time. On success the date goes
    /// to daily_reward and the gift button appears; on failure the button stays hidden for the rest
    /// of the session.
    /// </summary>
    IEnumerator check_server_time()
    {
        print("BEGIN CHECK SERVER TIME");
        yield return new WaitForSeconds(5f);
        string url_more = "api/UTC_time";
        Dictionary<string, string> list_params = new Dictionary<string, string>();

        StartCoroutine(server_v1.request(url_more, list_params, delegate (request_result rr)
        {
            if (rr.is_success)
            {
                // The reply is parsed as a date, and its local() value becomes the day
                // daily_reward compares against.
                date res = JsonUtility.FromJson<date>(rr.data);
                daily_reward.today_month_year_server = res.local();
                helper.get_child(GUI, "gift_btn").SetActive(true);
                instance().shake_gift_btn();
            }
            else
            {
                print("LOAD TIME SERVER FAILURE " + rr.data);
            }
        }));
    }

    /// <summary>
    /// Shrinks the gift button to half size when no reward is available. Otherwise it restores full
    /// size and adds an effect_shake component if none is present.
    /// </summary>
    void shake_gift_btn()
    {
        GameObject btn = helper.get_child(GUI, "gift_btn");
        if (!daily_reward.is_available())
        {
            btn.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }
        else
        {
            btn.transform.localScale = Vector3.one;
            if (btn.GetComponent("effect_shake") == null)
            {
                btn.AddComponent<effect_shake>();
            }
        }
    }

    /// <summary>
    /// Builds the daily gift popup. Children whose names contain "item" are day cards in sibling
    /// order, so the first four become Day 1, 2, 3 and 4+. Each card gets its reward amount and a
    /// claim button on the claimable day. Past days get a check mark and future days a waiting
    /// label.
    /// </summary>
    void show_popup_gift()
    {
        if (gift_popup == null || GUI == null)
        {
            return;
        }
        sound_click();
        gift_popup_clone = Instantiate(gift_popup, GUI.transform);
        gift_popup_clone.gameObject.SetActive(true);
        gift_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        gift_popup_clone.transform.localPosition = new Vector3(0, 0, 0);

        show_back_btn(gift_popup_clone, shop_popup, true);

        int index = 0;
        for (int i = 0; i < gift_popup_clone.transform.childCount; i++)
        {
            if (gift_popup_clone.transform.GetChild(i).transform.name.Contains("item"))
            {
                GameObject get_btn = helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "get_btn");
                helper.get_child(get_btn, "Text").GetComponent<Text>().text = string_localized.get().ToUpper();
                GameObject unit_txt = helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "unit_txt");
                // amount_unit and day_str are declared inside the loop body, so each claim
                // button's lambda keeps its own card's values.
                int amount_unit = 0;

                string day_str = string_localized.day() + " " + (index + 1);
                // The fourth card stands for every day from the fourth on.
                if (index == 3)
                {
                    day_str += "+";
                }

                GameObject day_txt = helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "day_txt");
                day_txt.GetComponent<Text>().text = day_str;

                GameObject check_img = helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "check_img");
                GameObject waiting_txt = helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "waiting_txt");
                waiting_txt.GetComponent<Text>().text = string_localized.waiting_for_you_();
                waiting_txt.GetComponent<Text>().color = constants.color_success();

                //3+ => 3
                //2 => 2 
                //1 => 1 
                //0
                int day_available = -1;
                // day_available marks the one card that may be claimed now; it stays −1 when
                // today's reward is already taken.
                if (daily_reward.is_available())
                {
                    if (daily_reward.is_day_4_plus())
                    {
                        day_available = 3;
                    }
                    else if (daily_reward.is_day_3())
                    {
                        day_available = 2;
                    }
                    else if (daily_reward.is_day_2())
                    {
                        day_available = 1;
                    }
                    else
                    {
                        day_available = 0;
                    }
                }

                bool is_available = daily_reward.is_available();

                // is_close_index is the last card shown checked and is_clear_index the first card
                // shown waiting. Example for day 3: cards 0–2 show checks, card 3 shows waiting,
                // and when a reward is available the claim button sits on card 2.
                int is_clear_index = -1;
                int is_close_index = -1;
                if (daily_reward.is_day_4_plus())
                {
                    is_clear_index = 4;
                    is_close_index = 3;
                }
                else if (daily_reward.is_day_3())
                {
                    is_clear_index = 3;
                    is_close_index = 2;
                }
                else if (daily_reward.is_day_2())
                {
                    is_clear_index = 2;
                    is_close_index = 1;
                }
                else
                {
                    is_clear_index = 1;
                    is_close_index = 0;
                }

                // Each card's reward is its DAILY_REWARD_PRICE value × RATE_USD_UNIT, rounded.
                switch (index)
                {
                    case 0:
                        amount_unit = Mathf.RoundToInt(constants.DAILY_REWARD_PRICE_DAY_1 * constants.RATE_USD_UNIT);
                        unit_txt.GetComponent<Text>().text = "X" + amount_unit;
                        get_btn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            // Claiming days 1–3 resets the day-4-plus counter.
                            daily_bonus_user(amount_unit, day_str);
                            analytics.UI("gift", "day_1", "");
                            daily_reward.reset_day_4_plus();
                        });
                        get_btn.SetActive(index == day_available && is_available);
                        check_img.SetActive(index <= is_close_index);
                        waiting_txt.SetActive(index >= is_clear_index);

                        break;
                    case 1:
                        amount_unit = Mathf.RoundToInt(constants.DAILY_REWARD_PRICE_DAY_2 * constants.RATE_USD_UNIT);
                        unit_txt.GetComponent<Text>().text = "X" + amount_unit;
                        get_btn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            daily_bonus_user(amount_unit, day_str);
                            analytics.UI("gift", "day_2", "");
                            daily_reward.reset_day_4_plus();
                        });
                        get_btn.SetActive(index == day_available && is_available);
                        check_img.SetActive(index <= is_close_index);
                        waiting_txt.SetActive(index >= is_clear_index);

                        break;
                    case 2:
                        amount_unit = Mathf.RoundToInt(constants.DAILY_REWARD_PRICE_DAY_3 * constants.RATE_USD_UNIT);
                        unit_txt.GetComponent<Text>().text = "X" + amount_unit;
                        get_btn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            daily_bonus_user(amount_unit, day_str);
                            analytics.UI("gift", "day_3", "");
                            daily_reward.reset_day_4_plus();
                        });
                        get_btn.SetActive(index == day_available && is_available);
                        check_img.SetActive(index <= is_close_index);
                        waiting_txt.SetActive(index >= is_clear_index);

                        break;
                    case 3:
                        amount_unit = Mathf.RoundToInt(constants.DAILY_REWARD_PRICE_DAY_4_PLUS * constants.RATE_USD_UNIT);
                        unit_txt.GetComponent<Text>().text = "X" + amount_unit;
                        get_btn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            // Claiming day 4+ increments that counter and reports its new value to
                            // analytics.FRAUD.
                            daily_bonus_user(amount_unit, day_str);
                            analytics.UI("gift", "day_4_plus", "");
                            //count + analytics
                            daily_reward.count_day_4_plus();
                            analytics.FRAUD("gift", "day_4_plus", "" + daily_reward.get_count_day_4_plus());
                        });
                        get_btn.SetActive(index == day_available && is_available);
                        check_img.SetActive(index <= is_close_index);
                        waiting_txt.SetActive(index >= is_clear_index);

                        break;
                    default:
                        break;
                }
                index++;
            }
            if (gift_popup_clone.transform.GetChild(i).transform.name.Equals("title_txt"))
            {
                gift_popup_clone.transform.GetChild(i).GetComponent<Text>().text = string_localized.today_s_gift().ToUpper();
            }
            if (gift_popup_clone.transform.GetChild(i).transform.name.Equals("video_btn"))
            {

                // The gift popup's video button offers the same diamond amount as the shop's free
                // video.
                video_btn_popup_obj.init(gift_popup_clone, gift_popup_clone.transform.GetChild(i).gameObject, false, "refer_gift");
                string amount_str = string_localized.free() + " x" + Mathf.RoundToInt(constants.BONUS_VIDEO * constants.RATE_USD_UNIT);
                helper.get_child(gift_popup_clone.transform.GetChild(i).gameObject, "amount_txt").GetComponent<Text>().text = amount_str;
            }
            if (gift_popup_clone.transform.GetChild(i).transform.name.Equals("message_txt"))
            {
                gift_popup_clone.transform.GetChild(i).GetComponent<Text>().text = string_localized.you_ve_received_rewards_today();
                gift_popup_clone.transform.GetChild(i).GetComponent<Text>().color = constants.color_success();
                // The received-today message and its panel show only when no reward is available.
                gift_popup_clone.transform.GetChild(i).gameObject.SetActive(!daily_reward.is_available());
            }
            if (gift_popup_clone.transform.GetChild(i).transform.name.Equals("message_panel"))
            {
                gift_popup_clone.transform.GetChild(i).gameObject.SetActive(!daily_reward.is_available());
            }
        }

        analytics.UI("gift", "", "");
    }

    /// <summary>
    /// Credits a claimed daily reward in a shareable bonus popup and records the claim with
    /// daily_reward.save_reward(). It then closes the gift popup and rescales the gift button.
    /// </summary>
    void daily_bonus_user(int unit_bonus, string day_str)
    {
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.gameObject.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.is_social = true;
        bonus_success.message = string_localized.today_s_gift() + "\n" + day_str;
        bonus_success.amount = unit_bonus;
        bonus_success.is_ok_btn = true;

        // content, type_bonus and call_to_action supply the text used if the player shares this
        // reward.
        bonus_success.content = day_str + ",";
        bonus_success.type_bonus = string_localized.today_s_gift();
        bonus_success.call_to_action = string_localized.click_to_get();

        set_money_unit(bonus_success.amount);

        daily_reward.save_reward();
        //FX here
        sound_effect_level_complete();
        Destroy(gift_popup_clone);

        shake_gift_btn();
    }

    /// <summary>
    /// The life popup is created first and the diamond popup second. The diamond popup is therefore
    /// the later sibling and draws on top.
    /// </summary>
    public void bonus_new_user()
    {
        bonus_life_for_new_user();
        bonus_units_for_new_user();
        sound_effect_level_complete();
    }

    /// <summary>
    /// Grants a fixed 2 diamonds with a bonus popup and the reward sound.
    /// </summary>
    public void bonus_visit_youtube()
    {
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.gameObject.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.message = "Reward visit Youtube channel.";
        bonus_success.amount = 2;
        set_money_unit(bonus_success.amount);
        //FX here
        sound_effect_level_complete();
    }

    /*
     * PLAY POPUP & GAME WORK
     */

    public bool is_play()
    {
        // True while play_popup_clone holds an object. After Destroy completes, Unity's overloaded
        // null comparison makes the reference read as null.
        if  (play_popup_clone!= null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Switches a round between its playing and paused looks by fading controls. Pausing shows the
    /// money and life frames, back, settings, remove-ads, next and replay, plus the pause panel
    /// with its ads. Resuming hides those and shows the pause button. With is_finish_play, the
    /// pause button, resume button, pause panel and ads panel stay hidden, leaving next and replay.
    /// </summary>
    void pause_resume_gui(bool is_pause, bool is_finish_play = false)
    {

        if (play_popup_clone == null)
        {
            return;
        }

        //hide top money and life
        GameObject top_money = helper.get_child(GUI, "user_money_frame");
        // effect_fade.init runs on each object before its effect_fade component is read.
        effect_fade.init(top_money);
        effect_fade p_top_money = top_money.GetComponent<effect_fade>();
        if (is_pause)
        {
            p_top_money.show_fade_in();
        }
        else
        {
            p_top_money.hide_fade_out();
        }

        GameObject top_life = helper.get_child(GUI, "user_life_frame");
        effect_fade.init(top_life);
        p_top_money = top_life.GetComponent<effect_fade>();
        if (is_pause)
        {
            p_top_money.show_fade_in();
        }
        else
        {
            p_top_money.hide_fade_out();
        }

        for (int i = 0; i < play_popup_clone.transform.childCount; i++)
        {
            effect_fade.init(play_popup_clone.transform.GetChild(i).transform.gameObject);
            effect_fade p = play_popup_clone.transform.GetChild(i).transform.gameObject.GetComponent<effect_fade>();

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("back_btn"))
            {
                if (is_pause)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("settings_btn"))
            {
                if (is_pause)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("remove_ads_btn"))
            {
                // With ads removed, the remove-ads button is deactivated instead of faded.
                if (!remove_ads.is_remove_ads)
                {
                    if (is_pause)
                    {
                        p.show_fade_in();
                    }
                    else
                    {
                        p.hide_fade_out();
                    }
                }else
                {
                    play_popup_clone.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("next_btn"))
            {
                if (is_pause)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("replay_btn"))
            {
                if (is_pause)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("pause_btn"))
            {
                if (!is_pause && !is_finish_play)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("resume_btn"))
            {
                if (is_pause && !is_finish_play)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }

            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("pause_panel"))
            {
                if (is_pause && !is_finish_play)
                {
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }


            if (play_popup_clone.transform.GetChild(i).transform.name.Contains("ads_panel"))
            {
                if (is_pause && !is_finish_play)
                {
                    // The ads panel's content is refreshed each time the panel is shown.
                    play_popup_clone.transform.GetChild(i).GetComponent<ads_games>().refresh();
                    p.show_fade_in();
                }
                else
                {
                    p.hide_fade_out();
                }
            }
        }
    }

    /// <summary>
    /// Hides the banners and shows the paused controls. Only pauses clicked by the user are logged.
    /// </summary>
    void pause(bool is_click_by_user = true)
    {
        hide_ads_banner();
        pause_resume_gui(true);
        if (is_click_by_user) { 
            analytics.UI("pause", "", "");
        }
    }

    /// <summary>
    /// End-of-round pause: hides the banners in the same way but uses the finished layout.
    /// </summary>
    void pause_finish_play()
    {
        hide_ads_banner();
        pause_resume_gui(true, true);
    }

    /// <summary>
    /// Shows the banner, covers the screen with an anti-click panel tied to the resume button, then
    /// hides the paused controls.
    /// </summary>
    void resume(bool is_click_by_user = true, string analytics_refer = "")
    {
        show_ads_banner(is_from_close_popup: false);
        Button resume_btn = helper.get_child(play_popup_clone, "resume_btn").GetComponent<Button>();
        show_fade_anti_click(resume_btn);
        pause_resume_gui(false);
        if (is_click_by_user) { 
            analytics.UI("resume", analytics_refer, "");
        }
    }

    /// <summary>
    /// Enters or leaves a round. It toggles the home controls, creates or destroys the play popup
    /// and wires its buttons, and clears everything under play_zone. Entering then lifts the money
    /// and life frames and adds a back button; leaving rebuilds the map cards.
    /// </summary>
    void play_GUI_work(bool is_show_play)
    {
        for (int i = 0; i < GUI.transform.childCount; i++)
        {
            if (GUI.transform.GetChild(i).transform.name == "map_scrollview")
            {
                GUI.transform.GetChild(i).transform.gameObject.SetActive(!is_show_play);
            }
            if (GUI.transform.GetChild(i).transform.name == "more_game_btn")
            {
                GUI.transform.GetChild(i).transform.gameObject.SetActive(!is_show_play);
            }
            if (GUI.transform.GetChild(i).transform.name == "play_btn")
            {
                GUI.transform.GetChild(i).transform.gameObject.SetActive(!is_show_play);
            }
            if (GUI.transform.GetChild(i).transform.name == "navigation_container")
            {
                GUI.transform.GetChild(i).transform.gameObject.SetActive(!is_show_play);
            }
        }

        if (is_show_play)
        {
            // A round already on screen is destroyed before a fresh popup replaces it, which is
            // what play_next and replay rely on.
            if (is_play())
            {
                Destroy(play_popup_clone);
            }
            play_popup_clone = Instantiate(play_popup, GUI.transform);
            play_popup_clone.gameObject.SetActive(true);
            play_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            play_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            Destroy(play_popup_clone);
        }



        //settup buttons
        if (is_show_play)
        {
            for (int i = 0; i < play_popup_clone.transform.childCount; i++)
            {
                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("next_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(play_next);
                    helper.get_child(play_popup_clone.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.next().ToUpper();
                }
                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("replay_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(replay);
                    helper.get_child(play_popup_clone.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.again().ToUpper();
                }

                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("help_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(help);
                    helper.get_child(play_popup_clone.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.help().ToUpper();
                }

                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("settings_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(show_popup_settings);
                }


                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("remove_ads_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(remove_ads.work);
                    helper.get_child(play_popup_clone.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.remove_ads();
                    helper.get_child(play_popup_clone.transform.GetChild(i).gameObject, "price_txt").GetComponent<Text>().text = "x" + remove_ads.price_unit;
                    play_popup_clone.transform.GetChild(i).gameObject.SetActive(!remove_ads.is_remove_ads);
                }

                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("pause_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(delegate () {
                        pause();
                    });
                }

                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("resume_btn"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(delegate () {
                        resume(true,"refer_resume_btn");
                    });
                }

                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("pause_panel"))
                {
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(delegate () {
                        resume(true, "refer_pause_panel");
                    });
                    // The pause and ads panels start hidden, and pause_resume_gui fades them in
                    // later.
                    play_popup_clone.transform.GetChild(i).gameObject.SetActive(false);
                }


                if (play_popup_clone.transform.GetChild(i).transform.name.Equals("ads_panel"))
                {
                    // The empty listener makes the panel a Button that takes clicks and does
                    // nothing with them.
                    play_popup_clone.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(delegate () {
                        //stall ads clicl
                    });
                    play_popup_clone.transform.GetChild(i).gameObject.SetActive(false);
                }


            }
        }

        play_zone.SetActive(is_show_play);
        // Destroy is deferred to the end of the frame, so destroying children while iterating them
        // does not skip any.
        foreach (Transform child in play_zone.transform)
        {
            Destroy(child.gameObject); //original game object
        }

        if (is_show_play)
        {
            top_user_money();
            top_user_life();
            show_back_btn(play_popup_clone, play_popup, false, true);
        }


        if (!is_show_play)
        {
            init_characters();
        }
    }

    /// <summary>
    /// Starts a round for the selected character. A playable character costs one life, and with no
    /// life left the life exchange popup opens. A character that is not playable opens the buy
    /// popup instead.
    /// </summary>
    public void play(string analytic_refer)
    {
        analytics.UI("play", analytic_refer, "");

        character item = get_character_selected();
        if (item.is_play())
        {
            Debug.Log("play item " + item.name);
            int life_point = 1;
            if (is_enought_life(life_point))
            {
                set_life(-life_point);
                effect_life_change();
                play_work();

                analytics.PLAY("character", "" + item.index, ""); //index of character
            }
            else
            {
                show_life_exchange_popup_no_sound("refer_out_of_life");
            }
        }
        else
        {
            Debug.Log("buy item " + item.name);
            show_buy_popup();
        }
    }

    /// <summary>
    /// Builds the round UI, spawns the pieces, then launches begin_play, which waits before
    /// releasing them.
    /// </summary>
    void play_work()
    {
        play_GUI_work(true);
        if (init_play())
        {
            StartCoroutine(begin_play());
        }
    }

    /// <summary>
    /// Advances the saved selection, wrapping to the first character after the last. It then starts
    /// that character like a normal play, spending a life.
    /// </summary>
    void play_next()
    {
        int item_index_selected = PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX);
        int new_item_index_selected = item_index_selected + 1;
        if (new_item_index_selected >= characters.Count)
        {
            new_item_index_selected = 0;
        }
        PlayerPrefs.SetInt(constants.MAP_ITEM_SELECT_INDEX, new_item_index_selected);

        play("refer_next");
    }

    void replay()
    {
        play("refer_replay");
    }

    //return true if successful fully
    bool init_play()
    {
        // Spawns the round's objects into play_zone and fills list_data. The character's flags
        // choose the layout: four square parts, three stacked vertically or three side by side.
        // Each part gets an inactive front piece and a tinted shadow at the same x,y on a
        // different z layer, both named puzzle_N. The number and letters follow and are created
        // active.
        list_data = new List<GameObject>();
        is_playing = false;
        set_game_over_buttons(false);
        // Reads the saved selection directly, without the range fallback of
        // get_character_selected.
        int selected_item_index = PlayerPrefs.GetInt(constants.MAP_ITEM_SELECT_INDEX);
        character selected_item = characters[selected_item_index];

        //base
        float y_base_zero = -0.6f;
        float part_padding = constants.PUZZLE_DISTANCE;
        // The base is scaled a third of the piece spacing larger than the parts; with a spacing of
        // 0.3 it becomes 0.75 against 0.65 for the parts.
        float part_padding_shadow = part_padding / 3;

        float puzzle_scale_size = 0.65f;

        Vector3 shadow_position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_RUNNING);
        Vector3 shadow_position_back = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_SHADOW);

        // parts must hold at least four sprites for the square layout and at least three for the
        // other two.
        List<Sprite> list_current_parts = selected_item.parts;

        GameObject puzzle_clone;

        //4 part square
        if (selected_item.is_4_part_square())
        {
            //add base uper but set state is hide
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(true);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = selected_item.main;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size + part_padding_shadow, puzzle_scale_size + part_padding_shadow, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_FULL);
            list_data.Add(puzzle_clone);

            //register piece 1 front
            int current_part_index = 0;
            Sprite puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            // Each of the four parts uses a different corner helper at the shared centre point,
            // followed by two shifts of part_padding. Its shadow repeats the same calls from the
            // shadow-layer point.
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_left(helper.position_from_corner_bottom_right(puzzle_clone, shadow_position), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_clone.name = "puzzle_1";
            puzzle_obj puzzle_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1.is_puzzle = true;
            puzzle_state_1.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 1 back
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_left(helper.position_from_corner_bottom_right(puzzle_clone, shadow_position_back), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_1_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1_shadow.is_puzzle = true;
            puzzle_state_1_shadow.is_shadow = true;
            puzzle_state_1_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 2 front
            current_part_index = 1;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_right(helper.position_from_corner_bottom_left(puzzle_clone, shadow_position), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_2 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2.is_puzzle = true;
            puzzle_state_2.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 2 back
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_right(helper.position_from_corner_bottom_left(puzzle_clone, shadow_position_back), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_2_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2_shadow.is_puzzle = true;
            puzzle_state_2_shadow.is_shadow = true;
            puzzle_state_2_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 3 front
            current_part_index = 2;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_left(helper.position_from_corner_top_right(puzzle_clone, shadow_position), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_3 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3.is_puzzle = true;
            puzzle_state_3.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 3 back
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_left(helper.position_from_corner_top_right(puzzle_clone, shadow_position_back), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_3_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3_shadow.is_puzzle = true;
            puzzle_state_3_shadow.is_shadow = true;
            puzzle_state_3_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 4 front
            current_part_index = 3;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_right(helper.position_from_corner_top_left(puzzle_clone, shadow_position), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_4 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_4.is_puzzle = true;
            puzzle_state_4.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 4 back
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.SetActive(false);
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_right(helper.position_from_corner_top_left(puzzle_clone, shadow_position_back), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_4_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_4_shadow.is_puzzle = true;
            puzzle_state_4_shadow.is_shadow = true;
            puzzle_state_4_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
        }
        //3 part vertical
        else if (selected_item.is_3_part_vertical)
        {
            //add base uper but set state is hide
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(true);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = selected_item.main;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size + part_padding_shadow, puzzle_scale_size + part_padding_shadow, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_FULL);
            list_data.Add(puzzle_clone);

            // go_puzzles collects the front pieces. Part 2 is placed first at the centre, and
            // parts 1 and 3 are placed relative to its corners.
            List<GameObject> go_puzzles = new List<GameObject>();
            //register piece 2 front
            int current_part_index = 1;
            Sprite puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_2 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2.is_puzzle = true;
            puzzle_state_2.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);
            //register piece 2 back
            current_part_index = 1;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_2_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2_shadow.is_puzzle = true;
            puzzle_state_2_shadow.is_shadow = true;
            puzzle_state_2_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 1 front
            current_part_index = 0;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            // Part 1 is anchored to part 2's top-left corner and shifted up twice by part_padding.
            // Part 3 mirrors this downward from part 2's bottom-left corner.
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_top(helper.position_from_corner_bottom_left(puzzle_clone, helper.get_corner_top_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1.is_puzzle = true;
            puzzle_state_1.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);
            //register piece 1 back
            current_part_index = 0;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_top(helper.shift_position_top(helper.position_from_corner_bottom_left(puzzle_clone, helper.get_corner_top_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_1_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1_shadow.is_puzzle = true;
            puzzle_state_1_shadow.is_shadow = true;
            puzzle_state_1_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 3 front
            current_part_index = 2;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_bottom(helper.position_from_corner_top_left(puzzle_clone, helper.get_corner_bottom_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_3 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3.is_puzzle = true;
            puzzle_state_3.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);
            //register piece 3 back
            current_part_index = 2;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_bottom(helper.shift_position_bottom(helper.position_from_corner_top_left(puzzle_clone, helper.get_corner_bottom_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_3_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3_shadow.is_puzzle = true;
            puzzle_state_3_shadow.is_shadow = true;
            puzzle_state_3_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            // The base's x moves to the largest x among the three front pieces; its y stays on the
            // base line.
            float max_x = go_puzzles[0].transform.position.x;
            foreach (GameObject child in go_puzzles)
            {
                max_x = Mathf.Max(max_x, child.transform.position.x);
            }
            list_data[0].transform.position = helper.set_vector3_x(list_data[0].transform.position, max_x);

        }
        else if (selected_item.is_3_part_horizontal)
        {
            //add base uper but set state is hide
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(true);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = selected_item.main;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size + part_padding_shadow, puzzle_scale_size + part_padding_shadow, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_FULL);
            list_data.Add(puzzle_clone);

            // Horizontal layout: part 2 at the centre, part 1 to its left and part 3 to its right,
            // each shifted twice by part_padding.
            List<GameObject> go_puzzles = new List<GameObject>();
            //register piece 2 front
            int current_part_index = 1;
            Sprite puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_2 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2.is_puzzle = true;
            puzzle_state_2.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);
            //register piece 2 back
            current_part_index = 1;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = new Vector3(0, y_base_zero, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_2_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_2_shadow.is_puzzle = true;
            puzzle_state_2_shadow.is_shadow = true;
            puzzle_state_2_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 1 front
            current_part_index = 0;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_left(helper.shift_position_left(helper.position_from_corner_bottom_right(puzzle_clone, helper.get_corner_bottom_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1.is_puzzle = true;
            puzzle_state_1.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);
            //register piece 1 back
            current_part_index = 0;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_left(helper.shift_position_left(helper.position_from_corner_bottom_right(puzzle_clone, helper.get_corner_bottom_left(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_1_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_1_shadow.is_puzzle = true;
            puzzle_state_1_shadow.is_shadow = true;
            puzzle_state_1_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            //register piece 3 front
            current_part_index = 2;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_right(helper.shift_position_right(helper.position_from_corner_bottom_left(puzzle_clone, helper.get_corner_bottom_right(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_RUNNING);
            puzzle_obj puzzle_state_3 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3.is_puzzle = true;
            puzzle_state_3.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);
            go_puzzles.Add(puzzle_clone);

            //register piece 3 back
            current_part_index = 2;
            puzzle_sprite = list_current_parts[current_part_index];
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(false);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = puzzle_sprite;
            puzzle_clone.transform.localScale = new Vector3(puzzle_scale_size, puzzle_scale_size, 1);
            puzzle_clone.transform.position = helper.shift_position_right(helper.shift_position_right(helper.position_from_corner_bottom_left(puzzle_clone, helper.get_corner_bottom_right(go_puzzles[0])), part_padding), part_padding);
            puzzle_clone.transform.position = helper.set_vector3_z(puzzle_clone.transform.position, constants.LAYER_PLAYER_SHADOW);
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_obj puzzle_state_3_shadow = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_state_3_shadow.is_puzzle = true;
            puzzle_state_3_shadow.is_shadow = true;
            puzzle_state_3_shadow.game_controler_object = this.gameObject;
            puzzle_clone.name = "puzzle_" + (current_part_index + 1);
            list_data.Add(puzzle_clone);

            // The base's y moves to the highest of the three front pieces.
            float max_y = go_puzzles[0].transform.position.y;
            foreach (GameObject child in go_puzzles)
            {
                max_y = Mathf.Max(max_y, child.transform.position.y);
            }
            list_data[0].transform.position = helper.set_vector3_y(list_data[0].transform.position, max_y);
        }

        //range(0,9)
        List<Sprite> list_numbers_selected = get_numbers_selected();
        float number_scale_size = 1f;
        float top_n_y_1 = 1.6f;
        float left_n_x = 6.8f;

        //PLAY PUZZLE
        int rn = helper.random(0, 9);

        // rn picks both the digit and its side: even values sit at x 6.8 and odd values at −6.8.
        // Example: rn 4 shows the digit 4 on the right at height 1.6.
        float left_n_x_1 = rn % 2 == 0 ? left_n_x : -left_n_x;
        puzzle_clone = Instantiate(puzzle, play_zone.transform);
        puzzle_clone.SetActive(true);
        puzzle_clone.GetComponent<SpriteRenderer>().sprite = list_numbers_selected[rn];
        puzzle_clone.transform.localScale = new Vector3(number_scale_size, number_scale_size, 1);
        puzzle_clone.transform.localPosition = new Vector3(left_n_x_1, top_n_y_1, constants.LAYER_PLAYER_RUNNING);
        puzzle_obj puzzle_n_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
        puzzle_n_state_1.is_number = true;
        // Only the front copy gets the sound; the shadow copy has none.
        puzzle_n_state_1.sound = get_number_sound(rn);
        puzzle_n_state_1.game_controler_object = this.gameObject;
        puzzle_clone.name = "number_1";
        list_data.Add(puzzle_clone);
        //
        puzzle_clone = Instantiate(puzzle, play_zone.transform);
        puzzle_clone.SetActive(true);
        puzzle_clone.GetComponent<SpriteRenderer>().sprite = list_numbers_selected[rn];
        puzzle_clone.transform.localScale = new Vector3(number_scale_size, number_scale_size, 1);
        puzzle_clone.transform.localPosition = new Vector3(left_n_x_1, top_n_y_1, constants.LAYER_PLAYER_SHADOW);
        puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
        puzzle_n_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
        puzzle_n_state_1.is_number = true;
        puzzle_n_state_1.is_shadow = true;
        puzzle_n_state_1.game_controler_object = this.gameObject;
        puzzle_clone.name = "number_1";
        list_data.Add(puzzle_clone);

        List<Sprite> list_alphabets_selected = get_alphabets_selected();

        // Up to four letters of the uppercased name become letter pieces. They are placed
        // upper-left, upper-right, lower-left and lower-right in that order, at horizontal
        // distances of helper.random(45, 50) / 10. Each of those characters must be A–Z after
        // uppercasing, since it indexes both the sprites and the clips. Example: "CAT" places C, A
        // and T in the first three slots using sprites 2, 0 and 19.
        string character_name = selected_item.name;
        character_name = character_name.ToUpper();

        // Letter pieces are drawn at 0.7 scale.
        float max_alphabet_1 = 0.7f;
        int amount_alphabet_states = 4;
        float left_a_x_1 = -(helper.random(45, 50) / 10f);
        float left_a_x_2 = -(helper.random(45, 50) / 10f);

        float left_a_x_3 = (helper.random(45, 50) / 10f);
        float left_a_x_4 = (helper.random(45, 50) / 10f);

        float top_a_y_1 = 1f;
        float top_a_y_2 = -2f;
        int current_item = 0;
        foreach (char c in character_name)
        {
            // Names longer than four characters contribute only their first four letters.
            if (current_item >= amount_alphabet_states)
            {
                break;
            }
            int a_index = c - 'A';

            //calculate postion
            Vector3 position_1 = Vector3.zero;
            Vector3 position_2 = Vector3.zero;
            switch (current_item)
            {
                case 0:
                    position_1 = new Vector3(left_a_x_1, top_a_y_1, constants.LAYER_PLAYER_RUNNING);
                    position_2 = new Vector3(left_a_x_1, top_a_y_1, constants.LAYER_PLAYER_SHADOW);
                    break;
                case 1:
                    position_1 = new Vector3(left_a_x_3, top_a_y_1, constants.LAYER_PLAYER_RUNNING);
                    position_2 = new Vector3(left_a_x_3, top_a_y_1, constants.LAYER_PLAYER_SHADOW);
                    break;
                case 2:
                    position_1 = new Vector3(left_a_x_2, top_a_y_2, constants.LAYER_PLAYER_RUNNING);
                    position_2 = new Vector3(left_a_x_2, top_a_y_2, constants.LAYER_PLAYER_SHADOW);
                    break;
                case 3:
                    position_1 = new Vector3(left_a_x_4, top_a_y_2, constants.LAYER_PLAYER_RUNNING);
                    position_2 = new Vector3(left_a_x_4, top_a_y_2, constants.LAYER_PLAYER_SHADOW);
                    break;
                default:
                    break;
            }

            //real postion
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(true);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = list_alphabets_selected[a_index];
            puzzle_clone.transform.localScale = new Vector3(max_alphabet_1, max_alphabet_1, 1);
            puzzle_clone.transform.localPosition = position_1;
            puzzle_obj puzzle_a_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_a_state_1.is_alphabet = true;
            puzzle_a_state_1.sound = get_alphabet_sound(c);
            puzzle_a_state_1.game_controler_object = this.gameObject;
            puzzle_clone.name = "alphabet_" + c;
            list_data.Add(puzzle_clone);

            //
            puzzle_clone = Instantiate(puzzle, play_zone.transform);
            puzzle_clone.SetActive(true);
            puzzle_clone.GetComponent<SpriteRenderer>().sprite = list_alphabets_selected[a_index];
            puzzle_clone.transform.localScale = new Vector3(max_alphabet_1, max_alphabet_1, 1);
            puzzle_clone.transform.localPosition = position_2;
            puzzle_clone.GetComponent<SpriteRenderer>().color = constants.color_puzzle_shadow();
            puzzle_a_state_1 = puzzle_clone.GetComponent<puzzle_obj>();
            puzzle_a_state_1.is_alphabet = true;
            puzzle_a_state_1.is_shadow = true;
            puzzle_a_state_1.game_controler_object = this.gameObject;
            puzzle_clone.name = "alphabet_" + c;
            list_data.Add(puzzle_clone);

            current_item++;
        }

        // The check-mark list starts empty for each round.
        list_mark_success = new List<GameObject>();

        // Returns true whenever the method runs to the end, which play_work needs before it starts
        // begin_play.
        return true;
    }

    /// <summary>
    /// Releases the round after one second, with a click-blocking panel over the screen during the
    /// wait. It then hides the paused controls without analytics, switches the music and plays the
    /// break sound. The base's renderer is turned off and every other piece is activated with a
    /// trigger collider. Front pieces also get a Rigidbody2D pushed by forces from game_model, and
    /// is_playing becomes true only at the end.
    /// </summary>
    IEnumerator begin_play()
    {
        Debug.Log("hello");

        show_fade_anti_click(helper.get_child(play_popup_clone, "resume_btn").GetComponent<Button>());
        yield return new WaitForSeconds(1.0f);

        Debug.Log("running after " + 1.0 + "s");
        //resume without analytics
        resume(false);
        background_sound.Instance.change_playing();
        sound_break();
        // The base keeps existing in the scene; only its SpriteRenderer is disabled.
        list_data[0].GetComponent<SpriteRenderer>().enabled = false;
        for (int i = 1; i < list_data.Count; i++)
        {
            list_data[i].SetActive(true);
        }


        //make force with dynamic array
        List<int> list_force_puzzles = game_model.list_force_puzzles_index();
        // The index list from game_model is consumed in the order the front puzzle parts appear in
        // list_data, so it needs an entry for each front part.
        int index_force_puzzle = 0;
        for (int i = 1; i < list_data.Count; i++)
        {
            puzzle_obj puzzle_data = list_data[i].GetComponent<puzzle_obj>();
            GameObject go = list_data[i];
            go.AddComponent<BoxCollider2D>();
            // BoxCollider2D size is in local space, so the unscaled sprite bounds fit the scaled
            // sprite on screen.
            go.GetComponent<BoxCollider2D>().size = go.GetComponent<SpriteRenderer>().sprite.bounds.size; //update size collider
            if (!puzzle_data.is_shadow)
            {
                go = list_data[i];
                go.AddComponent<Rigidbody2D>();
                // Puzzle parts float without gravity, while letters and numbers get a slight
                // negative gravity and drift upward.
                go.GetComponent<Rigidbody2D>().gravityScale = 0;
                if (puzzle_data.is_alphabet || puzzle_data.is_number)
                {
                    go.GetComponent<Rigidbody2D>().gravityScale = -0.01f;
                }

                List<Vector2> list_force;

                if (puzzle_data.is_puzzle)
                {
                    list_force = game_model.random_force(list_force_puzzles[index_force_puzzle]);
                    index_force_puzzle++;
                }
                else if (puzzle_data.is_alphabet)
                {
                    list_force = game_model.random_force_no_bottom();
                }
                else if (puzzle_data.is_number)
                {
                    // Numbers are pushed using preset 6 on the right half and preset 8 on the
                    // left; any other kind of piece gets preset −1.
                    if (go.transform.position.x > 0)
                    {
                        list_force = game_model.random_force(6);
                    }
                    else
                    {
                        list_force = game_model.random_force(8);
                    }
                }
                else {
                    list_force = game_model.random_force(-1);
                }

                // At most two forces from the returned list are applied, the second only when the
                // list has one.
                go.GetComponent<Rigidbody2D>().AddForce(list_force[0]);
                if (list_force.Count >= 2)
                {
                    go.GetComponent<Rigidbody2D>().AddForce(list_force[1]);
                }
                // Every collider added here is a trigger, so pieces overlap instead of colliding.
                go.GetComponent<BoxCollider2D>().isTrigger = true;
            }
            else
            {
                go.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
        is_playing = true;
    }

    /// <summary>
    /// Spawns the completed-character effect just below the centre of play_zone.
    /// </summary>
    public void effect_complete_character()
    {
        GameObject go_instance = Instantiate(effect_game_over_complete_character, play_zone.transform);
        go_instance.SetActive(true);
        go_instance.transform.position = new Vector3(0, -1, 0);
    }

    /// <summary>
    /// Ends a round with effects. Sixty sprites rain down, two letters and one digit per iteration,
    /// taken from the default sets rather than the selected ones. One coin rises per diamond of the
    /// win bonus, and the check marks are removed. The flag makes Update wait for the rain to
    /// finish before showing the reward popup.
    /// </summary>
    public void game_over()
    {
        //fall down/raised items
        int i = 0;
        for (i = 0; i < amount_game_over_instance; i++)
        {
            int item_index = helper.random(1, 26) - 1;
            Sprite item_alphabet_sprite_data = alphabets_1[item_index];
            set_game_over_item(item_alphabet_sprite_data);

            item_index = helper.random(1, 26) - 1;

            item_alphabet_sprite_data = alphabets_1[item_index];
            set_game_over_item(item_alphabet_sprite_data);

            item_index = helper.random(1, 10) - 1;
            item_alphabet_sprite_data = numbers_1[item_index];
            set_game_over_item(item_alphabet_sprite_data);
        }

        // Win bonus in diamonds is WIN_BONUS() × RATE_USD_UNIT rounded. Here it is only displayed;
        // it is credited later.
        last_win_bonus = Mathf.RoundToInt(constants.WIN_BONUS() * constants.RATE_USD_UNIT);
        effect_money_earn(last_win_bonus);
        //only fall effect
        is_need_check_complete_effect_game_over = true;

        foreach (GameObject child in list_mark_success)
        {
            Destroy(child);
        }

        analytics.PLAY("character", "" + get_character_selected().index, "success");
    }

    /// <summary>
    /// Spawns one falling sprite on the top edge of play_zone at a random whole-number x across its
    /// width. It gets a scale of helper.random(3, 10) / 10, a delay of helper.random(0, 10) / 10
    /// seconds and gravity 2.
    /// </summary>
    void set_game_over_item(Sprite sprite_data)
    {
        Bounds bounds = ((SpriteRenderer)play_zone.GetComponent("SpriteRenderer")).bounds;
        GameObject go_instance = Instantiate(effect_game_over_item, play_zone.transform);
        go_instance.gameObject.SetActive(true);
        go_instance.name = name_effect_game_over_failling; //need for checking complete falling than show popup complete playing
        go_instance.GetComponent<SpriteRenderer>().sprite = sprite_data;
        float unit_scale = helper.random(3, 10) / 10f;
        go_instance.transform.localScale = new Vector3(unit_scale, unit_scale, 1);
        // The width is truncated to an int before halving: a width of 17.8 gives 17 / 2 = 8, so x
        // comes from helper.random(−8, 8).
        int x = helper.random(-((int)bounds.size.x) / 2, ((int)bounds.size.x) / 2);
        float y = bounds.size.y / 2;
        go_instance.transform.localPosition = new Vector3(x, y, 1);
        game_over_item_obj item = go_instance.GetComponent("game_over_item_obj") as game_over_item_obj;
        item.time_waiting = helper.random(0, 10) / 10f;
        item.gravity = 2f;
    }

    /// <summary>
    /// Once flagged, checks each frame for children carrying the falling tag. When none is left,
    /// the flag clears and the reward popup opens once per game_over. Coins from effect_money_earn
    /// keep their own names, so the wait does not include them.
    /// </summary>
    void check_complete_effect_game_over_beat()
    {
        if (!is_need_check_complete_effect_game_over)
        {
            return;
        }

        for (int i = 0; i < play_zone.transform.childCount; i++)
        {
            if (play_zone.transform.GetChild(i).transform.name.Equals(name_effect_game_over_failling))
            {
                return;
            }
        }

        //complete effect
        is_need_check_complete_effect_game_over = false;
        popup_bonus_complete_puzzle();
    }

    /// <summary>
    /// Shows the finished layout and may show an interstitial. It then plays a random cheer and
    /// credits last_win_bonus in a shareable popup marked as the play bonus.
    /// </summary>
    void popup_bonus_complete_puzzle()
    {
        pause_finish_play();
        show_ads_interstitial();

        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.gameObject.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.is_social = true;

        cheer_obj cheer = get_random_cheer();
        play_sound(cheer.sound);
        bonus_success.message = string_localized.win_bonus() + "\n" + cheer.message + "!";
        bonus_success.amount = last_win_bonus;
        bonus_success.content = cheer.message + "!";
        bonus_success.type_bonus = string_localized.win_bonus();
        bonus_success.call_to_action = string_localized.tap_to_play();
        bonus_success.is_play_bonus = true;
        set_money_unit(bonus_success.amount);
    }

    /// <summary>
    /// Shows or hides next and replay, and does nothing outside a round. init_play hides them and
    /// pause_finish_play fades them back in.
    /// </summary>
    void set_game_over_buttons(bool status)
    {
        if (play_popup_clone != null) 
        {
            helper.get_child(play_popup_clone, "next_btn").SetActive(status);
            helper.get_child(play_popup_clone, "replay_btn").SetActive(status);
        }
    }

    /// <summary>
    /// Fades every other unfinished, non-shadow piece in or out. Pieces are compared by name, so
    /// anything sharing the selected piece's name is skipped too, such as a repeated letter like
    /// both A's in "ANNA".
    /// </summary>
    public void free_space_puzzle_except(GameObject selected_puzzle, bool status)
    {
        for (int i = 1; i < list_data.Count; i++)
        {
            GameObject go = list_data[i];
            puzzle_obj puzzle_data = go.GetComponent<puzzle_obj>();
            if (!selected_puzzle.name.Equals(go.name) && !puzzle_data.is_shadow && !puzzle_data.is_completed)
            {
                if (status)
                {
                    puzzle_data.show_fade_in();
                }
                else
                {
                    puzzle_data.hide_fade_out();
                }
            }
        }
    }

    /// <summary>
    /// Drops a check mark 0.3 to the right of and 0.8 above the piece, on the mark layer. game_over
    /// destroys it with the others.
    /// </summary>
    public void mark_puzzle_part_success(GameObject go_puzzle)
    {
        GameObject go_clone = Instantiate(check_success, play_zone.transform);
        go_clone.SetActive(true);
        go_clone.name = "clone_check_success";
        go_clone.transform.localScale = new Vector3(0.2f, 0.2f, 0f);
        go_clone.transform.position = go_puzzle.transform.position;
        go_clone.transform.position = helper.set_vector3_x(go_clone.transform.position, go_clone.transform.position.x + 0.3f);
        go_clone.transform.position = helper.set_vector3_y(go_clone.transform.position, go_clone.transform.position.y + 0.8f);
        go_clone.transform.position = helper.set_vector3_z(go_clone.transform.position, constants.LAYER_PLAYER_MARK);

        list_mark_success.Add(go_clone);
    }

    /// <summary>
    /// Opens a loading popup with the message. Only the latest clone is tracked for
    /// hide_loading_popup.
    /// </summary>
    public void show_loading_popup(String message)
    {
        if (loading_popup == null)
        {
            return;
        }
        loading_popup_clone = Instantiate(loading_popup, GUI.transform);
        loading_popup_clone.gameObject.SetActive(true);
        loading_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        loading_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        loading_obj lo = loading_popup_clone.GetComponent<loading_obj>();

        lo.message = "" + message;
    }

    public void hide_loading_popup()
    {
        if (loading_popup_clone == null)
        {
            return;
        }
        Destroy(loading_popup_clone);
    }

    /// <summary>
    /// Covers the screen with a click-catching panel whose clicks only print a log line, and gives
    /// fade_anti_click_obj the button to watch. Only the latest panel is tracked by
    /// hide_fade_anti_click.
    /// </summary>
    public void show_fade_anti_click(Button tracking_btn)
    {

        if (fade_anti_click_panel == null)
        {
            return;
        }
        fade_anti_click_panel_clone = Instantiate(fade_anti_click_panel, GUI.transform);
        fade_anti_click_panel_clone.gameObject.SetActive(true);
        fade_anti_click_panel_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        fade_anti_click_panel_clone.transform.localPosition = new Vector3(0, 0, 0);
        fade_anti_click_panel_clone.GetComponent<Button>().onClick.AddListener(track_fade_anti_click);

        fade_anti_click_obj fao = fade_anti_click_panel_clone.GetComponent<fade_anti_click_obj>();
        fao.tracking_btn = tracking_btn;
    }

    public void hide_fade_anti_click()
    {
        if (fade_anti_click_panel_clone == null)
        {
            return;
        }
        Destroy(fade_anti_click_panel_clone);
    }

    void track_fade_anti_click()
    {
        print("fade anti click working");
    }

    /// <summary>
    /// Pauses without analytics and opens an error popup asking for diamonds, with a shop button.
    /// help opens it after the shop, so it is the later sibling and draws above the shop.
    /// </summary>
    void show_help_popup()
    {
        pause(false);
        GameObject help_popup_clone = Instantiate(help_popup, GUI.transform);
        help_popup_clone.gameObject.SetActive(true);
        help_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        help_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        popup_obj po = help_popup_clone.GetComponent<popup_obj>();
        po.is_error = true;
        po.is_show_shop_btn = true;
        po.message = string_localized.need() + " " + string_localized.diamonds() + "!";
        po.analytics_refer = "refer_help";
    }

    /// <summary>
    /// True when any piece still has is_help set, which help treats as a hint already running.
    /// </summary>
    bool is_help_run()
    {
        for (int i = 1; i < list_data.Count; i++)
        {
            puzzle_obj puzzle_data = list_data[i].GetComponent<puzzle_obj>();
            if (puzzle_data.is_help)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gives a hint for the first unfinished front piece in list_data. Each piece is charged
    /// HELP_PRICE × RATE_USD_UNIT once, and later hints on it are free. Without enough diamonds,
    /// the shop and the need-diamonds popup open and nothing else happens. Example: a price of 0.05
    /// at a rate of 100 costs 5 diamonds, shown by one falling coin.
    /// </summary>
    public void help()
    {
        if (!is_playing)
        {
            print("in init...");
            analytics.UI("help", "init", "");
            return;
        }

        if (is_help_run())
        {
            print("current help run...");
            analytics.UI("help", "running", "");
            return;
        }

        sound_click();

        for (int i = 1; i < list_data.Count; i++)
        {
            puzzle_obj puzzle_data = list_data[i].GetComponent<puzzle_obj>();
            if (!puzzle_data.is_completed && !puzzle_data.is_shadow)
            {
                if (!puzzle_data.is_help_paid)
                {
                    int price_unit = Mathf.RoundToInt(constants.HELP_PRICE * constants.RATE_USD_UNIT);

                    if (!is_enought_money(price_unit))
                    {
                        shop("refer_help", false);
                        show_help_popup();
                        return;
                    }

                    puzzle_data.is_help_paid = true;
                    set_money_unit(-price_unit);
                    effect_money_pay();

                    analytics.UI("help", "", "");
                }
                else
                {
                    analytics.UI("help", "paid", "");
                }

                puzzle_data.is_active_help = true;
                break;
            }
        }
    }

    void init_show_posotion()
    {
        time = Time.time;
    }

    /// <summary>
    /// During a round, every BEAT_TIME_SHOW_POSITION seconds, asks the first unfinished front piece
    /// to show its position. The timer is reset only here and in init_show_posotion.
    /// </summary>
    void show_posotion_beat()
    {
        if (!is_play()) 
        {
            return; 
        }
        //show position after 5s not active, then after 5s show
        if (Time.time - time > BEAT_TIME_SHOW_POSITION)
        {
            time = Time.time;
            for (int i = 1; i < list_data.Count; i++)
            {
                puzzle_obj puzzle_data = list_data[i].GetComponent<puzzle_obj>();
                if (!puzzle_data.is_shadow && !puzzle_data.is_completed)
                {
                    puzzle_data.show_position();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the fb component from the object named "game_controller", returning null when that
    /// object is missing.
    /// </summary>
    fb get_fb()
    {
        GameObject go = GameObject.Find("game_controller");
        if (go == null)
        {
            return null;
        }
        return go.GetComponent("fb") as fb;
    }

    /// <summary>
    /// Posts the share text to share/submit_content with the selected character's index and the
    /// language. On a successful reply the returned data goes to fb.share; otherwise an error popup
    /// appears. The loading popup is closed first on any reply. The coroutine itself ends after one
    /// frame, while the request runs in its own coroutine.
    /// </summary>
    IEnumerator share_submit_content(string content, string type_bonus, int amount_units, string call_to_action)
    {
        print("BEGIN " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToUpper());
        // The title is the content upper-cased, then type_bonus, the amount, the localized
        // diamonds word, a dash and call_to_action upper-cased.
        string title = string.Format("{0} {1} {2} {3} - {4}", content.ToUpper(), type_bonus, amount_units, string_localized.diamonds(), call_to_action.ToUpper());
        string url_more = "share/submit_content";
        Dictionary<string, string> list_params = new Dictionary<string, string>();
        list_params.Add("title", title);
        list_params.Add("character_index", "" + get_character_selected().index);
        list_params.Add("language", "" + string_localized.language_selected);

        StartCoroutine(server_v1.request(url_more, list_params, delegate (request_result rr)
        {
            instance().hide_loading_popup();

            if (rr.is_success)
            {
                print(rr.data);
                api_result res = JsonUtility.FromJson<api_result>(rr.data);
                if (res.is_success)
                {
                    get_fb().share(res.data);
                }
                else
                {
                    show_message(rr.data, true);
                }
            }
            else
            {
                print(System.Reflection.MethodBase.GetCurrentMethod().Name.ToUpper() + " FAILURE " + rr.data);
                show_message(string_localized.no_internet_connection__please_check___(), true);
            }
        }));

        yield return null;
    }

    /// <summary>
    /// Sharing starts only from the parental gate's callback. The callback plays the click, opens a
    /// loading popup and starts share_submit_content.
    /// </summary>
    public void share(string cheer, string type_bonus, int amount_units, string call_to_action)
    {
        //parental gates version
        string delivery_to_str = string_localized.go().ToUpper() + ":   " + string_localized.share_to_facebook();
        show_parental_gates_popup(delivery_to_str, delegate ()
        {
            sound_click();
            show_loading_popup(string_localized.please_wait___());
            StartCoroutine(share_submit_content(cheer, type_bonus, amount_units, call_to_action));
            analytics.UI("share", "", "");
        });
    }

    /// <summary>
    /// Behind the parental gate, opens the store's developer page in the browser.
    /// </summary>
    public void more_game()
    {
        string delivery_to_str = string_localized.go().ToUpper() + ":   " + string_localized.more_games();
        show_parental_gates_popup(delivery_to_str, delegate ()
        {
            sound_click();
            string url = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID";
            Application.OpenURL(url);
            analytics.UI("more_game", "", "");
        });
    }

    /// <summary>
    /// Behind the parental gate, opens constants.URL_STORE_ANDROID.
    /// </summary>
    public void rate()
    {
        string delivery_to_str = string_localized.go().ToUpper() + ":   " + string_localized.rate_us_now_();
        show_parental_gates_popup(delivery_to_str, delegate ()
        {
            sound_click();
            string url = constants.URL_STORE_ANDROID;
            Application.OpenURL(url);
            analytics.UI("rate", "", "");
        });


    }

    /// <summary>
    /// Behind the parental gate, opens the social page through fb.
    /// </summary>
    public void like()
    {
        string delivery_to_str = string_localized.go().ToUpper() + ":   " + string_localized.like_us_on_facebook();
        show_parental_gates_popup(delivery_to_str, delegate ()
        {

            sound_click();
            get_fb().OpenFacebookPage();
            analytics.UI("like", "", "");
        });
    }

    /// <summary>
    /// Requires a scene object named "background_sound"; when it is absent, the GetComponent call
    /// throws a NullReferenceException.
    /// </summary>
    background_sound background_sound_instance()
    {
        GameObject go = GameObject.Find("background_sound");
        return go.GetComponent("background_sound") as background_sound;
    }

    public bool get_sound()
    {
        return is_sound;
    }

    /// <summary>
    /// Caches the flag and saves it as SOUND_ON or SOUND_OFF. play_sound reads the cached flag, not
    /// PlayerPrefs.
    /// </summary>
    public void set_sound(bool status)
    {
        is_sound = status;
        int value_saved = status ? constants.SOUND_ON : constants.SOUND_OFF;
        PlayerPrefs.SetInt(constants.SOUND, value_saved);
    }

    /// <summary>
    /// Clamps to 0..1 (for example 1.3 becomes 1), then saves the value and applies it to
    /// background_sound.
    /// </summary>
    public void set_music_volume(float new_music_volume)
    {
        if (new_music_volume < 0)
        {
            new_music_volume = 0;
        }
        if (new_music_volume > 1)
        {
            new_music_volume = 1;
        }
        music_volume = new_music_volume;
        PlayerPrefs.SetFloat(constants.MUSIC, new_music_volume);
        background_sound_instance().set_music_volume(music_volume);
    }

    /// <summary>
    /// Returned through helper.round_1_decimal for display.
    /// </summary>
    public float get_music_volume()
    {
        return helper.round_1_decimal(music_volume);
    }

    /// <summary>
    /// Loads the saved sound flag and volume, using defaults from constants, and applies the volume
    /// to background_sound.
    /// </summary>
    void init_sound()
    {
        //check saved setting in local storage
        is_sound = PlayerPrefs.GetInt(constants.SOUND, constants.SOUND_DEFAULT) == constants.SOUND_ON;
        music_volume = PlayerPrefs.GetFloat(constants.MUSIC, constants.MUSIC_DEFAULT);
        background_sound_instance().set_music_volume(music_volume);
    }

    //play given sound
    public void play_sound(AudioClip clip, float time_wait = 0)
    {
        // Creates a new GameObject with a sound_play component for each clip and passes the delay.
        // With sound off, nothing is created.
        if (is_sound)
        {
            GameObject obj = new GameObject();
            obj.name = "sound_play_clone";
            obj.AddComponent<sound_play>();
            obj.GetComponent<sound_play>().clip = clip;
            obj.GetComponent<sound_play>().time_wait = time_wait;
        }
    }

    public void sound_click()
    {
        play_sound(game_data_instance.sound_click);
    }

    public void sound_break()
    {
        play_sound(game_data_instance.sound_elements_break);
    }

    public void sound_complete_puzzle()
    {
        play_sound(game_data_instance.sound_complete_puzzle);
    }

    public void sound_effect_level_complete()
    {
        print("play sound effect complete");
        play_sound(game_data_instance.sound_effect_level_complete);
    }

    public void sound_life_change(float time_delay = 0f)
    {
        play_sound(game_data_instance.sound_life_change,time_delay);
    }

    /// <summary>
    /// Opens settings with the feature list, the is_changed flag and the current interstitial
    /// count.
    /// </summary>
    void show_popup_settings_work(bool is_changed = false)
    {
        sound_click();
        settings_popup_clone = Instantiate(settings_popup, GUI.transform);
        settings_popup_clone.gameObject.SetActive(true);
        settings_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        settings_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        settings_obj so = settings_popup_clone.GetComponent<settings_obj>();
        so.list_features = game_data_instance.list_feature_settings();
        so.is_changed = is_changed;
        so.count_interstitial = count_interstitial;

        show_back_btn(settings_popup_clone, settings_popup);
    }

    /// <summary>
    /// is_reload is set on the component before Destroy, so the component can tell a reload from a
    /// close during its own teardown.
    /// </summary>
    void hide_popup_settings_work(bool is_for_reload = false)
    {
        if (settings_popup_clone == null)
        {
            return;
        }
        settings_obj so = settings_popup_clone.GetComponent<settings_obj>();
        so.is_reload = is_for_reload;
        Destroy(settings_popup_clone);
    }

    public void show_popup_settings()
    {
        show_popup_settings_work();
        analytics.UI("settings", "", "");
    }

    /// <summary>
    /// Destroy is deferred, so the old and new settings popups both exist for the rest of the
    /// frame.
    /// </summary>
    public void reload_popup_settings(bool is_change = false)
    {
        hide_popup_settings_work(true);
        show_popup_settings_work(is_change);
    }

    public void show_popup_language()
    {
        show_popup_language_work();
        analytics.UI("language", "", "");
    }

    void show_popup_language_work()
    {
        sound_click();
        language_popup_clone = Instantiate(language_popup, GUI.transform);
        language_popup_clone.gameObject.SetActive(true);
        language_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        language_popup_clone.transform.localPosition = new Vector3(0, 0, 0);

        show_back_btn(language_popup_clone, language_popup);
    }

    void hide_popup_language()
    {
        if (language_popup_clone == null)
        {
            return;
        }
        Destroy(language_popup_clone);
    }

    /// <summary>
    /// Relabels the home buttons for the current language. The language button shows the display
    /// name of the entry whose key matches language_selected, and text is title-cased with the
    /// current thread's culture. With is_update, init_characters also runs.
    /// </summary>
    public void init_GUI_language(bool is_update = false)
    {
        for (int i = 0; i < GUI.gameObject.transform.childCount; i++)
        {
            if (GUI.gameObject.transform.GetChild(i).name.Equals("language_btn"))
            {
                //get current langguage reference for unity id string
                string result = string_localized.LIST_LANGUAGE_OBJ[0].languageDisplayName;
                // The loop starts at 1, so entry 0 serves only as the fallback when no later entry
                // matches.
                for (int j = 1; j < string_localized.LIST_LANGUAGE_OBJ.Count; j++)
                {
                    if (string_localized.LIST_LANGUAGE_OBJ[j].languageKey.Equals(string_localized.language_selected))
                    {
                        result = string_localized.LIST_LANGUAGE_OBJ[j].languageDisplayName;
                    }
                }
                helper.get_child(GUI.gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(result);
            }

            if (GUI.gameObject.transform.GetChild(i).name.Equals("video_btn"))
            {
                helper.get_child(GUI.gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(string_localized.free());
            }

            if (GUI.gameObject.transform.GetChild(i).name.Equals("play_btn"))
            {
                helper.get_child(GUI.gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(string_localized.play());
            }

            if (GUI.gameObject.transform.GetChild(i).name.Equals("more_game_btn"))
            {
                helper.get_child(GUI.gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(string_localized.more_games());
            }

            if (is_update)
            {
                init_characters();
            }
        }
    }

    /// <summary>
    /// Shows a generic message popup. The clone is not tracked, so it closes through its own
    /// popup_obj.
    /// </summary>
    public void show_message(String message, bool is_error = false)
    {
        GameObject message_popup_clone = Instantiate(message_popup, GUI.transform);
        message_popup_clone.gameObject.SetActive(true);
        message_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        message_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        popup_obj po = message_popup_clone.GetComponent<popup_obj>();
        po.message = message;
        po.is_error = is_error;
    }

    /// <summary>
    /// Opens the grown-up check and hands it the callback. Sharing, the store and rating pages, the
    /// social page, interstitials and rewarded videos are all started from callbacks passed here.
    /// </summary>
    public void show_parental_gates_popup(String delivery_to_str, parental_gates_callback pgc)
    {
        parental_gates_popup_clone = Instantiate(parental_gates_popup, GUI.transform);
        parental_gates_popup_clone.gameObject.SetActive(true);
        parental_gates_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        parental_gates_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        parental_gates_obj pgo = parental_gates_popup_clone.GetComponent<parental_gates_obj>();
        String title_str = "OOPS! " + string_localized.grown_up_only();
        pgo.title_str = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(title_str);
        pgo.delivery_to_str = "" + delivery_to_str;
        pgo.pgc = pgc;

        show_back_btn(parental_gates_popup_clone, parental_gates_popup);
    }

    /*
     * ADS sub section 
     */

    admob_v3 get_admob()
    {
        // Ad provider components are read from this same GameObject; each getter returns null when
        // its component is missing.
        return gameObject.GetComponent("admob_v3") as admob_v3;
    }

    unity_ads get_unity_ads()
    {
        return gameObject.GetComponent("unity_ads") as unity_ads;
    }

    applovin get_applovin()
    {
        return gameObject.GetComponent("applovin") as applovin;
    }



    /// <summary>
    /// Ready when either admob_v3 or applovin reports an interstitial.
    /// </summary>
    bool is_interstitial_ready
    {
        get
        {
            return get_admob().is_interstitial_ready || get_applovin().is_interstitial_ready;
        }
    }

    /// <summary>
    /// Counts finished rounds and tries an interstitial once the count reaches
    /// AMOUNT_GAME_SUCCESS_FOR_SHOW_INTERSTITIAL with an ad ready. Example with a threshold of 3:
    /// rounds 1 and 2 only count, and at round 3 with an ad ready the count returns to 0. With no
    /// ad ready the count keeps growing, so the next round tries again. With ads removed the count
    /// still resets but nothing is shown.
    /// </summary>
    void show_ads_interstitial()
    {
        if (is_play())
        {

            count_interstitial++;
            if (count_interstitial >= constants.AMOUNT_GAME_SUCCESS_FOR_SHOW_INTERSTITIAL && is_interstitial_ready)
            {
                count_interstitial = 0;

                if (remove_ads.is_remove_ads)
                {
                    analytics.ADS("interstitial", "remove", "blocked");
                    return;
                }
                show_ads_interstitial_with_parental_gates();
            }

        }


    }

    /// <summary>
    /// Builds a random tagline from helper.random(1, 5), with the default branch covering 5, and
    /// adds a "+1 diamonds" line. The interstitial is then routed through the parental gate. On iOS
    /// the callback also opens a one-diamond popup, and admob_v3 is preferred over applovin.
    /// </summary>
    void show_ads_interstitial_with_parental_gates()
    {
        string delivery_to_str = "" + string_localized.go().ToUpper() + ":   ";
        switch (helper.random(1, 5))
        {
            case 1:
                delivery_to_str += string_localized.new_game_play__absolutely_addictive_();
                break;
            case 2:
                delivery_to_str += string_localized.my_god__you_re_so_lucky_();
                break;
            case 3:
                delivery_to_str += string_localized.come_and_grab_sweets_();
                break;
            case 4:
                delivery_to_str += string_localized.come_and_catch_me_();
                break;
            default:
                delivery_to_str += string_localized.come_catch_it___();
                break;
        }

        delivery_to_str += string.Format("\n(+1 {0})", string_localized.diamonds());
        show_parental_gates_popup(delivery_to_str, delegate ()
        {
            if (helper.is_ios)
            {
                popup_bonus_ads_view_ios();
            }
            if (get_admob().is_interstitial_ready)
            {
                get_admob().show_ads_insterstitial();
                analytics.ADS("interstitial", "admob", "");
            }
            else if (get_applovin().is_interstitial_ready)
            {
                get_applovin().show_interstitial();
                analytics.ADS("interstitial", "applovin", "");
            }
        });

    }

    /// <summary>
    /// Shows a reward popup with amount 1 and plays the reward sound.
    /// </summary>
    public void popup_bonus_ads_view_ios()
    {
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.gameObject.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.message = string_localized.reward().ToUpper();
        bonus_success.amount = 1;
        sound_effect_level_complete();
    }

    /// <summary>
    /// Hides the banners of both providers.
    /// </summary>
    public void hide_ads_banner()
    {
        get_admob().hide_ads_banner();
        get_applovin().hide_banner();
    }

    /// <summary>
    /// Shows a banner only off iOS, with ads not removed and a round open. When called after a
    /// popup closes, more than two "popup" children of GUI hold the banner back. admob_v3 is used
    /// when ready, otherwise applovin.
    /// </summary>
    public void show_ads_banner(bool is_from_close_popup = false)
    {
        if (helper.is_ios)
        {
            return;
        }
        if (remove_ads.is_remove_ads)
        {
            analytics.ADS("banner", "remove", "blocked");
            return;
        }
        if (!is_play())
        {
            return;
        }

        //fix close ads panel, can show for popup.
        if (is_from_close_popup && count_popup_showing() > 2)
        {
            if (test_general_txt != null)
            {
                test_general_txt.text = "anti show for popup";
            }
            return;
        }
        if (get_admob().is_banner_ready)
        {
            test_general_txt.text += "show admob";
            get_admob().show_ads_banner();
            analytics.ADS("banner", "admob", "");
        }else
        {
            test_general_txt.text += "show applovin";
            get_applovin().show_banner();
            analytics.ADS("banner", "applovin", "");
        }
       
    }

    /// <summary>
    /// Runs each frame. The first call wires btn_video and hides it. While the button is visible
    /// the check is skipped; otherwise readiness is re-checked every beat_time seconds and the
    /// button shown once any provider is ready.
    /// </summary>
    void check_video_ads_beat()
    {
        if (btn_video == null)
        {
            return;
        }

        if (!is_init_video_ads)
        {
            is_init_video_ads = true;
            btn_video.onClick.AddListener(() => { show_video_ads(false, "home"); });
            btn_video.gameObject.SetActive(false);
            last_video_status = VIDEO_STATUS.NOT_READY;
        }

        if (btn_video.IsActive()) 
        {
            return;
        }

        if (Time.time - video_check_time > beat_time)
        {
            video_check_time = Time.time;
            print("check video ads..." + check);
            check_video_ready();

            if (last_video_status != VIDEO_STATUS.NOT_READY)
            {
                btn_video.gameObject.SetActive(true);
                check_video_success++;
            }

            if (test_txt != null)
            {

                test_txt.text = last_video_status.ToString()
                + " check ..." + (check++)
                + " success " + check_video_success;

            }
        }
    }

    /// <summary>
    /// Tests admob_v3 first, then unity_ads, and records NOT_READY when neither has a video.
    /// </summary>
    void check_video_ready()
    {
        //ADMOB >> UNITY_ADS
        if (get_admob().is_video_ready)
        {
            last_video_status = VIDEO_STATUS.ADMOB;
        }
        else if (get_unity_ads().is_ready())
        {
            last_video_status = VIDEO_STATUS.UNITY_ADS;
        }
        else
        {
            last_video_status = VIDEO_STATUS.NOT_READY;
        }
    }

    /// <summary>
    /// The video button's visibility serves as the readiness signal for popups.
    /// </summary>
    public bool is_video_ready_for_popup()
    {
        if (btn_video == null)
        {
            return false;
        }
        return btn_video.IsActive();
    }

    /// <summary>
    /// Behind the parental gate, records which reward the video should grant and starts it with the
    /// provider found at the last check. It then hides the button so polling resumes. If the last
    /// status was NOT_READY, no video starts, but the button is still hidden.
    /// </summary>
    public void show_video_ads(bool is_reward_life = false, string refer = "")
    {
        string delivery_to_str = "" + string_localized.go().ToUpper() + ":   ";

        delivery_to_str += is_reward_life ? string_localized.watch_a_video() + " " + string_localized.get() + " " + string_localized.free() + " " + string_localized.love() : string_localized.watch_video_for_free_diamonds_();


        show_parental_gates_popup(delivery_to_str, delegate ()
        {

            last_video_reward_type = is_reward_life ? TYPE_VIDEO_REWARD.LIFE : TYPE_VIDEO_REWARD.UNIT;

            if (last_video_status == VIDEO_STATUS.ADMOB)
            {
                get_admob().show_ads_video();
                analytics.ADS("video", "admob", "");
            }
            else if (last_video_status == VIDEO_STATUS.UNITY_ADS)
            {
                get_unity_ads().ShowAd("");
                analytics.ADS("video", "unity", "");

            }
            btn_video.gameObject.SetActive(false);
            analytics.UI("video", refer, "");
        });
    }

    /// <summary>
    /// Grants the reward for the last video: 10 lives for a life video, otherwise BONUS_VIDEO ×
    /// RATE_USD_UNIT diamonds rounded. The reward is shown in a bonus popup flagged as lives when
    /// that type applies.
    /// </summary>
    public void popup_bonus_video()
    {
        int value = 0;
        if (last_video_reward_type == TYPE_VIDEO_REWARD.LIFE)
        {
            value = 10;
            set_life(value);
        }
        else
        {
            value = Mathf.RoundToInt(constants.BONUS_VIDEO * constants.RATE_USD_UNIT);
            set_money_unit(value);
        }
        bonus_popup_clone = Instantiate(bonus_popup, GUI.transform);
        bonus_popup_clone.gameObject.SetActive(true);
        bonus_popup_clone.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        bonus_popup_clone.transform.localPosition = new Vector3(0, 0, 0);
        bonus_obj bonus_success = bonus_popup_clone.GetComponent<bonus_obj>();
        bonus_success.message = string_localized.reward().ToUpper() + " VIDEO";
        bonus_success.amount = value;
        bonus_success.is_life = last_video_reward_type == TYPE_VIDEO_REWARD.LIFE;
        sound_effect_level_complete();
    }
}
