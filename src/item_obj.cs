/*
 * Drives one selectable character tile. set_data fills child elements found by name from a
 * character, and set_select shows or hides the highlight, play button, price and unlock label. A
 * first tap asks the game controller to unselect all tiles and selects this one; a tap on an
 * already selected tile starts play through the controller. Either way the tile's index is saved
 * to PlayerPrefs and the controller refreshes paging.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class item_obj : MonoBehaviour, IPointerDownHandler
{
	public GameObject game_controller_instance;
	public int index;
	public character character_data;

	private bool is_selected = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// game_controller_instance must carry a game_controller component; otherwise the cast
		// gives null and the next call throws.
		game_controller game_controller = (game_controller) game_controller_instance.GetComponent(typeof(game_controller));

		if (!is_selected) {
			Debug.Log ("select item " + index);
			game_controller.unselect_items ();
			set_select(true);
		} else {
			game_controller.play ("refer_map_item");
		}
		// Runs for both kinds of tap, so the stored index always names the last tile touched.
		PlayerPrefs.SetInt (constants.MAP_ITEM_SELECT_INDEX, this.index);
		game_controller.update_paging_active ();
	}

	public void set_select(bool status)
	{
		is_selected = status;

		Image image_select = this.gameObject.GetComponent<Image> ();
		image_select.enabled = status;

		// The play button shows only on a selected tile whose character is playable.
		bool is_playtxt = is_selected && character_data.is_play ();
		for (int i = 0; i < this.gameObject.transform.childCount; i++) 
		{
			if (this.gameObject.transform.GetChild (i).transform.name == "play_btn") {
				this.gameObject.transform.GetChild (i).transform.GetComponent<Image> ().enabled = is_playtxt;
			}

			// Locked means neither free nor bought; the price text is refreshed only then, and the
			// unlock label shows only when the tile is also selected.
			bool is_unlock_txt = !character_data.is_free () && !character_data.is_bought;
			if((this.gameObject.transform.GetChild(i).transform.name == "unit")&&(is_unlock_txt))
			{
				Transform unit = this.gameObject.transform.GetChild(i);
				for(int j=0;j<unit.transform.childCount;j++)
				{
					if(unit.transform.GetChild(j).transform.name == "price_txt")
					{
						unit.transform.GetChild(j).transform.GetComponent<Text>().text = character_data.units_price().ToString();
					}
				}
			}

			if (this.gameObject.transform.GetChild (i).transform.name == "unlock_txt") {
				this.gameObject.transform.GetChild (i).gameObject.GetComponent<Text> ().text = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(string_localized.unlock ().ToUpper ());
				this.gameObject.transform.GetChild (i).gameObject.SetActive(is_selected && is_unlock_txt);
			}
		}
	}

	public void set_data(character character_data)
	{
		this.character_data = character_data;
		for (int i = 0; i < this.gameObject.transform.childCount; i++) 
		{
			// Children are matched by exact name: character gets the preview sprite, while unit
			// with its price_txt and lock are shown only while the character is not playable.
			if (this.gameObject.transform.GetChild (i).transform.name == "character") {
				this.gameObject.transform.GetChild (i).transform.GetComponent<Image> ().sprite = character_data.preview;
			}

			if (this.gameObject.transform.GetChild (i).transform.name == "unit") {
				Transform unit = this.gameObject.transform.GetChild(i);
				for(int j=0;j<unit.transform.childCount;j++)
				{
					if(unit.transform.GetChild(j).transform.name == "price_txt")
					{
						unit.transform.GetChild(j).transform.GetComponent<Text>().text = character_data.units_price().ToString();
						unit.transform.GetChild(j).transform.GetComponent<Text>().enabled = !character_data.is_play();
					}
				}
				this.gameObject.transform.GetChild (i).transform.GetComponent<Image> ().enabled = !character_data.is_play();
			}

			if (this.gameObject.transform.GetChild (i).transform.name == "lock") {
				this.gameObject.transform.GetChild (i).transform.GetComponent<Image> ().enabled = !character_data.is_play();
			}
		}
	}
}
