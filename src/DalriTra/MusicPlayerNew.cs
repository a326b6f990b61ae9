using CalviNor;
using UnityEngine;

namespace DalriTra
{
	/// <summary>The background music: plays a song by index, pauses and resumes around video ads.</summary>
	public class MusicPlayerNew : Singleton<MusicPlayerNew>
	{
		public int LastSongIndex = -1;
		bool playing, paused;

		public void Play(int index)
		{
			LastSongIndex = index;
			playing = true;
			paused = false;
			Debug.Log("Music: playing song " + index);
		}

		public void Stop()
		{
			playing = paused = false;
			Debug.Log("Music: stopped");
		}

		public void stopAudio()
		{
			Stop();
		}

		public void pauseAudio()
		{
			paused = playing;
			playing = false;
		}

		/// <summary>Resumes only what pauseAudio paused.</summary>
		public void resumeAudio()
		{
			playing = playing || paused;
			paused = false;
		}

		public bool audioIsPlaying()
		{
			return playing;
		}
	}
}
