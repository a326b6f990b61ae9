/*
 * Shows a framed selfie overlay in three steps that are called in order. PopFrame hides the main
 * UI, fills in the planet name and plays the frame dissolve with the caller's callback.
 * TakeScreenShotEffect plays a flash, whose callback swaps the flash colour and plays it again,
 * and shows the loading object. HideFrame hides the loading object and plays the frame dissolve
 * with swapped colours; its callback restores the main UI, unloads unused assets and destroys this
 * object.
 */
using CalviNor;
using UnityEngine;
using UnityEngine.UI;

public class ShareSelfieController : MonoBehaviour
{
	[SerializeField]
	private GameObject frameObject;

	[SerializeField]
	private ImageDissolve flashScreen;

	[SerializeField]
	private Text nameTextfield;

	[SerializeField]
	private ImageDissolve frameDissolve;

	[SerializeField]
	private GameObject loadingObject;

	public void PopFrame(MethodVoid callback)
	{
		GameStartController.Instance.HideMainUI();
		frameObject.SetActive(true);
		nameTextfield.text = GameSave.PlanetName;
		frameDissolve.callback = callback;
		frameDissolve.Play();
	}

	public void TakeScreenShotEffect()
	{
		// The callback is set before Play, so the second half of the flash runs with the swapped
		// colour.
		flashScreen.callback = (() =>
		{
			flashScreen.SwapColor();
			flashScreen.Play();
		});
		flashScreen.Play();
		loadingObject.SetActive(true);
	}

	public void HideFrame()
	{
		loadingObject.SetActive(false);
		frameDissolve.SwapColor();
		// Destroying the object here is what makes ShareSelfieContainer create a new instance on
		// the next use.
		frameDissolve.callback = (() =>
		{
			GameStartController.Instance.ShowMainUI();
			Resources.UnloadUnusedAssets();
			Destroy(gameObject);
		});
		frameDissolve.Play();
	}
}
