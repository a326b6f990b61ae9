/*
 * Drives the game's economy through scripted input and direct calls to the action controller, then
 * checks cash, save fields and popups. Each case starts from the empty save the shared base
 * prepares, so amounts such as one cash per tap count from zero, and Restart reloads the scene
 * from what a quit saved.
 */
using UnityEngine;
using Xunit;

public class EconomyTests : Session
{
	[Fact]
	public void TapOnScreenEarnsTapIncomeAndCounts()
	{
		Run("tap 100 500", "wait 0.5");
		Assert.Equal(1, DataCenter.Instance.RealTimeCash);
		Assert.Equal(1, ActionController.Instance.TapCount);
	}

	[Fact]
	public void InvestmentPurchaseTakesPriceOrIsRefused()
	{
		Assert.False(ActionController.Instance.InvestmentPurchase(1));
		DataCenter.Instance.RealTimeCash = 20;
		Assert.True(ActionController.Instance.InvestmentPurchase(1));
		// The level-one investment costs 15 here: 20 minus the price leaves 5.
		Assert.Equal(5, DataCenter.Instance.RealTimeCash, 6);
		Assert.Equal(1, GameSave.GetInvestmentAmountByKey(1));
		Run("wait 1");
		Assert.True(DataCenter.Instance.RealTimeCash > 5.9);
	}

	[Fact]
	public void GameSavedOnQuitIsReadBackOnNextStart()
	{
		DataCenter.Instance.RealTimeCash = 42;
		Run("tap 100 500", "wait 0.5", "quit");
		Restart();
		// The 42 set before the tap plus the one cash the tap earned.
		Assert.Equal(43, DataCenter.Instance.RealTimeCash);
		Assert.Equal(1, GameSave.TotalTapCount);
	}

	[Fact]
	public void MinerPurchasesCoolDownRaiseTheBaseBuildingAndStopAtMaxLevel()
	{
		DataCenter.Instance.RealTimeCash = 60000;
		Assert.True(ActionController.Instance.MinerPurchase());
		// A second purchase straight after the first is refused by the cooldown, and each 0.3
		// second wait clears it.
		Assert.False(ActionController.Instance.MinerPurchase());
		for (int i = 0; i < 3; i++)
		{
			Run("wait 0.3");
			Assert.True(ActionController.Instance.MinerPurchase());
		}
		Run("wait 0.3");
		Assert.False(ActionController.Instance.MinerPurchase());
		Assert.Equal(5, GameSave.MinerLevel);
		Assert.Equal(3, GameSave.BaseBuildingLevel);
		// Four purchases take the miner from level 1 to 5 and cost 60000 minus 4450, that is
		// 55550, in all.
		Assert.Equal(4450, DataCenter.Instance.RealTimeCash, 6);
	}

	[Fact]
	public void FailedContainerPurchaseStillCoolsDownAndExchangeNeedsGems()
	{
		Assert.False(ActionController.Instance.OfflineContainerPurchase());
		DataCenter.Instance.RealTimeCash = 1000;
		// Refused even though 1000 is enough, because the failed attempt above started the
		// cooldown.
		Assert.False(ActionController.Instance.OfflineContainerPurchase());
		Run("wait 0.3");
		Assert.True(ActionController.Instance.OfflineContainerPurchase());
		Assert.Equal(2, GameSave.OfflineContainerLevel);

		Assert.False(ActionController.Instance.Exchange(0));
		Assert.Equal(new[] { "ConfirmPopup" }, Popups());
		GameSave.Gem = 10;
		Assert.True(ActionController.Instance.Exchange(0));
		Assert.Equal(0, GameSave.Gem);
		Assert.Equal(600, DataCenter.Instance.RealTimeCash, 6);
	}

	[Fact]
	public void OfflineClaimOnStartIsBoundedByTheContainerHours()
	{
		DataCenter.Instance.RealTimeCash = 15;
		ActionController.Instance.InvestmentPurchase(1);
		Run("quit");
		// Moved back five hours after the quit so the restart sees a long absence, and saving
		// makes the change survive the reload.
		GameSave.LastPlayTime = System.DateTime.UtcNow.AddHours(-5);
		PlayerPrefs.Save();
		Restart();
		Assert.Equal(3600, DataCenter.Instance.RealTimeCash, 0);
	}

	[Fact]
	public void GemsBuyCharactersAchievementsPayAndPeopleAreCounted()
	{
		GameSave.Gem = 30;
		int reminder;
		Assert.False(ActionController.Instance.TryPurchareCharacter(new CharacterItemData { Price = 50 }, out reminder));
		// The reminder is the shortfall: the price of 50 minus the 30 gems held.
		Assert.Equal(20, reminder);
		ActionController.Instance.CollectAchievementReward();
		// With a price of 31 and gems ending at 0, the achievement reward must bring the balance
		// from 30 to exactly 31.
		Assert.True(ActionController.Instance.TryPurchareCharacter(new CharacterItemData { Price = 31 }, out reminder));
		Assert.Equal(0, GameSave.Gem);

		ActionController.Instance.AddPeople(2, false);
		ActionController.Instance.AddPeople(7, true);
		Assert.Equal(1, GameSave.GetPeopleByKey(2));
		Assert.Equal(1, GameSave.SpecialPeopleCount);

		DataCenter.Instance.RealTimeCash = 100;
		ActionController.Instance.LoseMainCurrencyWithModifier(0.1, ActionSource.Purchase);
		// The modifier 0.1 takes a tenth of the 100 held.
		Assert.Equal(90, DataCenter.Instance.RealTimeCash, 6);
	}

	[Fact]
	public void ResetGameClearsProgressAndCountsOnlyEffectiveResets()
	{
		DataCenter.Instance.RealTimeCash = 100;
		Assert.True(ActionController.Instance.MinerPurchase());
		// The highest investment level is still below the effective threshold, so this reset
		// clears progress without being counted.
		ActionController.Instance.ResetGame();
		Assert.Equal(0, ResetGameController.EffectiveResetCount);
		Assert.Equal(1, GameSave.MinerLevel);
		Assert.Equal(4, GameSave.UIBg);
		GameSave.HighestInvestmentLevel = GameSetting.EffectiveResetGameLevel;
		GameSave.SetInvestmentAmountByKey(5, 3);
		ActionController.Instance.ResetGame();
		Assert.Equal(1, ResetGameController.EffectiveResetCount);
		Assert.Equal(0, GameSave.GetInvestmentAmountByKey(5));
		Assert.Equal(0, DataCenter.Instance.RealTimeCash);
	}
}
