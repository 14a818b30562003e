/*
 * Holds the game's shared static configuration: storage key names with their on/off and paid flag
 * values, pricing and tuning numbers, UI colors parsed from hex strings, store and page URLs, and
 * the in-app product instances. The const members are fixed at compile time. The non-const static
 * fields, such as the new-user bonus and the products, are evaluated once when the class is first
 * used. The color helpers and the Android store URL rebuild their value on every call.
 */
using UnityEngine;

public class constants{
    /*
    * 0: GAME PARAMS
    */
    public const int AMOUNT_MAP_ITEMS = 50;//total maps for each game
    public const int MAP_ITEM_PADDING = 20;
    public const int PAGING_ITEM_PADDING = 5;

    public const string CURRENT_PAGE = "CURRENT_PAGE";
    public const string MAP_ITEM_SELECT_INDEX = "MAP_ITEM_SELECT_INDEX";

    /*
    * 1: SAVE TO COMPUTER
    */

    public const string MONEY = "DIAMOND";
    public const string FIRST_INSTALL = "NEW_USER_BONUS";
    public const string CHARACTER_PAY = "CHARACTER_PAY";
    public const char CHARACTER_PAY_DIVIDE = '|';
    public const string PURCHASE_TOTAL_USD_LOCAL = "STORE_CURRENT_BUY";

    public const string LIFE = "LIFE";

    public const string SOUND = "SOUND";
    /// <summary>
    /// Integer flags paired with the SOUND key: 1 means on and 0 means off, and SOUND_DEFAULT below
    /// uses the same encoding.
    /// </summary>
    public const int SOUND_ON = 1;
    public const int SOUND_OFF = 0;
    public const string MUSIC = "MUSIC";

    /// <summary>
    /// Paid state uses the same 1/0 integer encoding as the sound flags.
    /// </summary>
    public const int FEATURE_PAID = 1;
    public const int FEATURE_NOT_PAID = 0;
    /// <summary>
    /// Each default's text equals the name of the first, unpaid entry of its group in
    /// game_data.list_feature_settings, which is how the default refers to that feature.
    /// </summary>
    public const string FEATURE_ALPHABET_SELECTED = "FEATURE_ALPHABET_SELECTED";
    public const string FEATURE_ALPHABET_DEFAULT = "ALPHABET 1";
    public const string FEATURE_NUMBER_SELECTED = "FEATURE_NUMBER_SELECTED";
    public const string FEATURE_NUMBER_DEFAULT = "NUMBER 1";

    /*
    * 2: coefficient
    */
    public const float PUZZLE_DISTANCE = 0.03f;//khoang cachs de cac mauh puzzle bat den diem va hien ro
    public const int PUZZLE_DISTANCE_PIXEL = 3;//khoang cachs de cac mauh puzzle bat den diem va hien ro

    public const int RATE_USD_UNIT = 100;//1$ ăn bao nhiêu unit
    /// <summary>
    /// Returns RATE_USD_UNIT converted to float, so it yields 100f and follows that constant if it
    /// changes.
    /// </summary>
    public static float RATE_USD_LIFE(){
        return RATE_USD_UNIT;//đang thấy 100unit = 1 life
    }
    public const int RATE_UNIT_LIFE = 1;//1 life = bao nhiu unit

    public const float HELP_PRICE = 0.01f;//gợi ý 1 lần = 1 unit, 1$ = 100unit

    public const float COMPLETE_DISTANCE_DIFFER = 0.1f; //cho phep sai lệch khi xếp puzzle vào rack

    public const float BONUS_VIDEO = 0.1f;//load được video thưởng 0.1$

    public const int AMOUNT_GAME_SUCCESS_FOR_SHOW_INTERSTITIAL = 5; //số game thắng để show interstitial

    public const int SOUND_DEFAULT = 1;//on;
    public const float MUSIC_DEFAULT = 0.4f;//mac dinh music 40%

    public const float MUSIC_NORMAL_PERCENT_ADJUST = 1f;
    public const float MUSIC_PLAYING_PERCENT_ADJUST = 1f;
    public const float MUSIC_SUCCESS_PERCENT_ADJUST = 1f;

    /// <summary>
    /// Evaluated once at class initialization as helper.random(100, 200) divided by 100f, so a draw
    /// of 150 gives 1.5. The value then stays the same unless reassigned, because the field is
    /// static and not readonly.
    /// </summary>
    public static float NEW_USER_BONUS_UNIT_VALUE = helper.random(100, 200) / 100f;
    public static float NEW_USER_BONUS_LIFE_VALUE = 1f;

    /// <summary>
    /// Reward values by consecutive day, where day four and every later day share the last value.
    /// </summary>
    public const float DAILY_REWARD_PRICE_DAY_1 = 0.04f;
    public const float DAILY_REWARD_PRICE_DAY_2 = 0.049999997f;
    public const float DAILY_REWARD_PRICE_DAY_3 = 0.06f;
    public const float DAILY_REWARD_PRICE_DAY_4_PLUS = 0.08f;

    public const float REMOVE_ADS_PRICE = 5;

    /*
    * 3: SETTINGS
    */
    public const float FIRST_PLAY_SHOW_TIME = 1f; //thời gian hiển thị toàn bộ puzzle khi game mới play
    /*
    * 4: style
    */
    public static Color color_paging_deactive() {
        // Each color helper below parses its hex literal anew on every call and returns the parsed
        // value. Nothing is cached between calls.
        string _code = "#272727";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_puzzle_shadow() {
        // Eight hex digits, where the last pair is alpha: 0x78 is 120 of 255, so this black is
        // about 47% opaque.
        string _code = "#00000078";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_success() {
        string _code = "#4CAF50";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_failure() {
        string _code = "#F44336";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_main() {
        string _code = "#3F51B5";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_title() {
        string _code = "#FFDA00";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    public static Color color_button_text() {
        string _code = "#000000";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }
    public static Color color_button_description() {
        string _code = "#8bc34a";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }
    /// <summary>
    /// Uses the same hex as color_button_text, but parses it independently.
    /// </summary>
    public static Color color_btn_on_background() {
        string _code = "#000000";
        Color color;
        ColorUtility.TryParseHtmlString(_code, out color);
        return color;
    }

    /// <summary>
    /// Draws helper.random(1, 2) / 100f and loops until the draw differs from the float stored
    /// under LAST_WIN_BONUS. That stored value is 0 when the key is absent, per
    /// PlayerPrefs.GetFloat. This method only reads the key and never writes it.
    /// </summary>
    public static float WIN_BONUS() {
        string LAST_WIN_BONUS = "LAST_WIN_BONUS";
        float old = PlayerPrefs.GetFloat(LAST_WIN_BONUS);
        while (true) {
            float value = helper.random(1, 2)/100f;
            if (value != old) {
                return value;
            }
        }
    }
    /*
    * SHARE INFO
    */
    public const float LAYER_PLAYER_FULL = 0;
    public const float LAYER_PLAYER_RUNNING = 1;
    public const float LAYER_PLAYER_SHADOW = 2;
    public const float LAYER_PLAYER_MARK = 3;
    public const float LAYER_PLAYER_COMPLETE = 4;

    /// <summary>
    /// Built on each read from Application.identifier, so the Android store address follows the
    /// app's own package identifier.
    /// </summary>
    public static string URL_STORE_ANDROID{
        get{
            return "https://play.google.com/store/apps/details?id=" + Application.identifier;
        }
    }
    public const string URL_STORE_IOS = "https://store.example/app/id0000000000";
    public const string URL_PAGE_FB = "https://social.example/puzzle-page";
    public const string URL_DEVELOPER_ANDROID = "https://store.example/dev/sample-developer";
    public const string URL_DEVELOPER_IOS = "https://store.example/developer/sample-developer";

    /*
    * IAP
    */
    public static product product_1_usd = new product("1usd",1,"...");
    public static product product_5_usd = new product("5usd",5,"...");
    public static product product_7_usd = new product("7usd",7,"...");
    public static product product_50_usd = new product("50usd",50,"...");
    public static product product_100_usd = new product("100usd",100,"...");
    public static product product_free_video = new product("free_video",10,"FREE");
    public static product product_1_usd_beginner = new product("1usd_beginner",1,"...");
}
