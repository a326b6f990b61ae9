using System.Collections.Generic;

namespace CalviNor
{
	public delegate void MethodVoid();
	public delegate void MethodInt(int value);
	public delegate void MethodDoubleAndSource(double value, ActionSource source);
	public delegate void MethodIntAndSource(int value, ActionSource source);
}

/// <summary>
/// Where a currency change comes from; the income rates in ActionController tell taps apart.
/// </summary>
public enum ActionSource { Tap, Investment, Purchase, Exchange, OfflineClaim, Achievement, Reward }

public enum PurchaseCurrencyType { Premium, IAP }

public static class GameSetting
{
	/// <summary>A reset counts (GameResetEvent) once the highest investment id owned reaches this.</summary>
	public const int EffectiveResetGameLevel = 5;
	/// <summary>Seconds a timed supercharge bonus lasts.</summary>
	public const float BonusEffectDuration = 30f;
}

/// <summary>One row of the price tables in Resources/GameData.json.</summary>
public class Investment
{
	public int Id;
	public double Price, PriceRate, Income;
}

public class Miner
{
	public int Level, BuildingLevel;
	public double Price, TapIncome;
}

public class OfflineContainer
{
	public int Level;
	public double Price, Hours;
}

public class SuperCharge
{
	public int Id, PremiumPrice, Quantity;
	public string BundleID;
	public PurchaseCurrencyType CurrencyType;
}

public class ExchangeItem
{
	public int Id, Gem;
	/// <summary>The cash given is this many seconds of the current income.</summary>
	public double IncomeSeconds;
}

public class CharacterItemData
{
	public int Id, Price;
	public string Name;
}

public class GameData
{
	public List<Investment> Investments;
	public List<Miner> Miners;
	public List<OfflineContainer> OfflineContainers;
	public List<SuperCharge> SuperCharges;
	public List<ExchangeItem> Exchanges;
}
