using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A panel over the screen that takes the taps until tracking_btn is no longer active, then
/// removes itself.
/// </summary>
public class fade_anti_click_obj : MonoBehaviour
{
	public Button tracking_btn;

	void Update()
	{
		if (tracking_btn == null || !tracking_btn.IsActive())
		{
			Destroy(gameObject);
		}
	}
}
