// The start: plays the engine's part. It builds the scene from Resources/Scene, runs frames, feeds
// the input events read from standard input (one a line) and prints the game's state after each.
using System;
using System.Linq;
using System.Reflection;
using CalviNor;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public static class Scene
{
	/// <summary>
	/// Prefab names under Resources/Scene that Load instantiates, in this order.
	/// </summary>
	static readonly string[] Objects = { "Game", "Popups", "Planet", "TapEffects", "Beat", "BonusStats" };

	public static void Load()
	{
		foreach (var name in Objects) Object.Instantiate(Resources.Load("Scene/" + name));
		Engine.Frame(0.05f);
	}

	/// <summary>
	/// Runs one event: wait SECONDS | tap X Y | drag DX | escape | network on|off |
	/// click OBJECT COMPONENT METHOD [ARG] | quit.
	/// </summary>
	public static void Run(string line)
	{
		// A null separator array splits on any whitespace and RemoveEmptyEntries drops the gaps,
		// so "  tap  10 20 " gives tap, 10 and 20; a blank line gives no words and is skipped.
		var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// This is looked up for every event, so an object named Planet carrying a ScrollInput must
		// exist before any line is run.
		var input = GameObject.Find("Planet").GetComponent<ScrollInput>();
		switch (w[0])
		{
			case "wait": Engine.Advance(float.Parse(w[1])); break;
			case "tap":
				var p = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
				// The event's position and pressPosition are both the tap point, so the press has
				// no movement, and down, up and click follow the order of a real tap.
				Input.mousePosition = p;
				var e = new PointerEventData { position = p, pressPosition = p };
				input.OnPointerDown(e); input.OnPointerUp(e); input.OnPointerClick(e);
				Engine.Frame(0.05f);
				break;
			case "drag":
				// Only a horizontal delta is set, e.g. drag -40 gives a delta of (-40, 0), and the
				// same event passes through down, drag, up and click.
				var d = new PointerEventData { delta = new Vector2(float.Parse(w[1]), 0) };
				input.OnPointerDown(d); input.OnDrag(d); input.OnPointerUp(d); input.OnPointerClick(d);
				Engine.Frame(0.05f);
				break;
			case "escape": Input.PressKey(KeyCode.Escape); Engine.Frame(0.05f); break;
			// Only the word off makes the network unreachable; on, or any other word, gives
			// local-area reachability, which AppDataManager.IsNetworkReachable reads as reachable.
			case "network": Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "click": Click(w[1], w[2], w[3], w.Length > 4 ? w[4] : null); Engine.Frame(0.05f); break;
			case "quit": Application.Quit(); break;
			default: Debug.LogWarning("unknown event: " + line); break;
		}
	}

	/// <summary>As a UI button's OnClick: a public method of a component on a named object, with one argument.</summary>
	static void Click(string objectName, string componentName, string methodName, string argument)
	{
		// The type is found by its simple name among the types in ActionController's assembly; if
		// two types share that name, the first one listed is used.
		var type = typeof(ActionController).Assembly.GetTypes().FirstOrDefault(t => t.Name == componentName);
		var target = GameObject.Find(objectName);
		var component = type == null || target == null ? null : target.GetComponent(type);
		// This takes the first public method with that name whose parameters fit: none when there
		// is no argument, otherwise exactly one of an IConvertible type. With an argument,
		// PopupManager.showPopup therefore resolves to its string overload and not the PopupParams
		// one.
		var method = component == null ? null : component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && (argument == null ? m.GetParameters().Length == 0 : m.GetParameters().Length == 1 && typeof(IConvertible).IsAssignableFrom(m.GetParameters()[0].ParameterType)));
		if (method == null)
		{
			Debug.LogWarning("nothing to click: " + string.Join(" ", objectName, componentName, methodName));
			return;
		}
		var args = argument == null ? new object[0] : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType) };
		method.Invoke(component, args);
	}

	public static string State()
	{
		var data = DataCenter.Instance;
		var action = ActionController.Instance;
		var stats = BonusStatTextsController.Instance;
		// Investment counts are read for ids 1 to 8, whatever GameData lists.
		var investments = string.Join(",", Enumerable.Range(1, 8).Select(id => GameSave.GetInvestmentAmountByKey(id)));
		var popups = PopupManager.Instance.transform;
		var shown = string.Join("|", Enumerable.Range(0, popups.childCount).Select(i => popups.GetChild(i).gameObject.name));
		// The 0.## format keeps at most two decimals, so 3.456 prints as 3.46 and 12.5 as 12.5.
		return string.Format("cash={0:0.##} gems={1} taps={2} perSec={3:0.##} investments={4} miner={5} offline={6} base={7} menu={8} popups=[{9}]",
			data.RealTimeCash, GameSave.Gem, action.TapCount, action.MainCurrencyIncreasePerSec, investments,
			GameSave.MinerLevel, GameSave.OfflineContainerLevel, GameSave.BaseBuildingLevel, MenuController.Instance.CurrentMenu, shown)
			+ (stats.isShowing ? string.Format(" bonus={0} {1}{2}", stats.BonusTPS.text, stats.BonusTotalTaps.text, stats.BonusTotalTapsUnit.text) : "");
	}
}

static class Program
{
	static void Main()
	{
		Scene.Load();
		Flush();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Scene.Run(line);
			Console.WriteLine(Scene.State());
			Flush();
			// The quit line's state and logs are printed before the loop ends, and no more input
			// is read after that.
			if (Application.isQuitting) break;
		}
	}

	static void Flush()
	{
		// Each log line is printed once, after the state of the event that produced it, and is
		// then cleared.
		foreach (var l in UnityEngine.Debug.Lines) Console.WriteLine("  log: " + l);
		UnityEngine.Debug.Lines.Clear();
	}
}
