/*
 * Play starts a coroutine that lerps the Image's colour each frame by elapsed time over duration,
 * then sets toColor and invokes callback if set; SwapColor reverses the next fade.
 */
using System.Collections;
using CalviNor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Fades its image from one colour to the other over duration seconds, then calls back.</summary>
[RequireComponent(typeof(Image))]
public class ImageDissolve : MonoBehaviour
{
	Image image;
	public Color fromColor = new Color(1, 1, 1, 0);
	public Color toColor = new Color(1, 1, 1, 1);
	public float duration = 0.5f;
	public MethodVoid callback;

	void Awake()
	{
		image = GetComponent<Image>();
	}

	public void Play()
	{
		StartCoroutine(Dissolve());
	}

	public void SwapColor()
	{
		var color = fromColor;
		fromColor = toColor;
		toColor = color;
	}

	IEnumerator Dissolve()
	{
		for (float t = 0; t < duration; t += Time.deltaTime)
		{
			image.color = Color.Lerp(fromColor, toColor, t / duration);
			yield return null;
		}
		// This sets the exact end colour, since the loop stops short of duration; with duration
		// zero or less, it is the only change.
		image.color = toColor;
		if (callback != null)
		{
			callback();
		}
	}
}
