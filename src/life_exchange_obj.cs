using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The life popup: each option exchanges as many diamonds for lives as it shows; its video button
/// gives lives.
/// </summary>
public class life_exchange_obj : MonoBehaviour
{
	void Start()
	{
		game_controller gc = game_controller.instance();
		helper.get_child(gameObject, "title_life_txt").GetComponent<Text>().text = "" + gc.get_life();
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (child.name.Contains("option"))
			{
				int amount = int.Parse(helper.get_child(child, "amount_txt").GetComponent<Text>().text);
				child.GetComponent<Button>().onClick.AddListener(() => gc.exchange_life(amount));
			}
			if (child.name.Equals("video_btn"))
			{
				video_btn_popup_obj.init(gameObject, child, true, "refer_life");
			}
		}
	}
}
