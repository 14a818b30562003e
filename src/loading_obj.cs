using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown while waiting for an answer, with its message.
/// </summary>
public class loading_obj : MonoBehaviour
{
	public string message = "";

	void Start()
	{
		helper.get_child(gameObject, "message_txt").GetComponent<Text>().text = message;
	}
}
