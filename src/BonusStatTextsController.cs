/*
 * Drives the bonus stats panel. ToggleTextComponents shows or hides it and resets its figures.
 * While it is shown, Update rewrites the tap income rate from ActionController and the total kept
 * in taps, each shortened with a unit suffix. ActionController adds each counted tap gain to taps.
 */
using UnityEngine;
using CalviNor;
using UnityEngine.UI;

public class BonusStatTextsController : MonoBehaviour
{
    public GameObject Parent;
    public Text BonusTPS;
    public Text BonusTotalTaps;
    public Text BonusTotalTapsUnit;
    [SerializeField]
    private Image CoinIcon;
    public GameObject BonusEffect;
    
    public static BonusStatTextsController Instance;

    public double taps;
    public bool isShowing;

    static readonly string[] Units = { string.Empty, "K", "M", "B", "T" };

    void Awake()
    {
        // Keeps the first instance; a later one does not replace it.
        if (Instance == null)
        {
            Instance = this;
        }

    }

    /// <summary>While showing: the tap income per second, and the taps' income counted with its unit.</summary>
    void Update()
    {
        if (!isShowing) return;
        string unit;
        BonusTPS.text = ShortNumber(ActionController.Instance.MainCurrencyIncreaseByTapPerSecond, out unit) + unit + "/s";
        BonusTotalTaps.text = ShortNumber(taps, out unit);
        BonusTotalTapsUnit.text = unit;
    }

    /// <summary>1200 is 1.2 with unit K; a number under 1000 has no unit.</summary>
    static string ShortNumber(double value, out string unit)
    {
        var i = 0;
        // Units stop at T: 5e15 is divided four times to 5000 and shown as 5000 with unit T.
        for (; value >= 1000 && i < Units.Length - 1; i++) value /= 1000;
        unit = Units[i];
        return value.ToString("0.##");
    }

    public void ToggleTextComponents(bool show = false)
    {
        isShowing = show;
        if(show)
        {
            BonusTPS.text = "0/s";
            BonusTotalTapsUnit.text = string.Empty;
            BonusTotalTaps.text = string.Empty;
            taps = 0;

            CoinIcon.rectTransform.anchoredPosition = Vector2.zero;

        }

        // Hiding only clears isShowing and deactivates Parent. The old figures stay until the next
        // show resets them.
        Parent.SetActive(show);
    }
}
