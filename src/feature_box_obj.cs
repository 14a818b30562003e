using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A letter or number set in the settings: its price with the lock while not paid, the check when
/// selected. A tap selects a paid set or buys it.
/// </summary>
public class feature_box_obj : MonoBehaviour
{
	feature_data data;

	bool is_locked
	{
		get { return data.price_usd > 0 && !data.is_paid; }
	}

	public void copy(feature_data fd)
	{
		data = fd;
		bool is_selected = PlayerPrefs.GetString(fd.FEATURE_SELECTED_TAG, fd.FEATURE_DATA_DEFAULT).Equals(fd.id_code);

		helper.get_child(gameObject, "data_img").GetComponent<Image>().sprite = fd.list_data[0];
		GameObject price_txt = helper.get_child(gameObject, "price_txt");
		price_txt.GetComponent<Text>().text = "" + Mathf.RoundToInt(fd.price_usd * constants.RATE_USD_UNIT);
		price_txt.SetActive(is_locked);
		GameObject lock_img = helper.get_child(gameObject, "lock_img");
		lock_img.GetComponent<Image>().sprite = fd.lock_icon;
		lock_img.SetActive(is_locked);
		GameObject check_img = helper.get_child(gameObject, "check_img");
		check_img.GetComponent<Image>().sprite = fd.check_icon;
		check_img.SetActive(is_selected);

		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(tap);
	}

	void tap()
	{
		game_controller gc = game_controller.instance();
		gc.sound_click();
		if (is_locked)
		{
			result re = gc.buy_feature(data);
			if (re.is_success)
			{
				gc.reload_popup_settings(true);
			}
			gc.show_message(re.message, !re.is_success);
			return;
		}
		PlayerPrefs.SetString(data.FEATURE_SELECTED_TAG, data.id_code);
		gc.reload_popup_settings(true);
	}
}
