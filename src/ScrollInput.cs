/*
 * Turns pointer input into taps or horizontal scrolling once the game has started. A press stops
 * any running scroll; movement becomes a drag only after one event's horizontal delta exceeds 10
 * pixels; on release, a non-drag spawns a tap effect and reports a screen column, while a drag
 * ends the scroll with the last delta.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollInput : MonoBehaviour, IPointerClickHandler, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private PlanetController controller;
    private bool isDrag;
    private float delta;

    private void Start()
    {
        controller = PlanetController.Instance;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if(!GameController.IsGameStart) {
            return;
        }

        delta = eventData.delta.x;

        // Once set, isDrag stays true until OnPointerClick clears it, so later small deltas still
        // scroll.
        if(!isDrag && Mathf.Abs(delta) > 10) {
            isDrag = true;
        }

        if(controller.EnableDrag && isDrag)
            controller.ScrollInputControl(delta);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(!GameController.IsGameStart) {
            return;
        }
        isDrag = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(!GameController.IsGameStart) {
            return;
        }
        if(!isDrag) {
            // Example: width 1080 gives columns of 360, so a press at x=800 reports column 2.
            float columnWidth = Screen.width / 3f;
            GameObject obj = CalviNor.ReuseableObjectManager.Instantiate("Prefab/tap_effect", Vector3.zero, Quaternion.identity);
            obj.transform.SetParent(TapEffectController.Instance.transform);
            obj.transform.position = CalviNor.Tools.VectorZZero(Camera.main.ScreenToWorldPoint(Input.mousePosition));

            ActionController.Instance.TapIncreasePerTap(
                ActionSource.Tap,
                (int)(eventData.pressPosition.x / columnWidth));
        }
        else
            controller.EndScroll(delta);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The beat tap is reported before the game-start check, so it fires even before the game
        // starts.
        PGMusic.TapWithBeat.instance.OnScreenClicked();
        if(!GameController.IsGameStart) {
            return;
        }
        delta = 0;
        controller.StopScroll();
    }
}
