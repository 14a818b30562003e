using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A page dot under the map: a tap shows that page, as next_page does.
/// </summary>
public class page_obj : MonoBehaviour, IPointerDownHandler
{
	public int index;
	public GameObject game_controller_instance;

	public void OnPointerDown(PointerEventData eventData)
	{
		game_controller gc = game_controller_instance.GetComponent<game_controller>();
		gc.sound_click();
		gc.set_page(index);
		gc.mark_current_page(index);
		analytics.UI("page", "" + index, "");
	}
}
