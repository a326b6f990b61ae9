using System.IO;
using System.Linq;
using CalviNor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's scene on an empty save.</summary>
public abstract class Session
{
	static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests");

	protected Session()
	{
		Application.persistentDataPath = SaveFolder;
		Restart();
		if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
		PlayerPrefs.DeleteKey("Cash");
		Restart();
		Debug.Lines.Clear();
	}

	/// <summary>Quits nothing: drops the scene and loads it again from what was saved.</summary>
	protected static void Restart()
	{
		Engine.Unload();
		BonusEffectController.ResetEffects();
		PGCloudSavedGameManager.IsGameSaveRestored = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scene.Load();
	}

	/// <summary>The names of the popups shown, oldest first.</summary>
	protected static string[] Popups()
	{
		var t = PopupManager.Instance.transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject.name).ToArray();
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Scene.Run(line);
	}
}
