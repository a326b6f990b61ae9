using System;
using System.Collections.Generic;
using CalviNor;
using PlayFab;

/// <summary>The player's account on the game server: the friend code, the friends and the data sent for them.</summary>
public class PlayFabManager : Singleton<PlayFabManager>
{
	public static event Action<object> OnFriendListUpdated = delegate { };
	public List<string> FriendGameData = new List<string>();

	public string SelfFriendCode { get { return PlayFabClientAPI.PlayFabId; } }

	public void UpdatePlayFabData()
	{
		PlayFabClientAPI.GetFriendsList(delegate (List<string> friends)
		{
			FriendGameData = friends;
			OnFriendListUpdated(friends);
		});
	}

	public void UpdateUserData()
	{
		var data = new Dictionary<string, string>();
		data["SpecialPeople"] = GameSave.SpecialPeopleCount.ToString();
		data["HighestInvestmentLevel"] = GameSave.HighestInvestmentLevel.ToString();
		PlayFabClientAPI.UpdateUserData(data, null);
	}
}
