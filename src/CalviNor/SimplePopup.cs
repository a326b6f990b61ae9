using UnityEngine;
using UnityEngine.UI;

namespace CalviNor
{
	/// <summary>
	/// A popup with a title and a text. While it is open the back button closes it; Confirm runs
	/// its confirm action and closes it.
	/// </summary>
	public class SimplePopup : MonoBehaviour
	{
		public Text titleText;
		public Text descriptionText;
		protected PopupParams parameters;
		int backIndex = -1;

		protected virtual void Awake()
		{
		}

		public virtual void Init(PopupParams parameters)
		{
			this.parameters = parameters;
			if (titleText != null) titleText.text = Localization.Get(parameters.title);
			if (descriptionText != null) descriptionText.text = Localization.Get(parameters.description);
			backIndex = BackController.AddWithHash(CloseThisPopup);
		}

		/// <summary>The back button then does nothing while this popup is open.</summary>
		public void BlockBack()
		{
			BackController.Remove(backIndex);
			backIndex = BackController.AddWithHash(delegate { });
		}

		public void Confirm()
		{
			var action = parameters.simpleConfirmAction;
			CloseThisPopup();
			if (action != null)
			{
				action();
			}
		}

		public virtual void CloseThisPopup()
		{
			BackController.Remove(backIndex);
			PopupManager.Instance.OnPopupClosed(this);
			Destroy(gameObject);
		}
	}
}
