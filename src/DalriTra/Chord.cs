using System;

namespace DalriTra
{
	/// <summary>One chord of a song: when it starts in seconds, how long it lasts and its notes.</summary>
	[Serializable]
	public class Chord
	{
		public float time;
		public float duration;
		public int[] notes;
	}
}
