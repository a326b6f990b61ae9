using CalviNor;

/// <summary>Facebook actions of the settings menu: share a framed screenshot of the planet, invite friends by link.</summary>
public class FacebookController : Singleton<FacebookController>
{
	/// <summary>
	/// Frames the planet, takes the screenshot with its flash, then offers it in the sharing popup.
	/// </summary>
	public void PublishScreenshot()
	{
		var selfie = ShareSelfieContainer.Instance.Controller;
		selfie.PopFrame(delegate
		{
			selfie.TakeScreenShotEffect();
			SocialNetworkWrapper.Instance.TakeScreenshot();
			selfie.HideFrame();
			GameStartController.Instance.ToggleSocialSharingButton(true);
			PopupManager.Instance.showPopup(new PopupParams(PopupManager.GetPopupPrefab(PopupManager.PopupPrefab.SocialNetworkSharingPopup)));
		});
	}

	public void InviteFriends()
	{
		PluginWrapper.Instance.ShareLink();
	}
}
