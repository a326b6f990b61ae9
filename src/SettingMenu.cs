/*
 * Runs the settings popup. It has a main page (Page[0]) and subpages that the buttons open, and it
 * registers back handlers with BackController. The Music, Sfx and Noticfication settings are 0/1
 * ints in GameSave that also index the two-entry sprite arrays, and every change updates the icon,
 * the toggle and the save together. menuBackIndex and helpInfoMenuBackIndex hold the handles of
 * the registered back handlers, and -1 means none. BackToMainMenu and Close remove these handlers.
 * Language buttons map an index to a name in LanguageArray and apply it behind a loading popup.
 */
using System.Collections;
using DalriTra;
using CalviNor;
using UnityEngine;
using UnityEngine.UI;

public class SettingMenu : SimplePopup
{
	/// <summary>
	/// onClickBottomButton case 3 sets this flag to true. Nothing in this class sets it back.
	/// </summary>
	public static bool restorePurchaseButtonClicked;
	/// <summary>
	/// Page[0] is the main page. Pages 1 to 4 open from the bottom buttons, and page 5 is the guide
	/// text page opened from page 4.
	/// </summary>
	public GameObject[] Page;
	public GameObject SupportBackButton;
	public GameObject[] MenuButtonGlowEffect;
	public Image Music;
	public Image Sfx;
	public Image Noticfication;
	/// <summary>
	/// Indexed by the 0/1 setting, as are SfxSprite and NoticficationSprite.
	/// </summary>
	public Sprite[] MusicSprite;
	public Toggle MusicToggle;
	public Sprite[] SfxSprite;
	public Toggle SfxToggle;
	public Sprite[] NoticficationSprite;
	public Toggle NoticficationToggle;
	/// <summary>
	/// LanguageBg is meant to follow LanguageArray's order. LanguageBgSprite[1] marks the selected
	/// language and [0] marks all the others.
	/// </summary>
	public Image[] LanguageBg;
	public Sprite[] LanguageBgSprite;

	[SerializeField]
	private Text cloudUpdateText;

	[SerializeField]
	private Text GuideInfo;

	[SerializeField]
	private GameObject[] GuideButtons;

	/// <summary>
	/// The position in this array is the index that the language buttons pass in, and the name is
	/// what Localization and GameSave receive.
	/// </summary>
	private string[] LanguageArray = new string[] { "English", "French", "German", "Italian", "Portuguese", "Japanese", "Spanish", "Korean", "TraditionalChinese", "SimplifiedChinese", "BrazillianPortuguese" };

	/// <summary>
	/// Handle of the BackToMainMenu registration made when a subpage opens.
	/// </summary>
	private int menuBackIndex = -1;

	/// <summary>
	/// Handle of the BackToHelpInfoMenu registration made from page 4.
	/// </summary>
	private int helpInfoMenuBackIndex = -1;

	public static SettingMenu instance = null;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}

	private void Start()
	{
		UpdateLanguageOnStart();
		// The saved values index the sprite arrays directly, so they must be 0 or 1.
		Music.sprite = MusicSprite[GameSave.Music];
		Music.SetNativeSize();
		Sfx.sprite = SfxSprite[GameSave.Sfx];
		Sfx.SetNativeSize();
		Noticfication.sprite = NoticficationSprite[GameSave.Noticfication];
		Noticfication.SetNativeSize();
		MusicToggle.isOn = GameSave.Music == 1;
		SfxToggle.isOn = GameSave.Sfx == 1;
		NoticficationToggle.isOn = GameSave.Noticfication == 1;
	}

	/// <summary>
	/// Each open starts on the main page. Only the music icon is refreshed here; the Sfx and
	/// Noticfication icons keep what Start or the buttons last set.
	/// </summary>
	public override void Init(PopupParams parameter)
	{
		base.Init(parameter);
		BackToMainMenu();
		Music.sprite = MusicSprite[GameSave.Music];
		Music.SetNativeSize();
		MenuController.Instance.HideMenu();
	}

	/// <summary>
	/// enable 0 stops the music. Any other value starts playback only when nothing is playing, so a
	/// running track is not restarted.
	/// </summary>
	public void ToggleMusic(int enable = 1)
	{
		Music.sprite = MusicSprite[enable];
		Music.SetNativeSize();
		GameSave.Music = enable;
		if (enable == 0)
		{
			MusicPlayerNew.Instance.Stop();
			return;
		}
		if (!MusicPlayerNew.Instance.audioIsPlaying())
		{
			// A LastSongIndex of 3 resumes track 3, while 0 or a negative value plays track 0.
			MusicPlayerNew.Instance.Play((MusicPlayerNew.Instance.LastSongIndex > 0) ? MusicPlayerNew.Instance.LastSongIndex : 0);
		}
	}

	/// <summary>
	/// Index 0 flips music, 1 flips sfx and 2 flips Noticfication. Each case inverts the stored 0/1
	/// and mirrors it to the icon and the toggle. Other indexes change nothing but still play the
	/// click.
	/// </summary>
	public void onClickTopButton(int index)
	{
		switch (index)
		{
			case 0:
				int enable = (GameSave.Music == 0) ? 1 : 0;
				ToggleMusic(enable);
				MusicToggle.isOn = GameSave.Music == 1;
				break;
			case 1:
				enable = (GameSave.Sfx == 0) ? 1 : 0;
				Sfx.sprite = SfxSprite[enable];
				Sfx.SetNativeSize();
				GameSave.Sfx = enable;
				SfxToggle.isOn = GameSave.Sfx == 1;
				break;
			case 2:
				enable = (GameSave.Noticfication == 0) ? 1 : 0;
				Noticfication.sprite = NoticficationSprite[enable];
				Noticfication.SetNativeSize();
				GameSave.Noticfication = enable;
				NoticficationToggle.isOn = GameSave.Noticfication == 1;
				break;
		}
		SoundManager.Instance.Play("genericClick0");
	}

	/// <summary>
	/// Cases 0, 7 and 9 need the network and close the popup before logging in. Cases 1, 2, 8 and
	/// 10 open pages 1, 2, 3 and 4 and register BackToMainMenu. Case 3 starts a purchase restore
	/// behind a loading popup, and cases 4 to 6 open plugin screens.
	/// </summary>
	public void onClickBottomButton(int index)
	{
		SoundManager.Instance.Play("genericClick1");
		switch (index)
		{
			case 0:
				if (AppDataManager.IsNetworkReachable)
				{
					CloseThisPopup();
					Singleton<GPGSController>.Instance.LoginInWithAction(1);
				}
				else
				{
					PopupManager.Instance.showNoInternetWarning();
				}
				break;
			case 1:
				Page[0].SetActive(false);
				Page[1].SetActive(true);
				SupportBackButton.SetActive(true);
				// Only one subpage is open at a time from the main page, so the single
				// menuBackIndex is enough.
				menuBackIndex = BackController.AddWithHash(BackToMainMenu);
				break;
			case 2:
				Page[0].SetActive(false);
				Page[2].SetActive(true);
				SupportBackButton.SetActive(true);
				menuBackIndex = BackController.AddWithHash(BackToMainMenu);
				break;
			case 3:
				restorePurchaseButtonClicked = true;
				PopupManager.Instance.ShowLoadingPopup(false, null, true, 10);
				PluginWrapper.Instance.PurchaseRestore();
				break;
			case 4:
				PluginWrapper.Instance.ShowMoreApps();
				break;
			case 5:
				PluginWrapper.Instance.ShowPrivacyPolicy();
				break;
			case 6:
				PluginWrapper.Instance.ShowCustomerSupport();
				break;
			case 7:
				if (AppDataManager.IsNetworkReachable)
				{
					CloseThisPopup();
					Singleton<GPGSController>.Instance.LoginInWithAction(2);
				}
				else
				{
					PopupManager.Instance.showNoInternetWarning();
				}
				break;
			case 8:
				Page[0].SetActive(false);
				Page[3].SetActive(true);
				SupportBackButton.SetActive(true);
				menuBackIndex = BackController.AddWithHash(BackToMainMenu);
				break;
			case 9:
				if (AppDataManager.IsNetworkReachable)
				{
					CloseThisPopup();
					// One button both logs in and logs out, depending on the current
					// authentication.
					if (Singleton<GPGSController>.Instance.Authenticated)
					{
						Singleton<GPGSController>.Instance.LogoutGameService();
					}
					else
					{
						Singleton<GPGSController>.Instance.LoginInWithAction(0);
					}
				}
				else
				{
					PopupManager.Instance.showNoInternetWarning();
				}
				break;
			case 10:
				Page[0].SetActive(false);
				Page[4].SetActive(true);
				SupportBackButton.SetActive(true);
				menuBackIndex = BackController.AddWithHash(BackToMainMenu);
				break;
		}
	}

	/// <summary>
	/// Goes from page 5 back to page 4 and removes only the help handler. menuBackIndex stays
	/// registered, so a further back press returns to the main page.
	/// </summary>
	public void BackToHelpInfoMenu()
	{
		SoundManager.Instance.Play("genericClick3");
		Page[4].SetActive(true);
		Page[5].SetActive(false);
		BackController.Remove(helpInfoMenuBackIndex);
		helpInfoMenuBackIndex = -1;
	}

	/// <summary>
	/// Cases 0 and 3 show localized guide text on page 5. The other cases open an external link or
	/// a plugin screen while page 4 stays visible, but they still register BackToHelpInfoMenu, so
	/// the next back press runs it.
	/// </summary>
	public void OnClickHelpInfoButton(int index)
	{
		switch (index)
		{
			case 0:
				Page[4].SetActive(false);
				Page[5].SetActive(true);
				GuideInfo.text = Localization.Get("txt_guides_song_android_mac");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 1:
				Application.OpenURL("https://youtu.be/wlZMAd3f0XU");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 2:
				Application.OpenURL("http://v.qq.com/page/x/u/2/x0193tdcvu2.html");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 3:
				Page[4].SetActive(false);
				Page[5].SetActive(true);
				GuideInfo.text = Localization.Get("txt_guides_song_android_window");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 4:
				Application.OpenURL("https://youtu.be/fbYAFYs94Nc");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 5:
				Application.OpenURL("http://v.qq.com/page/a/k/l/a0193uzwtkl.html");
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
			case 6:
				PluginWrapper.Instance.ShowAppleMusicHelpInfo();
				helpInfoMenuBackIndex = BackController.AddWithHash(BackToHelpInfoMenu);
				break;
		}
	}

	/// <summary>
	/// Cases 0 and 1 close the popup before the action, and case 2 leaves it open.
	/// </summary>
	public void onClickSocialButton(int index)
	{
		SoundManager.Instance.Play("genericClick2");
		switch (index)
		{
			case 0:
				CloseThisPopup();
				FacebookController.Instance.PublishScreenshot();
				break;
			case 1:
				CloseThisPopup();
				FacebookController.Instance.InviteFriends();
				break;
			case 2:
				SocialNetworkWrapper.Instance.RedirectPlayerToFacebookPage();
				break;
		}
	}

	/// <summary>
	/// Without the network, these buttons do nothing at all and show no warning, unlike the bottom
	/// buttons.
	/// </summary>
	public void onClickCloudButton(int index)
	{
		SoundManager.Instance.Play("genericClick2");
		switch (index)
		{
			case 0:
				if (AppDataManager.IsNetworkReachable)
				{
					Singleton<GPGSController>.Instance.LoginInWithAction(3);
				}
				break;
			case 1:
				if (AppDataManager.IsNetworkReachable)
				{
					Singleton<GPGSController>.Instance.LoginInWithAction(4);
				}
				break;
		}
	}

	/// <summary>
	/// Shows only Page[0] and drops both back registrations, which is how any depth of subpage
	/// returns to the main page. Init also calls it.
	/// </summary>
	public void BackToMainMenu()
	{
		SoundManager.Instance.Play("genericClick3");
		for (var i = 0; i < Page.Length; i++)
		{
			Page[i].SetActive(i == 0);
		}
		SupportBackButton.SetActive(false);
		BackController.Remove(menuBackIndex);
		menuBackIndex = -1;
		BackController.Remove(helpInfoMenuBackIndex);
		helpInfoMenuBackIndex = -1;
	}

	/// <summary>
	/// The highlight moves at once, and the language itself changes in the coroutine.
	/// </summary>
	public void onClickLanguageButton(int index)
	{
		SoundManager.Instance.Play("genericClick4");
		UpdateLanguageSprite(index);
		var language = LanguageArray[index];
		StartCoroutine(ChangeLanguage(language));
	}

	/// <summary>
	/// Keeps the loading popup up for at least one second of real time. If setting the language
	/// took 0.3 s, the wait is 0.7 s, and anything over 1 s waits 0.
	/// </summary>
	private IEnumerator ChangeLanguage(string language)
	{
		var time = Time.realtimeSinceStartup;
		PopupManager.Instance.ShowLoadingPopup(false, null, false, 10);
		Localization.language = language;
		GameSave.Language = language;
		yield return new WaitForSeconds(Mathf.Max(0f, 1f - (Time.realtimeSinceStartup - time)));
		PopupManager.CloseLoadingPopup(true);
	}

	/// <summary>
	/// A linear search for the saved name. If the name is not found, i ends at
	/// LanguageArray.Length, and UpdateLanguageSprite then highlights an entry only if LanguageBg
	/// is longer than that.
	/// </summary>
	public void UpdateLanguageOnStart()
	{
		var language = GameSave.Language;
		int i;
		for (i = 0; i < LanguageArray.Length; i++)
		{
			if (language.Equals(LanguageArray[i]))
			{
				break;
			}
		}
		UpdateLanguageSprite(i);
	}

	/// <summary>
	/// Only the entry at index gets the selected sprite. An index outside LanguageBg leaves every
	/// entry unselected.
	/// </summary>
	public void UpdateLanguageSprite(int index)
	{
		for (var i = 0; i < LanguageBg.Length; i++)
		{
			var spriteIndex = i == index ? 1 : 0;
			LanguageBg[i].sprite = LanguageBgSprite[spriteIndex];
		}
	}

	public void Close()
	{
		SoundManager.Instance.Play("genericClick4");
		// The popup is destroyed, so the subpage back handlers go with it.
		BackController.Remove(menuBackIndex);
		BackController.Remove(helpInfoMenuBackIndex);
		CloseThisPopup();
	}

	/// <summary>
	/// With a help handler registered, the user is on page 5 or came from page 4's links, so back
	/// goes one level up to page 4; otherwise it goes to the main page.
	/// </summary>
	public void Back()
	{
		SoundManager.Instance.Play("genericClick4");
		if (helpInfoMenuBackIndex == -1)
		{
			BackToMainMenu();
			SupportBackButton.SetActive(false);
		}
		else
		{
			BackToHelpInfoMenu();
		}
	}
}
