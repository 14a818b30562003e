/*
 * Sells ad removal for in-game money: work either charges price_unit and sets a flag saved in
 * PlayerPrefs, or opens the shop when the player has too little.
 */
using UnityEngine;

public class remove_ads : MonoBehaviour {


    /// <summary>
    /// Stored as 1 or 0; a missing key reads as false.
    /// </summary>
    public static bool is_remove_ads
    {
        get { return PlayerPrefs.GetInt(REMOVE_ADS_FIELD, 0) == 1; }
        set { PlayerPrefs.SetInt(REMOVE_ADS_FIELD, value ? 1 : 0); }
    }
    const string REMOVE_ADS_FIELD = "REMOVE_ADS_FIELD";

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public static int price_unit
    {
        // One diamond under REMOVE_ADS_PRICE at RATE_USD_UNIT: 499.
        get { return Mathf.RoundToInt(constants.REMOVE_ADS_PRICE * constants.RATE_USD_UNIT) - 1;  }
    }

    public static void work() {
        game_controller gc = game_controller.instance();
        // A balance equal to the price is enough.
        if (gc.get_money_unit() >= price_unit)
        {
            gc.set_money_unit(-price_unit);
            is_remove_ads = true;
            string s = string_localized.remove_ads() + ": " + string_localized.successful();
            gc.show_message(s, false);
            // Removes the remove_ads_btn button from the current play popup.
            Destroy(helper.get_child(gc.play_popup_clone, "remove_ads_btn"));
            analytics.ADS("REMOVED");
        }
        else
        {
            gc.shop("remove_ads", true);
        }
    }
}
