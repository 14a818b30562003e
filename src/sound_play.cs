using UnityEngine;
using System.Collections;

/// <summary>
/// Plays clip once after time_wait seconds, then removes itself; survives scene loads so the sound
/// is not cut off.
/// </summary>
public class sound_play : MonoBehaviour 
{
	public AudioClip clip;
	public float time_wait;
	private float time;
	private AudioSource ass;

	void  Start ()
	{
		time = Time.time;

		ass = gameObject.AddComponent<AudioSource>();

		ass.clip = clip;
		ass.volume = 1.0f;

		StartCoroutine(play_sound());
	}

	IEnumerator  play_sound ()
	{
		yield return new WaitForSeconds(time_wait);

		ass.Play();
	}

	void  Update ()
	{
		// One second of slack past delay plus clip length; clip must be set or this throws every
		// frame.
		if (Time.time - time > clip.length + 1 + time_wait)
		{
			Destroy(gameObject);
		}
	}

	void  Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
}
