/*
 * Drives a popup for unlocking the currently selected character. Start fills its direct children,
 * matched by name, with the player's money, the price, the preview and localized labels, and wires
 * the buy and share buttons. Update blinks the pointer and closes the popup on Escape. buy asks
 * the game controller to buy the character and either opens the shop or switches the children to a
 * success layout with play and share buttons. Destroying the popup during play restores the
 * previous character selection, unless playing after a successful buy cleared that flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class  shop_obj : MonoBehaviour
{
	/// <summary>
	/// Time.time of the last pointer toggle, first set once Start has filled the popup.
	/// </summary>
	float  time;
	/// <summary>
	/// Seconds between pointer toggles, so the pointer shows for 0.5 s and then hides for 0.5 s.
	/// </summary>
	float  time_beat = 0.5f;
	/// <summary>
	/// Read in OnDestroy; only play_after_buy_successful sets it false, which keeps the bought
	/// character selected.
	/// </summary>
	bool  is_need_set_character_selected_back = true;

	void  Start ()
	{	
		init_buy_popup();
	}

	void  Update ()
	{
		buy_popup_beat();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			back();
		}
	}

	void  OnDestroy ()
	{
		print("on destroy shop popup obj");
		game_controller gc = game_controller.instance();

		// The selection is reverted only when is_play reports true and the flag is still set.
		if (gc.is_play())
		{
			if (is_need_set_character_selected_back)
			{
				print ("set character selected back");
				gc.set_character_selected_back();
			}
		}
	}

	/// <summary>
	/// Used by Escape and by play_after_buy_successful; it plays the click sound and destroys the
	/// whole popup, which later runs OnDestroy.
	/// </summary>
	public void  back ()
	{
		game_controller gc = game_controller.instance();
		gc.sound_click();

		Destroy(gameObject);
	}

	void  init_buy_popup ()
	{
		game_controller gc = game_controller.instance();
		character character_data = gc.get_character_selected ();

		// Only direct children are scanned and each branch needs an exact name; a child that is
		// missing simply leaves its part unset.
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			if (gameObject.transform.GetChild(i).transform.name == "user_money_txt")
			{
				gameObject.transform.GetChild(i).transform.GetComponent<Text>().text = gc.get_money_unit().ToString();
			}

			if (gameObject.transform.GetChild(i).transform.name == "price_txt")
			{
				gameObject.transform.GetChild(i).transform.GetComponent<Text>().text = character_data.units_price().ToString();
			}
			
			if (gameObject.transform.GetChild(i).transform.name == "character_img")
			{
				gameObject.transform.GetChild(i).transform.GetComponent<Image>().sprite = character_data.preview;
			}

			if (gameObject.transform.GetChild(i).transform.name == "message_txt")
			{
		 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
			}

			if (gameObject.transform.GetChild(i).transform.name == "buy_btn")
			{
		 		gameObject.transform.GetChild(i).transform.gameObject.GetComponent<Button>().onClick.AddListener(buy);
		 		
		 		helper.get_child(gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.unlock().ToUpper();

			}

			if (gameObject.transform.GetChild(i).transform.name == "play_btn")
			{
		 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
		 		helper.get_child(gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.play().ToUpper();

			}

			if (gameObject.transform.GetChild(i).transform.name == "play_bg")
			{
		 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
			}

			if (gameObject.transform.GetChild(i).transform.name == "video_btn")
			{
				video_btn_popup_obj.init(gameObject, gameObject.transform.GetChild(i).transform.gameObject, false, "refer_buy_character");

				GameObject amount_txt = helper.get_child(gameObject.transform.GetChild(i).transform.gameObject, "amount_txt");
				// The label reads as the free text followed by the video bonus in diamonds, " x10".
				string sText = string_localized.free() + " x" + Mathf.RoundToInt(constants.BONUS_VIDEO * constants.RATE_USD_UNIT);
				amount_txt.GetComponent<Text>().text = sText;
				amount_txt.GetComponent<Text>().color = constants.color_success();
			}

			if (gameObject.transform.GetChild(i).transform.name == "share_btn")
			{
		 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
		 		helper.get_child(gameObject.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = string_localized.share_to_facebook();

		 		GameObject share_btn = gameObject.transform.GetChild(i).transform.gameObject;
		 		// The delegate captures gc and character_data from this setup and reads the price
		 		// again on click; the button stays hidden until a buy succeeds.
		 		share_btn.GetComponent<Button>().onClick.AddListener(delegate
		 		{
		 			string message1 = string_localized.congratulations_();
					string message2 = string_localized.unlocked_successfully_();


					string message3 = string_localized.click_to_see();

		 			gc.share(message1, message2, character_data.units_price(), message3);
		 		});
			}
		}

		// Starting the beat clock here makes the first toggle come about half a second after
		// setup.
		time = Time.time;
	}

	void  buy_popup_beat ()
	{
		// If time is 3.0, a frame at 3.4 does nothing and a frame at 3.6 toggles the pointer and
		// resets time to 3.6.
		if (Time.time - time > time_beat)
		{
			time = Time.time;

			for (int i = 0; i < gameObject.transform.childCount; i++)
			{
				if (gameObject.transform.GetChild(i).transform.name == "instruction_pointer")
				{
			 		// Only the Image is toggled, so the pointer object stays active; the break
			 		// stops at the first match.
			 		gameObject.transform.GetChild(i).transform.GetComponent<Image>().enabled = !gameObject.transform.GetChild(i).transform.GetComponent<Image>().enabled;
			 		break;
				}
			}
		}
	}

	public void  buy ()
	{
		game_controller gc = game_controller.instance();
		gc.sound_click();

		// On failure this popup stays open and the shop is opened with the same refer tag.
		result result = gc.buy_character();
		
		if (!result.is_success)
		{
            gc.shop("refer_buy_character", true);
		}
		else
		{
			// Success hides price, lock, buy button and pointer, and shows the success background,
			// message, play button, its background and the share button.
			for (int i = 0; i < gameObject.transform.childCount; i++)
			{
				
				
				if (gameObject.transform.GetChild(i).transform.name == "bg_success")
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
				}

				if (gameObject.transform.GetChild(i).transform.name == "price_txt")
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
				}


				if (gameObject.transform.GetChild(i).transform.name == "lock" && result.is_success)
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
				}

				if (gameObject.transform.GetChild(i).transform.name == "buy_btn")
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
				}



				if (gameObject.transform.GetChild(i).transform.name == "message_txt")
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
		 			gameObject.transform.GetChild(i).transform.GetComponent<Text>().text = result.message;
		 			gameObject.transform.GetChild(i).transform.GetComponent<Text>().color = constants.color_success();
				}

				if (gameObject.transform.GetChild(i).transform.name == "instruction_pointer") 
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(false);
				}

				if (gameObject.transform.GetChild(i).transform.name == "play_btn")
				{
		 			gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
		 			// The listener is added only here, so play works only after a purchase
		 			// succeeds.
		 			gameObject.transform.GetChild(i).transform.gameObject.GetComponent<Button>().onClick.AddListener(play_after_buy_successful);
				}

				if (gameObject.transform.GetChild(i).transform.name == "play_bg")
				{
		 			gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
				}

				if (gameObject.transform.GetChild(i).transform.name == "share_btn")
				{
			 		gameObject.transform.GetChild(i).transform.gameObject.SetActive(true);
				}
			}
		}
	}

	void  play_after_buy_successful () 
	{
		// Cleared before back, so OnDestroy does not undo the new selection.
		is_need_set_character_selected_back = false;
		back();

		game_controller gc = game_controller.instance();
		gc.play("refer_buy_character");
	}
}
