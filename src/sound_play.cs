/*
 * Plays clip once after time_wait seconds, survives scene loads, and removes itself after the clip
 * length, the delay and one more second.
 */
using UnityEngine;
using System.Collections;

public class sound_play : MonoBehaviour 
{
	public AudioClip clip;
	public float time_wait;
	private float time;
	private AudioSource audio_source;

	void  Start ()
	{
		time = Time.time;

		audio_source = gameObject.AddComponent<AudioSource>();

		audio_source.clip = clip;
		audio_source.volume = 1.0f;

		StartCoroutine(play_sound());
	}

	IEnumerator  play_sound ()
	{
		yield return new WaitForSeconds(time_wait);

		audio_source.Play();
	}

	void  Update ()
	{
		// With a 2 s clip and a 0.5 s wait, the object is destroyed after 3.5 s.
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
