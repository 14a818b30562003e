/*
 * Runs the language picker popup. init labels the title and home button and binds each child whose
 * name contains "Button" to the next entry of string_localized.LIST_LANGUAGE_OBJ, marking the
 * current one; a click selects that language and runs init again to relabel. Escape closes the
 * popup, and on destroy the current language is compared with the one captured in Start to decide
 * whether to refresh the game GUI and report to analytics.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class language_popup_obj : MonoBehaviour 
{
	string language_selected;

	// Use this for initialization
	void Start () 
	{
		init ();
		// Captured after init so OnDestroy can tell whether a click changed the language.
		language_selected = string_localized.language_selected;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			back ();
		}
	}

	void OnDestroy()
	{
		game_controller game_controller = game_controller.instance ();
		if (!language_selected.Equals (string_localized.language_selected)) {

			if (game_controller != null) {
				game_controller.init_GUI_language (true);
			}
			analytics.LOCALIZED (string_localized.language_selected, string.Empty, string.Empty);
		} else {
			print ("language not change");
		}
	}

	private void back()
	{
		game_controller.instance ().sound_click ();
		Destroy (this.gameObject);
	}

	private void init()
	{
		int language_item_index = 0;
		for (int i = 0; i < this.gameObject.transform.childCount; i++) {
			
			if (this.gameObject.transform.GetChild (i).transform.name.Equals ("language_txt")) {
				// The first list entry gets the plain word; any other gets the text from
				// string_localized.language() followed by "(language)".
				string language_txt = string_localized.language_selected.Equals (string_localized.LIST_LANGUAGE_OBJ [0].languageKey)?"language":string_localized.language()+" (language)";
				this.gameObject.transform.GetChild (i).gameObject.GetComponent<Text> ().text = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(language_txt);
			}

			if (this.gameObject.transform.GetChild (i).transform.name.Contains("back_btn")) {
				helper.get_child (this.gameObject.transform.GetChild (i).gameObject, "text_txt").GetComponent<Text> ().text = string_localized.home();
			}

			// Button children map to list entries in child order, so there must be no more of them
			// than list entries.
			if (this.gameObject.transform.GetChild (i).transform.name.Contains("Button")) {
				helper.get_child (this.gameObject.transform.GetChild (i).gameObject, "Text").GetComponent<Text> ().text = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(string_localized.LIST_LANGUAGE_OBJ[language_item_index].languageDisplayName);

				bool is_language_item_selected = string_localized.language_selected.Equals(string_localized.LIST_LANGUAGE_OBJ[language_item_index].languageKey);
				helper.get_child (this.gameObject.transform.GetChild (i).gameObject, "selected").SetActive (is_language_item_selected);

				this.gameObject.transform.GetChild (i).gameObject.AddComponent<language_obj>();
				language_obj lo = this.gameObject.transform.GetChild (i).gameObject.GetComponent<language_obj>();
				lo.unity_id = string_localized.LIST_LANGUAGE_OBJ[language_item_index].languageKey;
				// Clearing listeners first keeps repeated init calls from stacking click handlers;
				// lo is declared inside the loop, so each handler keeps its own entry.
				this.gameObject.transform.GetChild (i).gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
				this.gameObject.transform.GetChild (i).gameObject.GetComponent<Button>().onClick.AddListener(() =>
				{
					string_localized.LANGUAGE_SELECT(lo);
					init();
				});
				language_item_index++;
			}
		}
	}

}
