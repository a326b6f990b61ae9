using System.Collections.Generic;
using CalviNor;
using PlayFab;
using UnityEngine;

/// <summary>
/// Friend codes from deep links wait in FriendWaitingList until the next UpdatePlayFabData adds
/// them as friends. SetDataTimeout(true) marks the user data as changed, so that call sends it too.
/// </summary>
public class PlayFabHelper : Singleton<PlayFabHelper>
{
	public static readonly List<string> FriendWaitingList = new List<string>();
	public static readonly List<string> FriendCodeRewardCollectedList = new List<string>();
	static bool dataTimeout;

	public static void AddFriendWaitingList(string friendCode)
	{
		if (!FriendWaitingList.Contains(friendCode))
		{
			FriendWaitingList.Add(friendCode);
		}
	}

	public static void SetDataTimeout(bool timeout)
	{
		dataTimeout = timeout;
	}

	public void UpdateUserData()
	{
		PlayFabManager.Instance.UpdateUserData();
	}

	public void UpdatePlayFabData()
	{
		foreach (var friendCode in FriendWaitingList)
		{
			PlayFabClientAPI.AddFriend(friendCode, delegate (bool added)
			{
				Debug.Log("PlayFabHelper: friend " + friendCode + (added ? " added" : " not added"));
			});
		}
		FriendWaitingList.Clear();
		if (dataTimeout)
		{
			UpdateUserData();
			dataTimeout = false;
		}
		PlayFabManager.Instance.UpdatePlayFabData();
	}
}
