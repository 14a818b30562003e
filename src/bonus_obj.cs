using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bonus popup: the amount with the life or diamond icon and the message; an OK button when
/// is_ok_btn, a share button when is_social. A tap or Escape closes it.
/// </summary>
public class bonus_obj : MonoBehaviour
{
	public int amount;
	public string message = "";
	public bool is_life = false;
	public bool is_ok_btn = false;
	public bool is_social = false;
	public bool is_play_bonus = false;
	public string content = "";
	public string type_bonus = "";
	public string call_to_action = "";

	void Start()
	{
		game_controller gc = game_controller.instance();
		helper.get_child(gameObject, "amount_txt").GetComponent<Text>().text = "+" + amount;
		helper.get_child(gameObject, "icon_img").GetComponent<Image>().sprite = is_life ? gc.game_data_instance.life_icon : gc.game_data_instance.unit_icon;
		helper.get_child(gameObject, "message_txt").GetComponent<Text>().text = message;

		GameObject ok_btn = helper.get_child(gameObject, "ok_btn");
		ok_btn.SetActive(is_ok_btn);
		ok_btn.GetComponent<Button>().onClick.AddListener(close);

		GameObject share_btn = helper.get_child(gameObject, "share_btn");
		share_btn.SetActive(is_social);
		helper.get_child(share_btn, "Text").GetComponent<Text>().text = string_localized.share_to_facebook();
		share_btn.GetComponent<Button>().onClick.AddListener(() =>
		{
			gc.share(content, type_bonus, amount, call_to_action);
		});

		GetComponent<Button>().onClick.AddListener(close);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			close();
		}
	}

	void close()
	{
		game_controller.instance().sound_click();
		Destroy(gameObject);
	}
}
