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
}
