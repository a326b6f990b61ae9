/*
 * An attribute for Spine bone fields on a SkeletonGraphic. It stores the name prefix filter and
 * the field that holds the graphic, as used on BoneFollowerSkeletonGraphic.boneName. It also has
 * static helpers to resolve a bone from a live graphic or bone data from an asset.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class SpineBoneSkeletonGraphics : SpineAttributeBase
{

	public SpineBoneSkeletonGraphics(string startsWith = "", string dataField = "")
	{
		this.startsWith = startsWith;
		this.dataField = dataField;
	}

	public static Bone GetBone(string boneName, SkeletonGraphic renderer)
	{
		// Returns null when the graphic has no skeleton yet, instead of searching.
		return renderer.Skeleton == null ? null : renderer.Skeleton.FindBone(boneName);
	}

	public static BoneData GetBoneData(string boneName, SkeletonDataAsset skeletonDataAsset)
	{
		SkeletonData skeletonData = skeletonDataAsset.GetSkeletonData(true);
		return skeletonData.FindBone(boneName);
	}
}
