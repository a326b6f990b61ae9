/*
 * Exercises the store, analytics, age rating, remote credit, deep link and cloud save paths, with
 * their platform plugins answering locally. Results are read from the debug log, reported app
 * events and save fields, and several cases restart the scene to show what a later launch reads
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using Muneris.Appevent;
using UnityEngine;
using Xunit;

public class PluginTests : Session
{
	[Fact]
	public void IapPurchaseAnswersUnpaidAndShowsFailure()
	{
		GameSave.Gem = 0;
		// Supercharge 2 goes through in-app purchase; the purchase comes back unpaid, so a failure
		// popup appears and no lasting bonus is granted.
		ActionController.Instance.SuperchargePurchase(2);
		Assert.Contains("IAP fail!", Debug.Lines);
		var popups = CalviNor.PopupManager.Instance.transform;
		Assert.Equal(1, popups.childCount);
		Assert.Equal("SimplePopup", popups.GetChild(0).gameObject.name);
		Assert.False(GameSave.DoubleGemsForever);
	}

	[Fact]
	public void ProductPricesAndAppEventsComeThroughTheStore()
	{
		Assert.Equal("4.99", DataCenter.ProductLocalPriceList["double_gems_forever"]);
		DataCenter.Instance.RealTimeCash = 20;
		ActionController.Instance.InvestmentPurchase(1);
		var e = AppEvents.Reported.Last();
		Assert.Equal("invest_building_1", e.Name);
		Assert.Equal("1", e.Parameters["level"]);
	}

	[Fact]
	public void CoppaCountryDecidesAgeRating()
	{
		GameSave.GeoIpLocationCountryCode = "us";
		Assert.True(PluginWrapper.Instance.IsCountryInCOPPAList());
		GameSave.GeoIpLocationCountryCode = "gb";
		Assert.False(PluginWrapper.Instance.IsCountryInCOPPAList());
		// Clearing the cached list makes the next check read the list saved as JSON, where "gb"
		// now counts.
		PluginWrapper.COPPACountryList = null;
		GameSave.COPPACountries = "{\"gb\":true}";
		Assert.True(PluginWrapper.Instance.IsCountryInCOPPAList());
		Assert.False(PluginWrapper.Instance.IsVideoAvailable);
	}

	[Fact]
	public void CachedRemoteCreditsAreCollectedOnce()
	{
		var credits = new RemoteCreditCollection("");
		credits.RemoteCreditList.Add(new RemoteCredit("Gems", "gift", 5, "support"));
		credits.RemoteCreditList.Add(new RemoteCredit("DoubleGemsForever", null, 1, "iap"));
		GameSave.CachedRemoteCredits = credits.ToString();
		// Saved before the restart so the credits are found at startup, and the wait gives them
		// time to be applied.
		PlayerPrefs.Save();
		Restart();
		Run("wait 1.1");
		Assert.True(GameSave.DoubleGemsForever);
		Assert.Equal(5, GameSave.Gem);
		// Each credit is applied once: the gems and the lifetime purchase land and the cache is
		// emptied.
		Assert.Equal("", GameSave.CachedRemoteCredits);
		Assert.Equal("gift", new RemoteCreditCollection(credits.ToString()).RemoteCreditList[0].Message);
	}

	[Fact]
	public void DeepLinkFriendCodeBecomesFriend()
	{
		System.Environment.SetEnvironmentVariable("BRANCH_OPEN_LINK", "FRIEND1");
		Restart();
		// Cleared right after the restart so later launches do not open the same link again.
		System.Environment.SetEnvironmentVariable("BRANCH_OPEN_LINK", null);
		Assert.Contains("FRIEND1", PlayFabHelper.FriendWaitingList);
		Run("click Popups PopupManager showPopup SocialRankingPopup");
		Assert.Contains("FRIEND1", PlayFabManager.Instance.FriendGameData);
		// The friend bonus grows linearly: 1 plus the rate for each friend in the game data.
		Assert.Equal(1 + DataCenter.FriendBonusRate * PlayFabManager.Instance.FriendGameData.Count, DataCenter.Instance.FriendBonus, 6);
	}

	[Fact]
	public void CloudSaveLoadedOverLaterProgressIsReadOnNextStart()
	{
		Run("tap 100 500", "wait 0.5", "click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickCloudButton 0",
			"tap 100 500", "tap 100 500", "wait 0.5", "click SettingMenu SettingMenu onClickCloudButton 1", "wait 10", "quit");
		Assert.Equal(3, DataCenter.Instance.RealTimeCash);
		Restart();
		Assert.Equal(1, DataCenter.Instance.RealTimeCash);
		Assert.Equal(1, GameSave.TotalTapCount);
	}

	[Fact]
	public void CloudLoadWithNoSaveChangesNothingAndSignOutSignsIn()
	{
		DataCenter.Instance.RealTimeCash = 5;
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickCloudButton 1", "quit");
		Assert.Contains("PGCloudSavedGameManager: no cloud save to load", Debug.Lines);
		Assert.False(PGCloudSavedGameManager.IsGameSaveRestored);
		// Cash is saved as a string, so an unchanged 5 reads back as "5".
		Assert.Equal("5", GameSave.Cash);
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickBottomButton 9");
		Assert.False(GPGSController.Instance.Authenticated);
		// Bottom button 9 toggles sign-in: the first press signs out and the second signs back in.
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickBottomButton 9");
		Assert.True(GPGSController.Instance.Authenticated);
	}
}
