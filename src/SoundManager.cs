using CalviNor;
using UnityEngine;

/// <summary>Sound effects, played only while GameSave.Sfx is on. There is no audio output here: a played sound is logged.</summary>
public class SoundManager : Singleton<SoundManager>
{
	public void Play(string soundName, bool loop = false)
	{
		if (GameSave.Sfx == 1)
		{
			Debug.Log("Sound: " + soundName);
		}
	}
}
