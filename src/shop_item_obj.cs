using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of the shop: the diamonds of its product, the price on its buy button and a label.
/// </summary>
public class shop_item_obj : MonoBehaviour
{
	public GameObject get_buy_btn_obj()
	{
		return helper.get_child(gameObject, "buy_btn");
	}

	public void set_price_string(product product_data, string label)
	{
		helper.get_child(gameObject, "unit_txt").GetComponent<Text>().text = "X" + product_data.amount_unit;
		helper.get_child(get_buy_btn_obj(), "price_txt").GetComponent<Text>().text = product_data.price_string;
		helper.get_child(gameObject, "label_txt").GetComponent<Text>().text = label;
	}
}
