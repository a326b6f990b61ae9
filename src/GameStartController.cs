using System;
using CalviNor;
using DalriTra;
using UnityEngine;

/// <summary>
/// Starts the game: applies the saved language, pays out what was earned while away, starts the
/// music unless it was turned off and lets the planet take input. It also hides and shows the main UI.
/// </summary>
public class GameStartController : MonoBehaviour
{
	public static GameStartController Instance;
	public GameObject mainUI;
	public GameObject socialSharingButton;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Localization.language = GameSave.Language;
		if (GameSave.LastPlayTime.Ticks > 0)
		{
			ActionController.Instance.OfflineClaimCalculation((int)(DateTime.UtcNow - GameSave.LastPlayTime).TotalSeconds);
			ActionController.Instance.CollectOfflineClaim();
		}
		if (GameSave.Music == 1)
		{
			// Song 0, as the settings menu's ToggleMusic starts it when no song was played yet.
			MusicPlayerNew.Instance.Play(0);
		}
		GameController.IsGameStart = true;
	}

	public void HideMainUI()
	{
		mainUI.SetActive(false);
	}

	public void ShowMainUI()
	{
		mainUI.SetActive(true);
	}

	public void ToggleSocialSharingButton(bool show)
	{
		socialSharingButton.SetActive(show);
	}
}
