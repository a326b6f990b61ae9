using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The economy's rules and the cash held in memory. Prices, incomes and levels come from
/// Resources/GameData.json; what the player owns comes from GameSave.
/// </summary>
public class DataCenter : MonoBehaviour
{
	public static DataCenter Instance;
	/// <summary>Local store prices by product id, as the store lists them.</summary>
	public static Dictionary<string, string> ProductLocalPriceList = new Dictionary<string, string>();
	/// <summary>Each friend adds this share to the investment income.</summary>
	public const double FriendBonusRate = 0.1;

	public double RealTimeCash;
	public List<Miner> MinerList;
	public List<SuperCharge> SuperChargeList;
	public double FriendBonus = 1;
	GameData data;
	double pendingOfflineClaim;

	void Awake()
	{
		Instance = this;
		data = JsonConvert.DeserializeObject<GameData>(Resources.Load<TextAsset>("GameData").text);
		MinerList = data.Miners;
		SuperChargeList = data.SuperCharges;
		RealTimeCash = double.Parse(GameSave.Cash);
	}

	public int MaxMinerLevel { get { return MinerList.Count; } }
	public int MaxOfflineContainerLevel { get { return data.OfflineContainers.Count; } }
	public IEnumerable<int> InvestmentIds { get { return data.Investments.Select(i => i.Id); } }

	/// <summary>Cash per second from the investments owned.</summary>
	public double GetIncreaseByInvestment()
	{
		double income = data.Investments.Sum(i => i.Income * GameSave.GetInvestmentAmountByKey(i.Id));
		return income * FriendBonus * BonusEffectController.InvestmentMultiplier;
	}

	/// <summary>The cash one tap earns at the miner's level.</summary>
	public double TapIncome()
	{
		return MinerList[GameSave.MinerLevel - 1].TapIncome * BonusEffectController.TapMultiplier;
	}

	/// <summary>Credits one tap's income and returns it.</summary>
	public double TapIncreasePerTap()
	{
		var income = TapIncome();
		RealTimeCash += income;
		return income;
	}

	/// <summary>The price grows by PriceRate with each one owned.</summary>
	public double GetInvestmentPrice(int id)
	{
		var investment = data.Investments.First(i => i.Id == id);
		return investment.Price * Math.Pow(investment.PriceRate, GameSave.GetInvestmentAmountByKey(id));
	}

	bool Pay(double price)
	{
		if (price > RealTimeCash)
		{
			return false;
		}
		RealTimeCash -= price;
		return true;
	}

	public bool InvestmentPurchase(int id, out double price)
	{
		price = GetInvestmentPrice(id);
		if (!Pay(price))
		{
			return false;
		}
		GameSave.SetInvestmentAmountByKey(id, GameSave.GetInvestmentAmountByKey(id) + 1);
		GameSave.HighestInvestmentLevel = Math.Max(GameSave.HighestInvestmentLevel, id);
		return true;
	}

	/// <summary>The price is that of the next level; there is none past the last.</summary>
	public bool MinerPurchase(out double price)
	{
		price = GameSave.MinerLevel < MaxMinerLevel ? MinerList[GameSave.MinerLevel].Price : 0;
		if (GameSave.MinerLevel >= MaxMinerLevel || !Pay(price))
		{
			return false;
		}
		GameSave.MinerLevel++;
		return true;
	}

	public bool OfflineContainerPurchase(out double price)
	{
		var level = GameSave.OfflineContainerLevel;
		price = level < MaxOfflineContainerLevel ? data.OfflineContainers[level].Price : 0;
		if (level >= MaxOfflineContainerLevel || !Pay(price))
		{
			return false;
		}
		GameSave.OfflineContainerLevel++;
		return true;
	}

	/// <summary>Gems for cash: the cash is IncomeSeconds of the income from investments and taps.</summary>
	public bool Exchange(int id, out double mainCurrencyChange, out int premiumCurrencyChange)
	{
		var item = data.Exchanges.First(e => e.Id == id);
		mainCurrencyChange = 0;
		premiumCurrencyChange = 0;
		if (GameSave.Gem < item.Gem)
		{
			return false;
		}
		premiumCurrencyChange = -item.Gem;
		GameSave.Gem -= item.Gem;
		mainCurrencyChange = item.IncomeSeconds * (GetIncreaseByInvestment() + TapIncome());
		RealTimeCash += mainCurrencyChange;
		return true;
	}

	/// <summary>The income of the seconds away, up to the hours the offline container holds.</summary>
	public void OfflineClaimCalculation(int duration)
	{
		var seconds = Math.Min(Math.Max(duration, 0), data.OfflineContainers[GameSave.OfflineContainerLevel - 1].Hours * 3600);
		pendingOfflineClaim = seconds * GetIncreaseByInvestment();
	}

	public double OfflineClaimCollect()
	{
		var claim = pendingOfflineClaim;
		pendingOfflineClaim = 0;
		RealTimeCash += claim;
		return claim;
	}

	/// <summary>A reward of modifier seconds of the investment income.</summary>
	public double GainMainCurrencyWithModifier(float modifier)
	{
		var gain = modifier * GetIncreaseByInvestment();
		RealTimeCash += gain;
		return gain;
	}

	/// <summary>Gems gained count double once DoubleGemsForever is bought; spending does not.</summary>
	public int GainPremiumCurrency(int amount)
	{
		if (amount > 0 && GameSave.DoubleGemsForever)
		{
			amount *= 2;
		}
		GameSave.Gem += amount;
		return amount;
	}

	/// <summary>Loses that share of the cash held, e.g. 0.1 loses a tenth.</summary>
	public double LoseMainCurrencyWithModifier(double modifier)
	{
		var loss = RealTimeCash * modifier;
		RealTimeCash -= loss;
		return -loss;
	}

	/// <summary>Loses one of the highest investment owned.</summary>
	public void LoseInvestment()
	{
		var owned = data.Investments.LastOrDefault(i => GameSave.GetInvestmentAmountByKey(i.Id) > 0);
		if (owned != null)
		{
			GameSave.SetInvestmentAmountByKey(owned.Id, GameSave.GetInvestmentAmountByKey(owned.Id) - 1);
		}
	}

	public void UpdateFriendBonusData()
	{
		FriendBonus = 1 + FriendBonusRate * PlayFabManager.Instance.FriendGameData.Count;
	}
}
