using DalriTra;
using UnityEngine;

namespace PGMusic
{
	/// <summary>Counts a combo of taps on the music's beat; a tap off the beat, or with no music, ends it.</summary>
	public class TapWithBeat : MonoBehaviour
	{
		public static TapWithBeat instance;
		public float beatInterval = 0.5f;
		public float tolerance = 0.1f;
		public int combo;

		void Awake()
		{
			instance = this;
		}

		public void OnScreenClicked()
		{
			float offset = Time.time % beatInterval;
			bool onBeat = Mathf.Min(offset, beatInterval - offset) <= tolerance;
			combo = onBeat && MusicPlayerNew.Instance.audioIsPlaying() ? combo + 1 : 0;
		}
	}
}
