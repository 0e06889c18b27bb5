// Stand-in for the Unity engine's audio device (AudioSource, AudioListener). Nothing is heard: each
// clip started is written as one console line, and a source keeps the time of its clip so that
// isPlaying and time answer as the device would.
using System;

namespace UnityEngine
{
	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : MonoBehaviour
	{
		AudioClip _clip;

		bool playing;

		/// <summary>
		/// Position in the clip at playStart.
		/// </summary>
		float offset;

		float playStart;

		public float volume = 1f;

		public float pitch = 1f;

		public bool mute;

		/// <summary>
		/// Another clip stops the source and rewinds it.
		/// </summary>
		public AudioClip clip
		{
			get { return _clip; }
			set
			{
				if (value != _clip)
				{
					Stop();
				}
				_clip = value;
			}
		}

		public float time
		{
			get { return playing ? Math.Min(offset + Math.Max(0f, Time.time - playStart), _clip == null ? 0f : _clip.length) : offset; }
			set
			{
				offset = value;
				playStart = Time.time;
			}
		}

		/// <summary>
		/// From the (delayed) start until the rest of the clip has played.
		/// </summary>
		public bool isPlaying
		{
			get { return playing && _clip != null && offset + (Time.time - playStart) < _clip.length; }
		}

		public void Play()
		{
			PlayDelayed(0f);
		}

		/// <summary>
		/// Starts from time, or from the beginning when the clip has played to its end.
		/// </summary>
		public void PlayDelayed(float delay)
		{
			float from = time;
			offset = _clip != null && from < _clip.length ? from : 0f;
			playStart = Time.time + delay;
			playing = true;
			Write(_clip, volume);
		}

		public void Stop()
		{
			playing = false;
			offset = 0f;
		}

		public void Pause()
		{
			offset = time;
			playing = false;
		}

		/// <summary>
		/// Layers the clip over what plays, without changing clip, time or isPlaying.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Write(clip, volumeScale);
		}

		void Write(AudioClip played, float playedVolume)
		{
			Console.WriteLine("[audio] " + name + ": " + (played == null ? "(no clip)" : played.name) + " volume " + playedVolume.ToString("0.##") + " pitch " + pitch.ToString("0.###"));
		}
	}
}
