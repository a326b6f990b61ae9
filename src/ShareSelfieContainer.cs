/*
 * Creates the ShareSelfie prefab from Resources on the first access to Controller, puts it under
 * this transform with unit scale, zero position and zero sizeDelta, and caches its controller.
 * When ShareSelfieController.HideFrame destroys that object, Unity's null check makes the next
 * access create a new one. Instance is set to the last container awakened.
 */
using UnityEngine;

public class ShareSelfieContainer : MonoBehaviour
{
	public static ShareSelfieContainer Instance;
	private ShareSelfieController controller;

	public ShareSelfieController Controller
	{
		get
		{
			if (controller == null)
			{
				var go = Instantiate(Resources.Load("Prefab/ShareSelfie"), Vector3.zero, Quaternion.identity) as GameObject;
				controller = go.GetComponent<ShareSelfieController>();
				var rect = go.GetComponent<RectTransform>();
				rect.SetParent(transform);
				rect.localScale = Vector3.one;
				rect.anchoredPosition3D = Vector3.zero;
				rect.sizeDelta = Vector2.zero;
			}
			return controller;
		}
	}

	private void Awake()
	{
		Instance = this;
	}
}
