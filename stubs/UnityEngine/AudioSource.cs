// Stand-in for the Unity engine's AudioSource and AudioClip: no sound plays here; a source keeps what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		float sourceVolume = 1;
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public float volume
		{
			get { return sourceVolume; }
			set { sourceVolume = Mathf.Clamp(value, 0, 1); }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}
	}
}
