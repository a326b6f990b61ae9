// Stand-in for the PlayFab game server: this player's id (PLAYFAB_ID setting, default "LOCALPLAYER"),
// friends and user data are kept in memory on this machine; nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace PlayFab
{
	public static class PlayFabClientAPI
	{
		public static string PlayFabId = Environment.GetEnvironmentVariable("PLAYFAB_ID") ?? "LOCALPLAYER";
		public static readonly Dictionary<string, string> UserData = new Dictionary<string, string>();
		static readonly List<string> friends = new List<string>();

		/// <summary>Adds a friend by id; the player, or a friend already added, is refused.</summary>
		public static void AddFriend(string friendPlayFabId, Action<bool> callback)
		{
			var added = friendPlayFabId != PlayFabId && !friends.Contains(friendPlayFabId);
			if (added) friends.Add(friendPlayFabId);
			callback(added);
		}

		public static void GetFriendsList(Action<List<string>> callback) { callback(new List<string>(friends)); }

		public static void UpdateUserData(Dictionary<string, string> data, Action callback)
		{
			foreach (var pair in data) UserData[pair.Key] = pair.Value;
			if (callback != null) callback();
		}
	}
}
