/*
 * Read-only ISavedGameMetadata for Google Play Games saved games. The constructor stores every
 * value and each property returns it unchanged, so an instance never changes after creation.
 */
using UnityEngine;
using GooglePlayGames.BasicApi.SavedGame;
using CalviNor;
using System;

public class CloudSaveMeta : ISavedGameMetadata
{
	bool isOpen;
	string filename;
	string description;
	string coverImageURL;
	TimeSpan totalTimePlayed;
	DateTime lastModifiedTimestamp;

	/// <summary>
	/// Values are stored as given with no checks, so null strings stay null.
	/// </summary>
	public CloudSaveMeta(bool isOpen, string filename, string description, string coverImageURL, TimeSpan totalTimePlayed, DateTime lastModifiedTimestamp)
	{
		this.isOpen = isOpen;
		this.filename = filename;
		this.description = description;
		this.coverImageURL = coverImageURL;
		this.totalTimePlayed = totalTimePlayed;
		this.lastModifiedTimestamp = lastModifiedTimestamp;
	}

	public bool IsOpen
	{
		get
		{
			return isOpen;
		}
	}

	public string Filename
	{
		get
		{
			return filename;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
	}

	public string CoverImageURL
	{
		get
		{
			return coverImageURL;
		}
	}

	public TimeSpan TotalTimePlayed
	{
		get
		{
			return totalTimePlayed;
		}
	}

	public DateTime LastModifiedTimestamp
	{
		get
		{
			return lastModifiedTimestamp;
		}
	}
}
