using CalviNor;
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
		Assert.Equal(43, DataCenter.Instance.RealTimeCash);
		Assert.Equal(1, GameSave.TotalTapCount);
	}

	[Fact]
	public void MinerPurchasesCoolDownRaiseTheBaseBuildingAndStopAtMaxLevel()
	{
		DataCenter.Instance.RealTimeCash = 60000;
		Assert.True(ActionController.Instance.MinerPurchase());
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
		Assert.Equal(4450, DataCenter.Instance.RealTimeCash, 6);
	}

	[Fact]
	public void FailedContainerPurchaseStillCoolsDownAndExchangeNeedsGems()
	{
		Assert.False(ActionController.Instance.OfflineContainerPurchase());
		DataCenter.Instance.RealTimeCash = 1000;
		Assert.False(ActionController.Instance.OfflineContainerPurchase());
		Run("wait 0.3");
		Assert.True(ActionController.Instance.OfflineContainerPurchase());
		Assert.Equal(2, GameSave.OfflineContainerLevel);

		Assert.False(ActionController.Instance.Exchange(0));
		Assert.Equal("ConfirmPopup", PopupManager.Instance.transform.GetChild(0).gameObject.name);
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
		GameSave.LastPlayTime = System.DateTime.UtcNow.AddHours(-5);
		PlayerPrefs.Save();
		Restart();
		Assert.Equal(3600, DataCenter.Instance.RealTimeCash, 0);
	}
}
