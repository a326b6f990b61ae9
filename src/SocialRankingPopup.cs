/*
 * A ranking popup that shows a count of new friends and an alert object. It recomputes the count
 * on Init and on every friend-list or reward-collected event, and subscribes only while it is
 * enabled. Init also asks the helper to update its data.
 */
using CalviNor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SocialRankingPopup : SimplePopup
{
	[SerializeField]
	protected GameObject alter;

	[SerializeField]
	protected Text newFriendCount;

	public override void Init(PopupParams parameters)
	{
		base.Init(parameters);
		UpdateAvaliabilityOfNewFriend();
		Singleton<PlayFabHelper>.Instance.UpdatePlayFabData();
	}

	private void OnEnable()
	{
		EventManager.StartListening("FriendCodeRewardCollected", OnNewFriendUpdated);
		PlayFabManager.OnFriendListUpdated += OnNewFriendUpdated;
	}

	private void OnDisable()
	{
		EventManager.StopListening("FriendCodeRewardCollected", OnNewFriendUpdated);
		PlayFabManager.OnFriendListUpdated -= OnNewFriendUpdated;
	}

	protected void OnNewFriendUpdated(object result)
	{
		UpdateAvaliabilityOfNewFriend();
	}

	public void UpdateAvaliabilityOfNewFriend()
	{
		// Friend count plus one, minus collected rewards. For example, 3 friends and 2 collected
		// rewards give 2, which shows the alert. A result of 0 or less hides it, but the number is
		// still written.
		int newFriends = Singleton<PlayFabManager>.Instance.FriendGameData.Count + 1 - PlayFabHelper.FriendCodeRewardCollectedList.Count;
		alter.SetActive(newFriends > 0);
		newFriendCount.text = newFriends.ToString();
	}
}
