using System.Collections.Generic;
using UnityEngine;

namespace CalviNor
{
	/// <summary>What a popup shows: its prefab, the localization keys of its texts and its confirm action.</summary>
	public class PopupParams
	{
		public GameObject prefab;
		public string title, description;
		public MethodVoid simpleConfirmAction;

		public PopupParams(GameObject prefab)
		{
			this.prefab = prefab;
		}
	}

	/// <summary>
	/// Opens popups from their prefabs under Resources/Prefab/Popup as children of this object,
	/// one queue for popups that must wait their turn, and the loading popup.
	/// </summary>
	public class PopupManager : MonoBehaviour
	{
		public enum PopupPrefab { SimplePopup, ConfirmPopup, LoadingPopup, SettingMenu, SocialNetworkSharingPopup, SocialRankingPopup }

		public static PopupManager Instance;
		readonly List<SimplePopup> activePopups = new List<SimplePopup>();
		readonly Queue<PopupParams> popupQueue = new Queue<PopupParams>();
		SimplePopup loadingPopup;
		MethodVoid loadingCloseAction;

		void Awake()
		{
			Instance = this;
		}

		public static GameObject GetPopupPrefab(PopupPrefab prefab)
		{
			return Resources.Load<GameObject>("Prefab/Popup/" + prefab);
		}

		public SimplePopup showPopup(PopupParams parameters)
		{
			var go = (GameObject)Instantiate(parameters.prefab);
			go.transform.SetParent(transform);
			var popup = go.GetComponent<SimplePopup>();
			activePopups.Add(popup);
			popup.Init(parameters);
			return popup;
		}

		/// <summary>For buttons: opens the popup of the named PopupPrefab.</summary>
		public void showPopup(string prefabName)
		{
			showPopup(new PopupParams(GetPopupPrefab((PopupPrefab)System.Enum.Parse(typeof(PopupPrefab), prefabName))));
		}

		/// <summary>Shows the popup now if none is open, else once the open ones are closed.</summary>
		public void AddPopupToQueueAndShow(PopupParams parameters)
		{
			popupQueue.Enqueue(parameters);
			if (!haveActivePopup())
			{
				showPopup(popupQueue.Dequeue());
			}
		}

		public bool haveActivePopup()
		{
			return activePopups.Count > 0;
		}

		public void OnPopupClosed(SimplePopup popup)
		{
			activePopups.Remove(popup);
			if (popup == loadingPopup)
			{
				loadingPopup = null;
			}
			if (!haveActivePopup() && popupQueue.Count > 0)
			{
				showPopup(popupQueue.Dequeue());
			}
		}

		/// <summary>
		/// A cancelable loading popup closes on the back button. With closeOnTimeout it closes by
		/// itself after timeout seconds and runs closeAction.
		/// </summary>
		public SimplePopup ShowLoadingPopup(bool cancelable, MethodVoid closeAction, bool closeOnTimeout, int timeout)
		{
			CloseLoadingPopup(false);
			loadingCloseAction = closeAction;
			loadingPopup = showPopup(new PopupParams(GetPopupPrefab(PopupPrefab.LoadingPopup)) { title = "txt_loading" });
			if (!cancelable)
			{
				loadingPopup.BlockBack();
			}
			if (closeOnTimeout)
			{
				StartCoroutine(CloseLoadingAfter(loadingPopup, timeout));
			}
			return loadingPopup;
		}

		System.Collections.IEnumerator CloseLoadingAfter(SimplePopup popup, int timeout)
		{
			yield return new WaitForSeconds(timeout);
			if (popup == loadingPopup)
			{
				CloseLoadingPopup(true);
			}
		}

		/// <summary>Closes the loading popup, if one is open; runCloseAction also runs its closeAction.</summary>
		public static void CloseLoadingPopup(bool runCloseAction)
		{
			if (Instance.loadingPopup == null)
			{
				return;
			}
			var action = Instance.loadingCloseAction;
			Instance.loadingCloseAction = null;
			Instance.loadingPopup.CloseThisPopup();
			if (runCloseAction && action != null)
			{
				action();
			}
		}

		SimplePopup ShowMessage(PopupPrefab prefab, string title, string description, MethodVoid confirmAction = null)
		{
			return showPopup(new PopupParams(GetPopupPrefab(prefab)) { title = title, description = description, simpleConfirmAction = confirmAction });
		}

		public void ShowNotEnoughGemsPopup(MethodVoid goToStore)
		{
			ShowMessage(PopupPrefab.ConfirmPopup, "txt_notice", "txt_not_enough_gems", goToStore);
		}

		public void showNoInternetWarning()
		{
			ShowMessage(PopupPrefab.SimplePopup, "txt_notice", "txt_no_internet");
		}

		public void showRestoreResultPopup(bool success)
		{
			ShowMessage(PopupPrefab.SimplePopup, "txt_restore_title", success ? "txt_restore_success" : "txt_restore_fail");
		}

		/// <summary>The rating popup: confirming opens the store's rating page.</summary>
		public void showHelloPopup()
		{
			ShowMessage(PopupPrefab.ConfirmPopup, "txt_rate_title", "txt_rate_content", PluginWrapper.Instance.ShowRateApp);
		}
	}
}
