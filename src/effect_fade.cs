/*
 * Fades the alpha of the object's Image and Text a step each frame, and deactivates the object at
 * the end of a fade-out. A fade-in starts from transparent only when the object was inactive, so a
 * half-faded object resumes from its current alpha.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the object's image and text in or out; at the end of a fade-out the object is inactive.
/// </summary>
public class effect_fade : MonoBehaviour
{
	float duration = 0.3f;
	float alpha = 1;
	int direction = 0;

	public static void init(GameObject go)
	{
		if (go.GetComponent<effect_fade>() == null)
		{
			go.AddComponent<effect_fade>();
		}
	}

	public void show_fade_in()
	{
		if (!gameObject.activeSelf)
		{
			alpha = 0;
			set_alpha();
		}
		gameObject.SetActive(true);
		direction = 1;
	}

	public void hide_fade_out()
	{
		direction = -1;
	}

	void Update()
	{
		if (direction == 0)
		{
			return;
		}
		// Each frame moves alpha by deltaTime/duration, so a full fade takes 0.3 s; at 60 frames
		// per second one step is about 0.056.
		alpha = Mathf.Clamp01(alpha + direction * Time.deltaTime / duration);
		set_alpha();
		if (direction < 0 && alpha <= 0)
		{
			direction = 0;
			gameObject.SetActive(false);
		}
		else if (direction > 0 && alpha >= 1)
		{
			direction = 0;
		}
	}

	void set_alpha()
	{
		Image image = GetComponent<Image>();
		if (image != null)
		{
			image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
		}
		Text text = GetComponent<Text>();
		if (text != null)
		{
			text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
		}
	}
}
