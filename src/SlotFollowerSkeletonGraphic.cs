/*
 * Copies the colour alpha of one named Spine slot to this object's CanvasGroup in every
 * LateUpdate. It follows the bone follower's pattern: Reset validates the graphic, clears the
 * cached slot and subscribes to OnRebuild once, and DoUpdate retries Reset until the graphic is
 * valid. DoUpdate then finds the slot by name once. The setter unsubscribes from the previous
 * graphic before switching, so rebuilds of the old graphic no longer reset this follower.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

[ExecuteInEditMode]
[AddComponentMenu("Spine/SlotFollowSkeletonGraphic")]
[RequireComponent(typeof(CanvasGroup))]
public class SlotFollowerSkeletonGraphic : MonoBehaviour
{

	public SkeletonGraphic skeletonGraphic;
	[SpineSlotSkeletonGraphics("", "skeletonGraphic")]
	public string slotName = string.Empty;

	public bool resetOnAwake = true;

	[System.NonSerialized] public bool valid;
	[System.NonSerialized] public Slot slot;

	public SkeletonGraphic SkeletonGraphic
	{
		get
		{
			return skeletonGraphic;
		}
		set
		{
			if (skeletonGraphic != null)
			{
				skeletonGraphic.OnRebuild -= HandleResetRenderer;
			}
			skeletonGraphic = value;
			Reset();
		}
	}

	#region Registration
	public void HandleResetRenderer(SkeletonGraphic skeletonGraphic)
	{
		Reset();
	}

	public void Reset()
	{
		slot = null;
		// Clearing slot makes DoUpdate look it up again after a rebuild or a new graphic.
		valid = skeletonGraphic != null && skeletonGraphic.IsValid;
		if (!valid)
		{
			return;
		}
		skeletonTransform = skeletonGraphic.transform;
		// Removing before adding keeps exactly one subscription when Reset runs repeatedly.
		skeletonGraphic.OnRebuild -= HandleResetRenderer;
		skeletonGraphic.OnRebuild += HandleResetRenderer;
	}

	void OnDestroy()
	{
		if (skeletonGraphic != null)
		{
			skeletonGraphic.OnRebuild -= HandleResetRenderer;
		}
	}
	#endregion

	Transform skeletonTransform;

	public void Awake()
	{
		if (resetOnAwake)
		{
			Reset();
		}
	}

	void LateUpdate()
	{
		DoUpdate();
	}

	public void DoUpdate()
	{
		if (!valid)
		{
			Reset();
			return;
		}
		if (slot == null)
		{
			// With no slot name set, nothing is updated and nothing is logged.
			if (slotName == null || slotName.Length == 0)
			{
				return;
			}
			slot = skeletonGraphic.Skeleton.FindSlot(slotName);
			if (slot == null)
			{
				Debug.LogError("Slot not found: " + slotName, this);
				return;
			}
		}

		// RequireComponent guarantees that the CanvasGroup exists, so this lookup in every frame
		// finds it.
		GetComponent<CanvasGroup>().alpha = slot.A;
	}
}
