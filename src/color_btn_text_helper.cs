using UnityEngine;
using UnityEngine.UI;

public class color_btn_text_helper : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		// Needs a Text component on this object.
		this.gameObject.GetComponent<Text>().color = constants.color_button_text();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
