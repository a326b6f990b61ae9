/*
 * Implements the five pointer interfaces with empty bodies. Down, up and click events resolve to
 * this object and do nothing, instead of reaching a parent's handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SettingEventListener : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}


	public void OnPointerUp(PointerEventData eventData)
	{
	}


	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}
}
