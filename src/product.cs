using UnityEngine;

/// <summary>
/// A pack of diamonds sold in the store; price_string is replaced by the store's price once the
/// store has started.
/// </summary>
public class product
{
	public string id_store;
	public float amount_usd;
	public string price_string;

	public product(string id_store, float amount_usd, string price_string)
	{
		this.id_store = id_store;
		this.amount_usd = amount_usd;
		this.price_string = price_string;
	}

	public int amount_unit
	{
		get { return Mathf.RoundToInt(amount_usd * constants.RATE_USD_UNIT); }
	}

	public float amount_usd_for_save_game
	{
		get { return amount_usd; }
	}
}
