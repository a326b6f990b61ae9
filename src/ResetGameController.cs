using UnityEngine;

/// <summary>Puts the planet and the menus back to a new game's after the save was reset.</summary>
public static class ResetGameController
{
	public static int EffectiveResetCount { get { return PlayerPrefs.GetInt("EffectiveResetCount"); } }

	public static void ResetGame(bool isEffectiveReset)
	{
		if (isEffectiveReset)
		{
			PlayerPrefs.SetInt("EffectiveResetCount", EffectiveResetCount + 1);
		}
		PlanetController.Instance.ResetPlanet();
		MenuController.Instance.HideMenu();
	}
}
