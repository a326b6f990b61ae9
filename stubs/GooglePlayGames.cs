// Stand-in for the Google Play Games plug-in and its service: Authenticate signs in a local player,
// the achievements and leaderboards screens are only logged, and saved games are kept by name, with
// their data and metadata, in PlayGamesSavedGames.json under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames.BasicApi.SavedGame;
using Newtonsoft.Json;
using UnityEngine;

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

	public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3 }

	public interface ISavedGameClient
	{
		/// <summary>The saved game's data; empty when nothing was saved under that name.</summary>
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		static bool authenticated;
		readonly SavedGameClient savedGame = new SavedGameClient();

		public bool IsAuthenticated() { return authenticated; }
		/// <summary>
		/// This succeeds at once, with no sign-in screen and no failure path; the real call can
		/// fail or be cancelled.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
		public void SignOut() { authenticated = false; }
		public void ShowAchievementsUI() { Debug.Log("Play Games: achievements shown"); }
		public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards shown"); }
		public ISavedGameClient SavedGame { get { return savedGame; } }

		class StoredGame : ISavedGameMetadata
		{
			public bool IsOpen { get { return true; } }
			public string Filename { get; set; }
			public string Description { get; set; }
			public string CoverImageURL { get; set; }
			public TimeSpan TotalTimePlayed { get; set; }
			public DateTime LastModifiedTimestamp { get; set; }
			public byte[] Data { get; set; }
		}

		class SavedGameClient : ISavedGameClient
		{
			static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayGamesSavedGames.json"); } }

			static Dictionary<string, StoredGame> Load()
			{
				return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, StoredGame>>(File.ReadAllText(FilePath)) : new Dictionary<string, StoredGame>();
			}

			/// <summary>
			/// The save is looked up by Filename alone from any metadata passed in; the real client
			/// needs metadata from a game opened through it first.
			/// </summary>
			public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
			{
				StoredGame game;
				if (!authenticated) completedCallback(SavedGameRequestStatus.AuthenticationError, null);
				else completedCallback(SavedGameRequestStatus.Success, Load().TryGetValue(metadata.Filename, out game) ? game.Data : new byte[0]);
			}

			public void CommitUpdate(ISavedGameMetadata metadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				if (!authenticated)
				{
					callback(SavedGameRequestStatus.AuthenticationError, null);
					return;
				}
				var games = Load();
				var game = games[metadata.Filename] = new StoredGame
				{
					Filename = metadata.Filename, Description = metadata.Description, CoverImageURL = metadata.CoverImageURL,
					TotalTimePlayed = metadata.TotalTimePlayed, LastModifiedTimestamp = metadata.LastModifiedTimestamp, Data = updatedBinaryData
				};
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllText(FilePath, JsonConvert.SerializeObject(games));
				callback(SavedGameRequestStatus.Success, game);
			}
		}
	}
}
