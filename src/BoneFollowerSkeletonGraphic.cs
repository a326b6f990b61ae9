/*
 * Makes this object track one bone of a Spine SkeletonGraphic on a UI canvas, copying the bone's
 * position and, optionally, its rotation in every LateUpdate. Reset validates the graphic, caches
 * its transform and subscribes to OnRebuild. A rebuild calls Reset again, which clears the cached
 * bone. DoUpdate keeps calling Reset until the graphic is valid, then looks the bone up by name
 * once and reuses it until the next Reset.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

[AddComponentMenu("Spine/BoneFollowerSkeletonGraphics")]
[ExecuteInEditMode]
public class BoneFollowerSkeletonGraphic : MonoBehaviour
{
	public SkeletonGraphic skeletonGraphic;
	[SpineBoneSkeletonGraphics("", "skeletonGraphic")]
	public string boneName = string.Empty;

	public bool followZPosition = true;
	public bool followBoneRotation = true;
	public bool resetOnAwake = true;

	[System.NonSerialized] public bool valid;
	[System.NonSerialized] public Bone bone;

	public SkeletonGraphic SkeletonGraphic
	{
		get
		{
			return skeletonGraphic;
		}
		set
		{
			skeletonGraphic = value;
			Reset();
		}
	}

	#region Registration
	public void HandleResetRenderer(SkeletonGraphic skeletonGraphic)
	{
		Reset();
	}

	/// <summary>
	/// Unity also calls a method named Reset when the component is added or reset in the Inspector.
	/// Clearing bone forces DoUpdate to look the bone up again, because a rebuilt skeleton can hold
	/// new Bone objects.
	/// </summary>
	public void Reset()
	{
		bone = null;
		valid = skeletonGraphic != null && skeletonGraphic.IsValid;
		if (!valid)
		{
			return;
		}
		skeletonTransform = skeletonGraphic.transform;
		// Removing the handler before adding it keeps exactly one subscription, however many times
		// Reset runs, including when Reset runs from OnRebuild itself.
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

	/// <summary>
	/// Returns without moving anything until the graphic is valid, a bone name is set and the bone
	/// exists. A missing bone is logged in every frame, because bone stays null and the lookup is
	/// retried.
	/// </summary>
	public void DoUpdate()
	{
		if (!valid)
		{
			Reset();
			return;
		}
		if (bone == null)
		{
			if (boneName == null || boneName.Length == 0)
			{
				return;
			}
			bone = skeletonGraphic.Skeleton.FindBone(boneName);
			if (bone == null)
			{
				Debug.LogError("Bone not found: " + boneName, this);
				return;
			}
		}

		var skeleton = skeletonGraphic.Skeleton;
		// A mirror on one axis reverses the direction of angles, so the bone's rotation is negated
		// when exactly one of FlipX and FlipY is set. Flipping both axes turns the angle direction
		// back, so the sign stays positive.
		float flipRotation = (skeleton.FlipX ^ skeleton.FlipY) ? -1 : 1;
		var thisTransform = this.transform;
		// Bone world coordinates are in skeleton units and are multiplied by the canvas's pixels
		// per unit, so worldX 2 with a reference of 100 gives a local x of 200.
		float referenceScale = skeletonGraphic.canvas.referencePixelsPerUnit;
		// As a direct child of the skeleton, the scaled bone coordinates can be written as local
		// values. For any other parent, the point is converted to world space below.
		if (thisTransform.parent == skeletonTransform)
		{
			thisTransform.localPosition = new Vector3(bone.worldX * referenceScale, bone.worldY * referenceScale, followZPosition ? 0f : thisTransform.localPosition.z);
			if (followBoneRotation)
			{
				Vector3 rotation = thisTransform.localRotation.eulerAngles;
				thisTransform.localRotation = Quaternion.Euler(rotation.x, rotation.y, bone.WorldRotationX * flipRotation);
			}
		}
		else
		{
			Vector3 targetWorldPosition = skeletonTransform.TransformPoint(new Vector3(bone.worldX * referenceScale, bone.worldY * referenceScale, 0f));
			// With followZPosition off, the object keeps its own world z and only takes the bone's
			// x and y.
			if (!followZPosition) targetWorldPosition.z = thisTransform.position.z;
			thisTransform.position = targetWorldPosition;
			if (followBoneRotation)
			{
				Vector3 rotation = skeletonTransform.rotation.eulerAngles;
				// The skeleton's world x and y angles are kept, and the bone angle is added to the
				// skeleton's z angle, so the object also turns when the skeleton turns.
				thisTransform.rotation = Quaternion.Euler(rotation.x, rotation.y, skeletonTransform.rotation.eulerAngles.z + bone.WorldRotationX * flipRotation);
			}
		}
	}

}
