using UnityEngine;
using UnityEngine.UI;

public class color_btn_description_helper : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		// Needs a Text component on the same object.
		this.gameObject.GetComponent<Text>().color = constants.color_button_description();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
