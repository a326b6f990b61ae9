namespace PGMusic
{
	public class Song
	{
		public string name, artist, album;
		/// <summary>Length in seconds.</summary>
		public float duration;
	}
}
