using System;
using CalviNor;
using UnityEngine;

/// <summary>
/// The game clock: UpdateFunction runs every second, HighFrequencyUpdateFunction five times a
/// second and LowFrequencyUpdateFunction, which saves the game, every ten seconds.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer Instance;
	public static MethodVoid UpdateFunction = delegate { };
	public static MethodVoid HighFrequencyUpdateFunction = delegate { };
	public static MethodVoid LowFrequencyUpdateFunction = delegate { };
	public const float Period = 1f, HighFrequencyPeriod = 0.2f, LowFrequencyPeriod = 10f;

	float elapsed, highFrequencyElapsed, lowFrequencyElapsed;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (Tick(ref highFrequencyElapsed, HighFrequencyPeriod)) HighFrequencyUpdateFunction();
		if (Tick(ref elapsed, Period)) UpdateFunction();
		if (Tick(ref lowFrequencyElapsed, LowFrequencyPeriod))
		{
			LowFrequencyUpdateFunction();
			Save();
		}
	}

	bool Tick(ref float counter, float period)
	{
		counter += Time.deltaTime;
		if (counter < period - 1e-4f)
		{
			return false;
		}
		counter -= period;
		return true;
	}

	void OnApplicationQuit()
	{
		GameSave.LastPlayTime = DateTime.UtcNow;
	}

	void Save()
	{
		GameSave.LastPlayTime = DateTime.UtcNow;
		PlayerPrefs.Save();
	}

	/// <summary>Starts every interval over and ends the timed bonuses.</summary>
	public void ResetGame()
	{
		elapsed = highFrequencyElapsed = lowFrequencyElapsed = 0;
		BonusEffectController.ResetEffects();
	}
}
