/*
 * Forwards each pointer release on a scroll view to the assigned game_controller so it recomputes
 * the active page; presses are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class scroll_rect_event : MonoBehaviour, IPointerDownHandler
, IPointerUpHandler
{
    public GameObject game_controller_instance;

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        game_controller controller = (game_controller)game_controller_instance.GetComponent(typeof(game_controller));
        controller.update_paging_active();
    }

}
