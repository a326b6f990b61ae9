using System.Collections;
using CalviNor;
using UnityEngine;

/// <summary>
/// Plays the tap effect: the note flies for effectDuration seconds, then its callback adds the
/// income. The tap effect objects are children of this object and are put away when done.
/// </summary>
public class TapEffectController : MonoBehaviour
{
	public static TapEffectController Instance;
	public float effectDuration = 0.25f;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>position is the column tapped (0, 1 or 2).</summary>
	public void PlayEffect(MethodVoid onEffectEnd, int position)
	{
		var effect = transform.childCount > 0 ? transform.GetChild(transform.childCount - 1).gameObject : null;
		StartCoroutine(Play(onEffectEnd, effect));
	}

	IEnumerator Play(MethodVoid onEffectEnd, GameObject effect)
	{
		yield return new WaitForSeconds(effectDuration);
		if (effect != null)
		{
			effect.SetActive(false);
		}
		onEffectEnd();
	}
}
