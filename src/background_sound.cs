using UnityEngine;

/// <summary>
/// The music: one clip for the map, one for a round, one for a win, each at the music volume times
/// its adjustment.
/// </summary>
public class background_sound : MonoBehaviour
{
	public static background_sound Instance;

	public AudioClip music_normal;
	public AudioClip music_playing;
	public AudioClip music_success;

	AudioSource source;
	float music_volume = constants.MUSIC_DEFAULT;
	float percent_adjust = constants.MUSIC_NORMAL_PERCENT_ADJUST;

	void Awake()
	{
		Instance = this;
		source = gameObject.AddComponent<AudioSource>();
		change_normal();
	}

	public void set_music_volume(float volume)
	{
		music_volume = volume;
		source.volume = music_volume * percent_adjust;
	}

	public void change_normal()
	{
		play(music_normal, constants.MUSIC_NORMAL_PERCENT_ADJUST);
	}

	public void change_playing()
	{
		play(music_playing, constants.MUSIC_PLAYING_PERCENT_ADJUST);
	}

	public void change_success()
	{
		play(music_success, constants.MUSIC_SUCCESS_PERCENT_ADJUST);
	}

	void play(AudioClip clip, float adjust)
	{
		percent_adjust = adjust;
		source.clip = clip;
		source.volume = music_volume * percent_adjust;
		source.Play();
	}
}
