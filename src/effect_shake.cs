using UnityEngine;

/// <summary>
/// A small shake of the object, repeated every two seconds.
/// </summary>
public class effect_shake : MonoBehaviour
{
	float period = 2f;
	float shake_time = 0.5f;
	float time_start;

	void Start()
	{
		time_start = Time.time;
	}

	void Update()
	{
		float t = (Time.time - time_start) % period;
		float angle = t < shake_time ? 10 * Mathf.Sin(t * 40) : 0;
		transform.localEulerAngles = new Vector3(0, 0, angle);
	}
}
