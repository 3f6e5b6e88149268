using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioClip GamePlayMusic, countDown, buttonClick;
	public AudioSource gamePlayEffectsSource;

	// The music, played by this object's own AudioSource.
	public AudioClip gamePlayBGSound
	{
		get { return GetComponent<AudioSource>().clip; }
		set
		{
			AudioSource music = GetComponent<AudioSource>();
			music.clip = value;
			music.Play();
		}
	}
}
