using System;
using System.Text;
using CalviNor;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

/// <summary>
/// Google Play Games sign-in. LoginInWithAction signs in, then runs the action the caller asked
/// for: 0 only signs in, 1 shows achievements, 2 leaderboards, 3 saves to and 4 loads from the cloud.
/// </summary>
public class GPGSController : Singleton<GPGSController>
{
	public bool Authenticated { get { return PlayGamesPlatform.Instance.IsAuthenticated(); } }

	public void LoginInWithAction(int action)
	{
		PlayGamesPlatform.Instance.Authenticate(delegate (bool success)
		{
			Debug.Log(success ? "GPGSController: signed in, action " + action : "GPGSController: sign-in failed, not signed in");
			if (!success)
			{
				return;
			}
			switch (action)
			{
				case 1:
					PlayGamesPlatform.Instance.ShowAchievementsUI();
					break;
				case 2:
					PlayGamesPlatform.Instance.ShowLeaderboardUI();
					break;
				case 3:
					PGCloudSavedGameManager.SaveGame();
					break;
				case 4:
					PGCloudSavedGameManager.LoadGame();
					break;
			}
		});
	}

	public void LogoutGameService()
	{
		PlayGamesPlatform.Instance.SignOut();
		Debug.Log("GPGSController: signed out");
	}
}

/// <summary>Cloud saves of the game; IsGameSaveRestored is set once a cloud save has replaced the local one.</summary>
public static class PGCloudSavedGameManager
{
	public static bool IsGameSaveRestored;
	const string FileName = "GameSave";

	/// <summary>Describes the save held now.</summary>
	static CloudSaveMeta Metadata()
	{
		var description = "Cash " + GameSave.Cash + ", gems " + GameSave.Gem;
		return new CloudSaveMeta(true, FileName, description, string.Empty, TimeSpan.FromSeconds(Time.realtimeSinceStartup), DateTime.UtcNow);
	}

	/// <summary>Writes the save, with the cash and taps held now, as the cloud's saved game.</summary>
	public static void SaveGame()
	{
		ActionController.Instance.LowFrequencyUpdate();
		var data = Encoding.UTF8.GetBytes(GameSave.ToJson(DataCenter.Instance.InvestmentIds));
		PlayGamesPlatform.Instance.SavedGame.CommitUpdate(Metadata(), data, delegate (SavedGameRequestStatus status, ISavedGameMetadata saved)
		{
			Debug.Log(status == SavedGameRequestStatus.Success ? "PGCloudSavedGameManager: saved to the cloud: " + saved.Description : "PGCloudSavedGameManager: cloud save failed: " + status);
		});
	}

	/// <summary>Replaces the local save with the cloud's; the game runs on it from the next start.</summary>
	public static void LoadGame()
	{
		PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(Metadata(), delegate (SavedGameRequestStatus status, byte[] data)
		{
			if (status != SavedGameRequestStatus.Success || data.Length == 0)
			{
				Debug.Log(status == SavedGameRequestStatus.Success ? "PGCloudSavedGameManager: no cloud save to load" : "PGCloudSavedGameManager: cloud load failed: " + status);
				return;
			}
			GameSave.FromJson(Encoding.UTF8.GetString(data));
			PlayerPrefs.Save();
			IsGameSaveRestored = true;
			Debug.Log("PGCloudSavedGameManager: cloud save loaded: cash " + GameSave.Cash);
		});
	}
}
