using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message popup, in the failure or success colour, with a button to the shop when asked. A tap
/// or Escape closes it.
/// </summary>
public class popup_obj : MonoBehaviour
{
	public string message = "";
	public bool is_error = false;
	public bool is_show_shop_btn = false;
	public string analytics_refer = "";

	void Start()
	{
		Text message_txt = helper.get_child(gameObject, "message_txt").GetComponent<Text>();
		message_txt.text = message;
		message_txt.color = is_error ? constants.color_failure() : constants.color_success();

		GameObject shop_btn = helper.get_child(gameObject, "shop_btn");
		shop_btn.SetActive(is_show_shop_btn);
		helper.get_child(shop_btn, "Text").GetComponent<Text>().text = string_localized.diamonds().ToUpper();
		shop_btn.GetComponent<Button>().onClick.AddListener(() =>
		{
			Destroy(gameObject);
			game_controller.instance().shop(analytics_refer);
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
