/*
 * Releases a sprite into physics after a delay and removes it once it leaves the screen. Update
 * checks the screen bounds every frame, then, once time_waiting seconds have passed since Start,
 * adds a Rigidbody2D with the given gravity scale and, unless a falling-only or raising-only flag
 * is set, pushes it in a random direction.
 */
using System.Collections.Generic;
using UnityEngine;

public class game_over_item_obj : MonoBehaviour 
{
	public float time_waiting;
	public float gravity;
	public bool is_falling_only;
	public bool is_raising_only;

	private float time;

	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		check_moving_off_screen ();

		if (Time.time - time > time_waiting) {
			// The null check makes the body, and the push, happen only once.
			if (gameObject.GetComponent<Rigidbody2D> () == null) {
				gameObject.AddComponent<Rigidbody2D> ();
				gameObject.GetComponent<Rigidbody2D> ().gravityScale = gravity;

				if (!is_falling_only && !is_raising_only) {
					List<Vector2> list = game_model.random_force ();

					gameObject.GetComponent<Rigidbody2D> ().AddForce (list [0]);
					if (list.Count >= 2) {
						gameObject.GetComponent<Rigidbody2D> ().AddForce (list [1]);
					}
				}
			}
		}
	}

	private void check_moving_off_screen()
	{
		Vector3 pos = Camera.main.WorldToScreenPoint (this.transform.position);
		bool is_out_of_view = false;

		// Left always counts; right and bottom count only when not raising-only, and top only when
		// raising-only.
		if (pos.x < 0) {
			print ("Left bounds");
			is_out_of_view = true;
		} else if ((pos.x > Screen.width)&&(!is_raising_only)) {
			print ("Right bounds");
			is_out_of_view = true;
		} else if((pos.y<0)&&(!is_raising_only)) {
			print ("bottom bounds");
			is_out_of_view = true;
		} else if((pos.y > Screen.height)&&(is_raising_only)) {
			print ("top bounds");
			is_out_of_view = true;
		}

		if (is_out_of_view) {
			Destroy(this.gameObject);
		}
	}
}
