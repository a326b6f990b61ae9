using UnityEngine;
using CalviNor;
using UnityEngine.UI;

/// <summary>
/// Display for the stats of the timed tap bonus. Instance is set only by the first object to wake.
/// </summary>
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

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

    }

    /// <summary>
    /// Showing resets the texts, the accumulated taps and the coin position. Hiding leaves these
    /// values as they are.
    /// </summary>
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

        Parent.SetActive(show);
    }
}
