/*
 * A sharing popup. Init fills the description from SocialNetworkWrapper before the base Init runs,
 * and platform 0 or 1 starts that platform's share once the network is reachable. Closing turns
 * off the sharing button and clears ReadyToShare before the base close.
 */
using CalviNor;
using UnityEngine;
using UnityEngine.UI;

public class SocialNetworkSharingPopup : SimplePopup
{
	[SerializeField]
	private Text description;

	public override void CloseThisPopup()
	{
		GameStartController.Instance.ToggleSocialSharingButton(false);
		SocialNetworkWrapper.Instance.ReadyToShare = false;
		base.CloseThisPopup();
	}

	public void SelectPlatformForSharing(int platformType)
	{
		if (!AppDataManager.IsNetworkReachable)
		{
			PopupManager.Instance.showNoInternetWarning();
			return;
		}
		// Platform types other than 0 and 1 do nothing.
		if (platformType == 0)
		{
			SocialNetworkWrapper.Instance.OnClickFacebookShare();
		}
		else if (platformType == 1)
		{
			SocialNetworkWrapper.Instance.OnClickTwitterShare();
		}
	}

	public override void Init(PopupParams parameters)
	{
		description.text = SocialNetworkWrapper.Instance.PopupDiscription;
		base.Init(parameters);
	}
}
