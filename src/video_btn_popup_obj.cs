using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept on a popup for its free video button: the button asks for a video and shows only while one
/// is ready.
/// </summary>
public class video_btn_popup_obj : MonoBehaviour
{
	GameObject button;

	public static void init(GameObject popup, GameObject button, bool is_reward_life, string refer)
	{
		video_btn_popup_obj obj = popup.AddComponent<video_btn_popup_obj>();
		obj.button = button;
		button.GetComponent<Button>().onClick.AddListener(() =>
		{
			game_controller.instance().show_video_ads(is_reward_life, refer);
		});
		obj.Update();
	}

	void Update()
	{
		button.SetActive(game_controller.instance().is_video_ready_for_popup());
	}
}
