// Stand-in for the Unity engine's Animation, AudioSource and AudioClip. Nothing is drawn or heard:
// a clip plays for 0.5 s of the engine's clock, and each sound played unmuted prints one line.
using System;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public const float ClipLength = 0.5f;
		/// <summary>The default clip, played when the object is enabled (set by the scene).</summary>
		public string clip;
		private string playing;
		private double end;

		public bool isPlaying { get { return playing != null && Engine.time < end - 1e-6; } }
		public bool IsPlaying(string name) { return isPlaying && playing == name; }

		public bool Play(string name)
		{
			playing = name;
			end = Engine.time + ClipLength;
			return true;
		}

		public void Stop() { playing = null; }

		private void OnEnable() { if (clip != null) Play(clip); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void Play() { Sound(clip); }
		public void Pause() { }
		public void PlayOneShot(AudioClip oneShot) { Sound(oneShot); }

		private void Sound(AudioClip c)
		{
			if (!mute && c != null) Console.WriteLine("[sound] " + c.name);
		}
	}
}
