using System.Collections;
using UnityEngine;

/// <summary>
/// The supercharge bonuses: 35 doubles the tap income and 36 the investment income for
/// GameSetting.BonusEffectDuration seconds; 37 doubles gems and 38 all cash for good.
/// </summary>
public static class BonusEffectController
{
	static float tapEffectEnd = -1, investmentEffectEnd = -1;

	public static bool IsTapEffectCounting { get { return Time.time < tapEffectEnd; } }
	public static bool IsInvestmentEffectCounting { get { return Time.time < investmentEffectEnd; } }
	public static double TapMultiplier { get { return (IsTapEffectCounting ? 2 : 1) * (GameSave.DoubleNotesForever ? 2 : 1); } }
	public static double InvestmentMultiplier { get { return (IsInvestmentEffectCounting ? 2 : 1) * (GameSave.DoubleNotesForever ? 2 : 1); } }

	/// <summary>Unless silent, the tap bonus shows its stats while it lasts.</summary>
	public static void ExecuteBonusEffect(int id, bool silent)
	{
		switch (id)
		{
			case 35:
				tapEffectEnd = Time.time + GameSetting.BonusEffectDuration;
				if (!silent && BonusStatTextsController.Instance != null)
				{
					BonusStatTextsController.Instance.ToggleTextComponents(true);
					Timer.Instance.StartCoroutine(HideStats());
				}
				break;
			case 36:
				investmentEffectEnd = Time.time + GameSetting.BonusEffectDuration;
				break;
			case 37:
				GameSave.DoubleGemsForever = true;
				break;
			case 38:
				GameSave.DoubleNotesForever = true;
				break;
		}
	}

	static IEnumerator HideStats()
	{
		yield return new WaitForSeconds(GameSetting.BonusEffectDuration);
		BonusStatTextsController.Instance.ToggleTextComponents(false);
	}

	/// <summary>A reset ends the timed bonuses.</summary>
	public static void ResetEffects()
	{
		tapEffectEnd = investmentEffectEnd = -1;
	}
}
