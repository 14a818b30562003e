using UnityEngine;
using UnityEngine.UI;

public class color_btn_on_background : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<Text>().color = constants.color_btn_on_background();
		this.gameObject.AddComponent<Outline> ();
		this.gameObject.GetComponent<Outline> ().effectColor = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
