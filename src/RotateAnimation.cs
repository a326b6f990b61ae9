/*
 * Spins a RectTransform about Z in a loop. A coroutine steps every 0.04 s and maps the progress
 * through one cycle through speedCurve to a fraction of a full turn. isPlaying together with the
 * stored enumerator lets Play run only one coroutine at a time and lets Stop end it.
 */
using System.Collections;
using UnityEngine;

public class RotateAnimation : MonoBehaviour
{
	[SerializeField]
	private float duration = 1f;
	[SerializeField]
	private AnimationCurve speedCurve;
	[SerializeField]
	private bool isPlayWhenEnable;
	[SerializeField]
	private RectTransform ui;
	private bool isPlaying;
	private IEnumerator thread;
	private float updatePeroid = 0.04f;
	private Vector3 VectorZ = new Vector3(0, 0, 1);

	private void OnEnable()
	{
		if (isPlayWhenEnable)
		{
			Play();
		}
	}

	/// <summary>
	/// Stop clears isPlaying, so a later OnEnable with isPlayWhenEnable can start a new coroutine.
	/// </summary>
	private void OnDisable()
	{
		Stop();
	}

	public void Play()
	{
		if (isPlaying || duration <= 0)
		{
			return;
		}
		isPlaying = true;
		// Ticks per cycle, e.g. 1 s / 0.04 s = 25; at least 1, as Rotate divides by it.
		int totalStep = Mathf.Max(1, (int)(duration / updatePeroid));
		thread = Rotate(totalStep);
		StartCoroutine(thread);
	}

	public void Stop()
	{
		if (isPlaying)
		{
			StopCoroutine(thread);
			isPlaying = false;
		}
	}

	/// <summary>
	/// Progress runs 1/step, 2/step and so on, then wraps. With step 25, count 25 gives 0 and count
	/// 26 gives 0.04. A curve value of 0.5 therefore sets 180 degrees.
	/// </summary>
	private IEnumerator Rotate(int step)
	{
		var count = 0;
		var progress = 0f;
		while (true)
		{
			yield return new WaitForSeconds(updatePeroid);
			count++;
			progress = (float)(count % step) / step;
			ui.localEulerAngles = VectorZ * speedCurve.Evaluate(progress) * 360;
		}
	}
}
