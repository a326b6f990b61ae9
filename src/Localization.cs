using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>Texts by key in the chosen language, from Resources/Localization.json; English fills gaps, else the key itself.</summary>
public static class Localization
{
	public static string language = "English";
	static Dictionary<string, Dictionary<string, string>> texts;

	public static string Get(string key)
	{
		if (texts == null)
		{
			texts = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("Localization").text);
		}
		Dictionary<string, string> table;
		string text;
		if (key != null && ((texts.TryGetValue(language, out table) && table.TryGetValue(key, out text)) || texts["English"].TryGetValue(key, out text)))
		{
			return text;
		}
		return key;
	}
}
