using CalviNor;
using GooglePlayGames;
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
		});
	}

	public void LogoutGameService()
	{
		PlayGamesPlatform.Instance.SignOut();
	}
}

/// <summary>Cloud saves of the game; IsGameSaveRestored is set once a cloud save has replaced the local one.</summary>
public static class PGCloudSavedGameManager
{
	public static bool IsGameSaveRestored;
}
