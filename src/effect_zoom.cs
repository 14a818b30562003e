using UnityEngine;

/// <summary>
/// A short pulse of the object's scale, then the effect removes itself.
/// </summary>
public class effect_zoom : MonoBehaviour
{
	float duration = 0.4f;
	float time_start;
	Vector3 scale;

	void Start()
	{
		time_start = Time.time;
		scale = transform.localScale;
	}

	void Update()
	{
		float progress = (Time.time - time_start) / duration;
		if (progress >= 1)
		{
			transform.localScale = scale;
			Destroy(this);
			return;
		}
		transform.localScale = scale * (1 + 0.3f * Mathf.Sin(progress * Mathf.PI));
	}
}
