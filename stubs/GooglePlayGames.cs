// Stand-in for the Google Play Games plug-in: only the saved-game metadata interface the game
// implements. There is no Play Games service here.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		string CoverImageURL { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}
}

namespace GooglePlayGames
{
	/// <summary>Play Games sign-in: no account is signed in here, so signing in always fails.</summary>
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public bool IsAuthenticated() { return false; }
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void SignOut() { }
	}
}
