/*
 * Marks a string field as a Spine slot name on a SkeletonGraphic and stores the prefix filter and
 * the name of the field that holds the graphic.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class SpineSlotSkeletonGraphics : SpineAttributeBase
{
	public SpineSlotSkeletonGraphics(string startsWith = "", string dataField = "")
	{
		this.startsWith = startsWith;
		this.dataField = dataField;
	}
}
