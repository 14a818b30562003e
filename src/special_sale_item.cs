using UnityEngine;

/// <summary>
/// The beginner pack's slot of the shop: hidden for good once the pack is bought.
/// </summary>
public class special_sale_item : MonoBehaviour
{
	const string IS_BEGINNER_FIELD = "IS_BEGINNER_FIELD";

	public static bool is_beginner
	{
		get { return PlayerPrefs.GetInt(IS_BEGINNER_FIELD, 0) == 1; }
		set { PlayerPrefs.SetInt(IS_BEGINNER_FIELD, value ? 1 : 0); }
	}

	void Start()
	{
		if (is_beginner)
		{
			gameObject.SetActive(false);
		}
	}
}
