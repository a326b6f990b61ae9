/*
 * TakeScreenshot captures the screen to ScreenshotPath and sets ReadyToShare. The Facebook and
 * Twitter handlers then pass the localized share text and that path to SocialNetworks.Share, and
 * do nothing until a screenshot was requested.
 */
using System.IO;
using CalviNor;
using UnityEngine;

/// <summary>Shares the screenshot to Facebook or Twitter through their SDKs.</summary>
public class SocialNetworkWrapper : Singleton<SocialNetworkWrapper>
{
	public bool ReadyToShare;

	public string ScreenshotPath { get { return FileManager.APP_DIRECTORY + "screenshot.png"; } }
	public string PopupDiscription { get { return Localization.Get("txt_share_description"); } }

	public void TakeScreenshot()
	{
		// CreateDirectory does nothing when the folder already exists, so this can run before
		// every capture.
		Directory.CreateDirectory(FileManager.APP_DIRECTORY);
		ScreenCapture.CaptureScreenshot(ScreenshotPath);
		ReadyToShare = true;
	}

	public void RedirectPlayerToFacebookPage()
	{
		PluginWrapper.Instance.ShowFacebookPage();
	}

	public void OnClickFacebookShare()
	{
		Share("Facebook");
	}

	public void OnClickTwitterShare()
	{
		Share("Twitter");
	}

	void Share(string network)
	{
		if (!ReadyToShare)
		{
			return;
		}
		SocialNetworks.Share(network, PopupDiscription, ScreenshotPath, delegate (bool success, string error)
		{
			Debug.Log(success ? network + ": shared" : network + ": share failed, " + error);
		});
	}
}
