/*
 * Looks sprites up by name. Start maps each sprite's name to its index in SpriteImage, and
 * getImage returns the sprite for a name or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteDictionary : MonoBehaviour
{
	public static SpriteDictionary instance;

	public Sprite[] SpriteImage;

	private Dictionary<string, int> ImageIndex = new Dictionary<string, int>();

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		for (var i = 0; i < SpriteImage.Length; i++)
		{
			// Null entries are skipped, and for duplicate names the first index is kept.
			if (SpriteImage[i] == null || ImageIndex.ContainsKey(SpriteImage[i].name))
			{
				continue;
			}
			ImageIndex.Add(SpriteImage[i].name, i);
		}
	}

	/// <summary>
	/// Returns null for unknown names, and for every name until Start has built the map.
	/// </summary>
	public Sprite getImage(string name)
	{
		if (ImageIndex.ContainsKey(name))
		{
			return SpriteImage[ImageIndex[name]];
		}
		return null;
	}
}
