/*
 * Keeps the game's state in PlayerPrefs: each property reads and writes one key, with its own
 * default when that key is absent. Booleans are stored as 1 or 0, Cash as text, and LastPlayTime
 * as a tick count in text. ToJson collects every public static property, plus the investment and
 * people counts of the given building ids, into one JSON object keyed by PlayerPrefs name, and
 * FromJson writes such an object back. ResetSave deletes the economy keys, so their getters fall
 * back to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The saved game: every value lives in PlayerPrefs under its own name, so what one session saves
/// the next one reads back.
/// </summary>
public static class GameSave
{
	/// <summary>
	/// Only a stored 1 reads as true; an absent key reads as 0 and so as false, and any other
	/// number, such as 2, is false as well.
	/// </summary>
	static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
	static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	/// <summary>
	/// An absent key reads as "0"; DataCenter turns this text into its in-memory cash with
	/// double.Parse.
	/// </summary>
	public static string Cash { get { return PlayerPrefs.GetString("Cash", "0"); } set { PlayerPrefs.SetString("Cash", value); } }
	public static int Gem { get { return PlayerPrefs.GetInt("Gem"); } set { PlayerPrefs.SetInt("Gem", value); } }
	public static int TotalTapCount { get { return PlayerPrefs.GetInt("TotalTapCount"); } set { PlayerPrefs.SetInt("TotalTapCount", value); } }
	/// <summary>
	/// The level values default to 1, so a new or reset save starts at level 1; DataCenter reads
	/// MinerList[MinerLevel - 1], where a level of 0 would fall outside the list.
	/// </summary>
	public static int MinerLevel { get { return PlayerPrefs.GetInt("MinerLevel", 1); } set { PlayerPrefs.SetInt("MinerLevel", value); } }
	public static int OfflineContainerLevel { get { return PlayerPrefs.GetInt("OfflineContainerLevel", 1); } set { PlayerPrefs.SetInt("OfflineContainerLevel", value); } }
	public static int BaseBuildingLevel { get { return PlayerPrefs.GetInt("BaseBuildingLevel", 1); } set { PlayerPrefs.SetInt("BaseBuildingLevel", value); } }
	/// <summary>The highest investment id bought since the last reset.</summary>
	public static int HighestInvestmentLevel { get { return PlayerPrefs.GetInt("HighestInvestmentLevel"); } set { PlayerPrefs.SetInt("HighestInvestmentLevel", value); } }
	/// <summary>
	/// Counts are keyed by id, e.g. id 3 uses "Investment3", and an absent key means none are
	/// owned.
	/// </summary>
	public static int GetInvestmentAmountByKey(int id) { return PlayerPrefs.GetInt("Investment" + id); }
	public static void SetInvestmentAmountByKey(int id, int amount) { PlayerPrefs.SetInt("Investment" + id, amount); }
	/// <summary>
	/// People counts are keyed like investments, e.g. "People2", and default to 0.
	/// </summary>
	public static int GetPeopleByKey(int id) { return PlayerPrefs.GetInt("People" + id); }
	/// <summary>One more building character for the building of this id.</summary>
	public static void AddPeopleByKey(int id) { PlayerPrefs.SetInt("People" + id, GetPeopleByKey(id) + 1); }
	public static int SpecialPeopleCount { get { return PlayerPrefs.GetInt("SpecialPeopleCount"); } set { PlayerPrefs.SetInt("SpecialPeopleCount", value); } }
	public static int CurrentTask { get { return PlayerPrefs.GetInt("CurrentTask"); } set { PlayerPrefs.SetInt("CurrentTask", value); } }
	public static bool HaveShownRatingPopup { get { return GetBool("HaveShownRatingPopup"); } set { SetBool("HaveShownRatingPopup", value); } }
	public static string CachedRemoteCredits { get { return PlayerPrefs.GetString("CachedRemoteCredits"); } set { PlayerPrefs.SetString("CachedRemoteCredits", value); } }
	public static bool CachedPremiumSpin { get { return GetBool("CachedPremiumSpin"); } set { SetBool("CachedPremiumSpin", value); } }
	public static bool IsTutorial { get { return GetBool("IsTutorial"); } set { SetBool("IsTutorial", value); } }
	public static bool IsResetGame { get { return GetBool("IsResetGame"); } set { SetBool("IsResetGame", value); } }
	public static bool DoubleGemsForever { get { return GetBool("DoubleGemsForever"); } set { SetBool("DoubleGemsForever", value); } }
	public static bool DoubleNotesForever { get { return GetBool("DoubleNotesForever"); } set { SetBool("DoubleNotesForever", value); } }
	/// <summary>
	/// These settings default to 1 (on), while the UI values below default to 0.
	/// </summary>
	public static int Music { get { return PlayerPrefs.GetInt("Music", 1); } set { PlayerPrefs.SetInt("Music", value); } }
	public static int Sfx { get { return PlayerPrefs.GetInt("Sfx", 1); } set { PlayerPrefs.SetInt("Sfx", value); } }
	public static int Noticfication { get { return PlayerPrefs.GetInt("Noticfication", 1); } set { PlayerPrefs.SetInt("Noticfication", value); } }
	public static string Language { get { return PlayerPrefs.GetString("Language", "English"); } set { PlayerPrefs.SetString("Language", value); } }
	public static string PlanetName { get { return PlayerPrefs.GetString("PlanetName", "My Planet"); } set { PlayerPrefs.SetString("PlanetName", value); } }
	public static int UIBg { get { return PlayerPrefs.GetInt("UIBg"); } set { PlayerPrefs.SetInt("UIBg", value); } }
	public static int UIDisk { get { return PlayerPrefs.GetInt("UIDisk"); } set { PlayerPrefs.SetInt("UIDisk", value); } }
	public static int UISound { get { return PlayerPrefs.GetInt("UISound"); } set { PlayerPrefs.SetInt("UISound", value); } }
	public static string COPPACountries { get { return PlayerPrefs.GetString("COPPACountries"); } set { PlayerPrefs.SetString("COPPACountries", value); } }
	public static string GeoIpLocationCountryCode { get { return PlayerPrefs.GetString("GeoIpLocationCountryCode"); } set { PlayerPrefs.SetString("GeoIpLocationCountryCode", value); } }
	/// <summary>When the game was last saved; zero before the first save.</summary>
	public static DateTime LastPlayTime { get { return new DateTime(long.Parse(PlayerPrefs.GetString("LastPlayTime", "0")), DateTimeKind.Utc); } set { PlayerPrefs.SetString("LastPlayTime", value.Ticks.ToString()); } }

	/// <summary>
	/// Every value kept here as JSON, by its PlayerPrefs name: the properties above, and the
	/// investments and people of the buildings with these ids.
	/// </summary>
	public static string ToJson(IEnumerable<int> buildingIds)
	{
		// Each property's name matches its PlayerPrefs key, so the JSON keys match the stored
		// keys; Cash stays text and LastPlayTime is written as a DateTime.
		var values = typeof(GameSave).GetProperties(BindingFlags.Public | BindingFlags.Static).ToDictionary(p => p.Name, p => p.GetValue(null));
		foreach (var id in buildingIds)
		{
			// No property has a name like these keys, so the per-building counts never overwrite a
			// property's value.
			values["Investment" + id] = GetInvestmentAmountByKey(id);
			values["People" + id] = GetPeopleByKey(id);
		}
		return JsonConvert.SerializeObject(values);
	}

	/// <summary>Sets every value that ToJson wrote.</summary>
	public static void FromJson(string json)
	{
		foreach (var value in JObject.Parse(json).Properties())
		{
			// This lookup decides the path: a matching property is set through its own setter, and
			// anything else is treated as a per-building count.
			var property = typeof(GameSave).GetProperty(value.Name, BindingFlags.Public | BindingFlags.Static);
			if (property != null)
			{
				// The JSON value is converted to the property's type, so "Gem": 5 becomes the int
				// 5, and a boolean is stored as 1 or 0 by its setter.
				property.SetValue(null, value.Value.ToObject(property.PropertyType));
			}
			else
			{
				// Keys that are not properties, such as "Investment3" or "People2", are written
				// straight to PlayerPrefs as integers.
				PlayerPrefs.SetInt(value.Name, (int)value.Value);
			}
		}
	}

	/// <summary>
	/// Starts the economy over: cash, investments, miner and base building. Gems, people, the
	/// offline container and the settings stay.
	/// </summary>
	public static void ResetSave()
	{
		// This loop must run while HighestInvestmentLevel is still stored, because once that key
		// is deleted its getter returns 0 and the loop would delete nothing. Since purchases keep
		// the highest id bought, ids 1 to that value cover every investment bought since the last
		// reset.
		for (var id = 1; id <= HighestInvestmentLevel; id++)
		{
			PlayerPrefs.DeleteKey("Investment" + id);
		}
		// Once deleted, these keys read back as their getter defaults: Cash "0", MinerLevel and
		// BaseBuildingLevel 1, and HighestInvestmentLevel and CurrentTask 0.
		foreach (var key in new[] { "Cash", "HighestInvestmentLevel", "MinerLevel", "BaseBuildingLevel", "CurrentTask" })
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
}
