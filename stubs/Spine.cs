// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton of named bones and slots whose
// world positions, rotations and colours are set by the host; nothing is animated or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class BoneData
	{
		public string name;
	}

	public class Bone
	{
		public BoneData data;
		public float worldX, worldY, WorldRotationX;
	}

	public class Slot
	{
		public string name;
		public float A = 1;
	}

	public class SkeletonData
	{
		public readonly List<BoneData> bones = new List<BoneData>();
		public BoneData FindBone(string boneName) { return bones.Find(b => b.name == boneName); }
	}

	public class Skeleton
	{
		public readonly List<Bone> bones = new List<Bone>();
		public readonly List<Slot> slots = new List<Slot>();
		public bool FlipX, FlipY;
		public Bone FindBone(string boneName) { return bones.Find(b => b.data.name == boneName); }
		public Slot FindSlot(string slotName) { return slots.Find(s => s.name == slotName); }
	}
}

namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.Object
	{
		public SkeletonData skeletonData = new SkeletonData();
		public SkeletonData GetSkeletonData(bool quiet) { return skeletonData; }
	}

	public class SkeletonGraphic : MonoBehaviour
	{
		public Skeleton Skeleton;
		public Canvas canvas = new Canvas();
		public bool IsValid { get { return Skeleton != null; } }
		public event Action<SkeletonGraphic> OnRebuild = delegate { };
	}

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class SpineAttributeBase : Attribute
	{
		public string dataField = "";
		public string startsWith = "";
	}
}
