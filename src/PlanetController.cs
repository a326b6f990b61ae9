using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The planet in the middle of the screen: it turns with drags and keeps turning after one ends,
/// shakes on taps, and holds the buildings of the investments and the base building.
/// </summary>
public class PlanetController : MonoBehaviour
{
	public static PlanetController Instance;
	public bool EnableDrag = true;
	/// <summary>Degrees the planet turns per pixel dragged.</summary>
	public float degreesPerPixel = 0.1f;
	/// <summary>How much of the spin after a drag is left after each second.</summary>
	public float inertia = 0.1f;
	public float spin;
	public int shakeCount;
	/// <summary>How many buildings of each investment id stand on the planet.</summary>
	public readonly Dictionary<int, int> Buildings = new Dictionary<int, int>();

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, 0, spin * Time.deltaTime);
		spin *= Mathf.Pow(inertia, Time.deltaTime);
	}

	public void ShakePlanet()
	{
		shakeCount++;
	}

	public void ScrollInputControl(float delta)
	{
		transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, 0, delta * degreesPerPixel);
	}

	/// <summary>The last frame's drag keeps turning the planet, slowing down.</summary>
	public void EndScroll(float delta)
	{
		spin = delta * degreesPerPixel / Time.deltaTime;
	}

	public void StopScroll()
	{
		spin = 0;
	}

	/// <summary>Shows the buildings of investment id (0 is the miner) as the save holds them.</summary>
	public void UpdateBuildingMap(int id, bool animate, int count)
	{
		Buildings[id] = count >= 0 ? count : id == 0 ? GameSave.MinerLevel : GameSave.GetInvestmentAmountByKey(id);
	}

	public void UpgradeBaseBuilding(int level)
	{
		GameSave.BaseBuildingLevel = level;
		Debug.Log("PlanetController: base building upgraded to level " + level);
	}

	public void ResetPlanet()
	{
		Buildings.Clear();
		spin = 0;
	}
}
