using UnityEngine;

/// <summary>
/// Destroys the object one second after Start, but only when is_show_position is set.
/// </summary>
public class help_obj : MonoBehaviour 
{
	public bool is_show_position = false;

	private float life_time_show_position = 1;
	private float time;

	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (is_show_position) 
		{
			// The time is measured from Start, so setting the flag later may destroy the object on
			// the next frame.
			if (Time.time - time > life_time_show_position) {
				Destroy (this.gameObject);
			}
		}
	}
}
