/*
 * Holds one purchasable feature's sprites, price and icons, and persists its paid state in
 * PlayerPrefs keyed by id_code, so instances sharing an id_code share that state.
 */
using System.Collections.Generic;
using UnityEngine;

public class feature_data {

	public string id_code;
	public List<Sprite> list_data;
	public float price_usd;

	public Sprite lock_icon;
	public Sprite check_icon;

	public string FEATURE_SELECTED_TAG;
	public string FEATURE_DATA_DEFAULT;

	public feature_data(string id_code, List<Sprite> list_data, float price_usd, Sprite lock_icon, Sprite check_icon, string FEATURE_SELECTED_TAG, string FEATURE_DATA_DEFAULT)
	{
		this.id_code			= id_code;
		this.list_data			= list_data;
		this.price_usd			= price_usd;

		this.lock_icon 			= lock_icon;
		this.check_icon 		= check_icon;

		this.FEATURE_SELECTED_TAG = FEATURE_SELECTED_TAG;
		this.FEATURE_DATA_DEFAULT = FEATURE_DATA_DEFAULT;
	}

	public bool is_paid{
		get{
			// A missing key falls back to FEATURE_NOT_PAID, so only a stored FEATURE_PAID counts
			// as paid.
			return PlayerPrefs.GetInt(id_code, constants.FEATURE_NOT_PAID) == constants.FEATURE_PAID;
		}
	}

	public void make_paid()
	{
		PlayerPrefs.SetInt(id_code, constants.FEATURE_PAID);
	}

	public void clear()
	{
		// Writes the unpaid value rather than deleting the key; is_paid treats both alike.
		PlayerPrefs.SetInt(id_code, constants.FEATURE_NOT_PAID);
	}

}
