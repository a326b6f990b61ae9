/*
 * Checks menu and settings behaviour by clicking UI methods by name and sending escape presses
 * through the scene's command runner. Escape unwinds in order: newest popup first, then the open
 * menu, then a quit confirmation. The settings cases cover music, language, page navigation and
 * the popups for no network and an empty purchase restore.
 */
using CalviNor;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void EscapeClosesLastPopupThenMenuThenAsksToQuit()
	{
		// Menu 3 opens the store, and two popups are stacked above it.
		Run("click Game MenuController ShowMenu 3", "click Popups PopupManager showPopup SimplePopup", "click Popups PopupManager showPopup ConfirmPopup");
		Run("escape");
		Assert.Equal(new[] { "SimplePopup" }, Popups());
		Run("escape");
		Assert.Empty(Popups());
		Assert.Equal(MenuContent.Store, MenuController.Instance.CurrentMenu);
		Run("escape");
		Assert.Equal(MenuContent.Hiden, MenuController.Instance.CurrentMenu);
		// With nothing left open, escape asks to quit through a confirm popup.
		Run("escape");
		Assert.Equal(new[] { "ConfirmPopup" }, Popups());
	}

	[Fact]
	public void ConfirmingQuitEndsTheGameAndSaves()
	{
		// The tap earns one cash before escape opens the quit confirmation, so the restart shows
		// that confirming saved it.
		Run("tap 100 500", "wait 0.5", "escape", "click ConfirmPopup SimplePopup Confirm");
		Assert.True(Application.isQuitting);
		Restart();
		Assert.Equal(1, DataCenter.Instance.RealTimeCash);
		Assert.Equal(1, GameSave.TotalTapCount);
	}

	[Fact]
	public void EscapeDoesNothingDuringTutorialOrReset()
	{
		GameSave.IsTutorial = true;
		Run("click Popups PopupManager showPopup SimplePopup", "escape");
		Assert.Single(Popups());
		GameSave.IsTutorial = false;
		GameSave.IsResetGame = true;
		// During a reset neither press opens the quit confirmation.
		Run("escape", "escape");
		Assert.Empty(Popups());
	}

	[Fact]
	public void SettingMenuTogglesMusicAndSwitchesLanguage()
	{
		// Top button 0 toggles music: the first click turns it off and swaps the icon, and the
		// second turns it back on.
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickTopButton 0");
		Assert.Equal(0, GameSave.Music);
		Assert.Equal("music_off", SettingMenu.instance.Music.sprite.name);
		Run("click SettingMenu SettingMenu onClickTopButton 0");
		Assert.True(DalriTra.MusicPlayerNew.Instance.audioIsPlaying());
		// The wait lets the language switch finish before the saved language and the localized
		// text are read.
		Run("click SettingMenu SettingMenu onClickLanguageButton 1", "wait 1.1");
		Assert.Equal("French", GameSave.Language);
		Assert.Equal("Avis", Localization.Get("txt_notice"));
		Assert.Equal(new[] { "SettingMenu" }, Popups());
	}

	[Fact]
	public void MusicPlaysOnStartUnlessTurnedOff()
	{
		Assert.True(DalriTra.MusicPlayerNew.Instance.audioIsPlaying());
		// Turning music off is saved by the quit, so after the restart it stays silent.
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickTopButton 0", "quit");
		Restart();
		Assert.False(DalriTra.MusicPlayerNew.Instance.audioIsPlaying());
	}

	[Fact]
	public void SettingPagesGoBackAndNoNetworkWarns()
	{
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickBottomButton 10",
			"click SettingMenu SettingMenu OnClickHelpInfoButton 0");
		Assert.True(SettingMenu.instance.Page[5].activeSelf);
		// Escape walks back one settings page at a time, from 5 to 4 and then to the first page.
		Run("escape");
		Assert.True(SettingMenu.instance.Page[4].activeSelf);
		Run("escape");
		Assert.True(SettingMenu.instance.Page[0].activeSelf);
		Run("network off", "click SettingMenu SettingMenu onClickBottomButton 9");
		Assert.Equal(new[] { "SettingMenu", "SimplePopup" }, Popups());
		Assert.Equal("No internet connection", PopupManager.Instance.transform.GetChild(1).GetComponent<SimplePopup>().descriptionText.text);
	}

	[Fact]
	public void RestorePurchaseReportsNothingFound()
	{
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickBottomButton 3");
		var result = PopupManager.Instance.transform.GetChild(1).GetComponent<SimplePopup>();
		Assert.Equal("No purchases to restore", result.descriptionText.text);
		// Two children: the settings menu and the result popup.
		Assert.Equal(2, PopupManager.Instance.transform.childCount);
	}
}
