/*
 * Central game-action hub. This MonoBehaviour singleton turns taps, purchases, exchanges, in-app
 * purchases, remote credits, offline claims and resets into DataCenter calls, then announces each
 * result through static events. Currency changes flow through MainCurrencyChange. The component
 * subscribes to that event itself to keep per-window income and tap totals, which
 * Timer.UpdateFunction rolls over. Timer's high-frequency tick adds investment income. Its
 * low-frequency tick, and application quit, write cash and tap totals to GameSave unless a cloud
 * save has been restored. Investment, miner and offline-container purchases share a cooldown flag,
 * so rapid repeated presses buy at most once per period.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CalviNor;
using DalriTra;
using GooglePlayGames;

public class ActionController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one that other code reaches.
	/// </summary>
	public static ActionController Instance;
	/// <summary>
	/// Seconds during which CountForNextUpgradeAction keeps canUpgrade false after a purchase
	/// starts.
	/// </summary>
	private const float upgradePeriod = 0.2F;
    SimplePopup loadingPopup;

    /// <summary>
    /// Every event starts with an empty delegate, so raising it needs no null check even when
    /// nothing is subscribed.
    /// </summary>
    public static event MethodDoubleAndSource MainCurrencyChange = delegate { };
    public static event MethodIntAndSource PremiumCurrencyChange = delegate { };
    public static event MethodInt InvestmentBought = delegate { };
    public static event MethodInt MinerBought = delegate { };
    public static event MethodVoid GameResetEvent = delegate { };
    public static event MethodInt OfflineContainerBought = delegate { };
    public static event MethodInt PeopleIncreaseEvent = delegate { };
    public static event MethodVoid SuperchargePurchasedEvent = delegate { };

    /// <summary>
    /// The current* fields accumulate during the running timer window. The last* fields hold the
    /// previous window's totals, which OnTimerUpdate swaps in.
    /// </summary>
    int lastTapCount, currentTapCount;
    double lastMainIncrease, currentMainIncrease;
    /// <summary>
    /// Lifetime tap count. It is loaded from GameSave in Awake and written back by SaveGameData, so
    /// increments continue from the saved total.
    /// </summary>
    int totalTapCount;
    PopupParams IAPSuccessPopupParam, IAPFailPopupParam, RemoteCreditPopupParam;
    /// <summary>
    /// False for upgradePeriod after an investment, miner or offline-container purchase. Those
    /// methods return false while it is false.
    /// </summary>
    bool canUpgrade = true;
    double tapIncreasePerSecond, lastTapIncreasePerSecond;
    /// <summary>
    /// Fraction of GetIncreaseByInvestment() granted on each high-frequency tick.
    /// </summary>
    private const float rate = 0.2F;

    #region Timer update

    /// <summary>
    /// Closes a timer window: each current counter moves into its last counterpart and restarts at
    /// zero. Remote credits are granted only when no popup is open, so their popups do not land on
    /// top of another. Otherwise they wait in the cache for a later window.
    /// </summary>
    public void OnTimerUpdate()
    {
        lastTapCount = currentTapCount;
        currentTapCount = 0;
        lastMainIncrease = currentMainIncrease;
        currentMainIncrease = 0;
        lastTapIncreasePerSecond = tapIncreasePerSecond;
        tapIncreasePerSecond = 0;
        if(!PopupManager.Instance.haveActivePopup())
        {
            CollectRemoteCredits();
        }
    }

    /// <summary>
    /// Taking the larger of the finished and running windows stops the readout from dropping to a
    /// small partial count right after a rollover. For example, 12 taps last window and 3 so far
    /// gives 12.
    /// </summary>
    public int TapCount { get { return Mathf.Max(lastTapCount, currentTapCount); } }



    /// <summary>
    /// Subscribed to MainCurrencyChange in OnEnable. Only gains count toward the income total, so
    /// purchases (raised with -price) do not reduce it. Tap-sourced changes are summed whatever
    /// their sign.
    /// </summary>
    public void OnMainCurrencyChange(double change, ActionSource source)
    {
        if (change > 0)
        {
            currentMainIncrease += change;
        }

        if (source == ActionSource.Tap)
        {
            tapIncreasePerSecond += change;
        }
    }
    /// <summary>
    /// Same larger-of-two-windows rule as TapCount, applied to the summed positive main-currency
    /// changes.
    /// </summary>
    public double MainCurrencyIncreasePerSec
    {
        get
        {
            return Math.Max(lastMainIncrease, currentMainIncrease);
        }
    }

    public double MainCurrencyIncreaseByTapPerSecond
    {
        get
        {
            return Math.Max(lastTapIncreasePerSecond, tapIncreasePerSecond);
        }
    }

    /// <summary>
    /// Runs on each high-frequency tick. It adds a fifth of GetIncreaseByInvestment() to
    /// RealTimeCash and raises MainCurrencyChange; for example, 500 adds 100 per tick.
    /// </summary>
    void UpdateCurrencyIncreaseByInvestment()
    {
        double currencyIncrease = DataCenter.Instance.GetIncreaseByInvestment() * rate;
        DataCenter.Instance.RealTimeCash += currencyIncrease;
        MainCurrencyChange(currencyIncrease, ActionSource.Investment);
    }


    #endregion


    #region Save game

    /// <summary>
    /// For continuous game data saving
    /// </summary>
    public void LowFrequencyUpdate()
    {
        // As on quit, a restored cloud save is not overwritten with what is held in memory.
        if (!PGCloudSavedGameManager.IsGameSaveRestored)
        {
            SaveGameData();
        }
    }

    void Awake()
    {
        Instance = this;

        totalTapCount = GameSave.TotalTapCount;
    }

    private void SaveGameData()
    {
        // Cash is rounded to a whole number and stored as text, so any fractional cash is lost
        // across saves.
        GameSave.Cash = Math.Round(DataCenter.Instance.RealTimeCash).ToString();
        GameSave.TotalTapCount = totalTapCount;
    }

    private void OnApplicationQuit()
    {
        if (!PGCloudSavedGameManager.IsGameSaveRestored)
        {
            this.SaveGameData();
        }
    }
    #endregion

    void Start()
    {
        SetPopup();
    }

    /// <summary>
    /// Built once in Start. RemoteCreditPopupParam serves only as a template whose prefab and title
    /// OnIAPSuccess copies.
    /// </summary>
    void SetPopup()
    {
        IAPSuccessPopupParam = new PopupParams(PopupManager.GetPopupPrefab(PopupManager.PopupPrefab.SimplePopup));
        IAPSuccessPopupParam.title = "txt_IAP_title";
        IAPSuccessPopupParam.description = "txt_IAP_success";

        IAPFailPopupParam = new PopupParams(PopupManager.GetPopupPrefab(PopupManager.PopupPrefab.SimplePopup));
        IAPFailPopupParam.title = "txt_IAP_title";
        IAPFailPopupParam.description = "txt_IAP_fail";

        RemoteCreditPopupParam = new PopupParams(PopupManager.GetPopupPrefab(PopupManager.PopupPrefab.SimplePopup));
        RemoteCreditPopupParam.title = "txt_notice";
        RemoteCreditPopupParam.description = "txt_IAP_success";
    }

    /// <summary>
    /// Each subscription here is mirrored in OnDisable. A disabled controller therefore stops
    /// receiving timer ticks, its own currency events, miner purchases and friend-list updates.
    /// </summary>
    void OnEnable()
    {
        Timer.UpdateFunction += OnTimerUpdate;
        Timer.HighFrequencyUpdateFunction += UpdateCurrencyIncreaseByInvestment;
        Timer.LowFrequencyUpdateFunction += LowFrequencyUpdate;
        MainCurrencyChange += OnMainCurrencyChange;
        // Routes each miner purchase to UpdateBaseBuilding with the new miner level.
        MinerBought += UpdateBaseBuilding;

        PlayFabManager.OnFriendListUpdated += OnFriendListUpdated;
    }

    void OnDisable()
    {
        Timer.UpdateFunction -= OnTimerUpdate;
        Timer.HighFrequencyUpdateFunction -= UpdateCurrencyIncreaseByInvestment;
        Timer.LowFrequencyUpdateFunction -= LowFrequencyUpdate;
        MainCurrencyChange -= OnMainCurrencyChange;
        MinerBought -= UpdateBaseBuilding;

        PlayFabManager.OnFriendListUpdated -= OnFriendListUpdated;
    }

    void OnFriendListUpdated(object result)
    {
        UpdateFriendBonus();
    }

    public void UpdateFriendBonus()
    {
        DataCenter.Instance.UpdateFriendBonusData();
    }

    #region Investment purchase

    /// <summary>
    /// Returns false without touching state during the cooldown or when DataCenter rejects the
    /// purchase. On success the cooldown starts before the events fire. The building map is then
    /// updated, and an analytics event is logged with the new level for that investment id.
    /// </summary>
    public bool InvestmentPurchase(int id)
    {
        if(!canUpgrade) return false;

        double price;
        if (DataCenter.Instance.InvestmentPurchase(id, out price))
        {
            // The rating popup is scheduled only for investment id 7, 3 seconds later, and only
            // when the COPPA check passes. The flag is set at once, so the popup is not scheduled
            // again.
            if(id == 7 && !GameSave.HaveShownRatingPopup && PluginWrapper.Instance.IsCOPPAPass)
            {
                Invoke("ShowRatingPopup", 3f);
                GameSave.HaveShownRatingPopup = true;
            }
            StartCoroutine(CountForNextUpgradeAction());
            MainCurrencyChange(-price, ActionSource.Purchase);
            InvestmentBought(id);
            PlanetController.Instance.UpdateBuildingMap(id, true, -1);
            Dictionary<string, string> tuningVariabls = new Dictionary<string, string> ();
            tuningVariabls.Add("level", GameSave.GetInvestmentAmountByKey(id).ToString());
            PluginWrapper.Instance.LogFlurryEvent("invest_building_" + id.ToString(), tuningVariabls);

            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    /// <summary>
    /// Checks the COPPA flag again because this runs through Invoke after a delay.
    /// </summary>
    private void ShowRatingPopup()
    {
        if(PluginWrapper.Instance.IsCOPPAPass)
            PopupManager.Instance.showHelloPopup();
    }

    #region Miner purchase

    /// <summary>
    /// Refuses at max level before the cooldown check, logging why. On success it raises
    /// MinerBought with the new level, which also drives UpdateBaseBuilding through the OnEnable
    /// subscription.
    /// </summary>
    public bool MinerPurchase()
    {
        if(DataCenter.Instance.MaxMinerLevel == GameSave.MinerLevel)
        {
            Debug.Log("ActionController: Miner level reached max level, should not purchase any more.");
            return false;
        }
            
        if(!canUpgrade) return false;
        double price;
        if (DataCenter.Instance.MinerPurchase(out price))
        {
            StartCoroutine(CountForNextUpgradeAction());
            MainCurrencyChange(-price, ActionSource.Purchase);
            MinerBought(GameSave.MinerLevel);
            PlanetController.Instance.UpdateBuildingMap(0, true, -1);
            Dictionary<string, string> tuningVariabls = new Dictionary<string, string> ();
			tuningVariabls.Add("level", GameSave.MinerLevel.ToString());
            PluginWrapper.Instance.LogFlurryEvent("upgrade_miner", tuningVariabls);

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Level is the new miner level, read 1-based: level 1 reads MinerList[0]. The base building is
    /// upgraded only when that miner's BuildingLevel exceeds the saved base building level, so it
    /// never moves down.
    /// </summary>
    void UpdateBaseBuilding(int Level)
    {
        Miner targetData = DataCenter.Instance.MinerList[Level - 1];
        if (targetData.BuildingLevel > GameSave.BaseBuildingLevel)
        PlanetController.Instance.UpgradeBaseBuilding(targetData.BuildingLevel);
    }
	#endregion



    #region Offline container


    /// <summary>
    /// Unlike the investment and miner purchases, the cooldown starts before DataCenter is asked. A
    /// rejected purchase therefore still blocks upgrades for upgradePeriod.
    /// </summary>
    public bool OfflineContainerPurchase()
    {
        if(DataCenter.Instance.MaxOfflineContainerLevel == GameSave.OfflineContainerLevel)
        {
            Debug.Log("ActionController: OfflineContainer level reached max level, should not purchase any more.");
            return false;
        }
            
        if(!canUpgrade) return false;

        StartCoroutine(CountForNextUpgradeAction());

        double price;
        if (DataCenter.Instance.OfflineContainerPurchase(out price))
        {
            MainCurrencyChange(-price, ActionSource.Purchase);
            OfflineContainerBought(GameSave.OfflineContainerLevel);
            return true;
        }
        else
        {
            return false;
        }
    }




    #endregion

    /// <summary>
    /// Runs as a coroutine on this component. canUpgrade returns to true after upgradePeriod of
    /// scaled game time.
    /// </summary>
    IEnumerator CountForNextUpgradeAction()
    {
        canUpgrade = false;
        yield return new WaitForSeconds(upgradePeriod);
        canUpgrade = true;
    }

	#region Exchange
	
	/// <summary>
	/// Has no cooldown check. DataCenter decides both currency changes, and this method passes
	/// their signs on unchanged. A rejected exchange shows the not-enough-gems popup with a
	/// redirect to the store.
	/// </summary>
	public bool Exchange(int id)
    {
		double mainCurrencyChange;
		int premiumCurrencyChange;

		if (DataCenter.Instance.Exchange(id, out mainCurrencyChange, out premiumCurrencyChange))
        {
			MainCurrencyChange(mainCurrencyChange, ActionSource.Exchange);
			PremiumCurrencyChange(premiumCurrencyChange, ActionSource.Exchange);

			Dictionary<string, string> tuningVariabls = new Dictionary<string, string> ();
			// Logs the cash magnitude as its rounded base-10 exponent; for example, 25000 cash
			// gives about 4.4, logged as 4.
			tuningVariabls.Add("Current cash digit", Mathf.RoundToInt((float)Math.Log10(DataCenter.Instance.RealTimeCash)).ToString());
			tuningVariabls.Add("Current gem", GameSave.Gem.ToString());
			PluginWrapper.Instance.LogFlurryEvent("exchange_" + id.ToString(), tuningVariabls);
			return true;
		}
		else
		{
			PopupManager.Instance.ShowNotEnoughGemsPopup(RedirectToStore);
			return false;
		}
    }
    
    #endregion

    #region In app purchase

    /// <summary>
    /// When there is no network it shows a warning and stops. Otherwise it shows a loading popup
    /// and hands bundleId to the plugin, so the purchase result is not yet known when this returns.
    /// </summary>
    public void InAppPurchase(int id, string bundleId)
    {
        Debug.Log("InAppPurchase");
        if(!AppDataManager.IsNetworkReachable) {
            PopupManager.Instance.showNoInternetWarning();
            return;
        }

        loadingPopup = PopupManager.Instance.ShowLoadingPopup(false, null, true, 10);
        PluginWrapper.Instance.PurchaseProduct(bundleId);
    }

    /// <summary>
    /// Grants gems with source Purchase, then picks the popup. With no msg, the shared success
    /// popup is shown directly. With a msg, as remote credits from non-iap sources pass, a
    /// formatted notice is queued.
    /// </summary>
    public void OnIAPSuccess(int quantity, string msg = null)
    {
        Debug.Log("iap success");
        GainPremiumCurrency(quantity, ActionSource.Purchase);
        if(msg == null)
        {
            PopupManager.Instance.showPopup(IAPSuccessPopupParam);
        }
        else
        {
            // quantity is format argument 0 and msg is argument 1 of the localized template.
            var text = string.Format(Localization.Get("txt_remote_credit_gem"), quantity, msg);
            // Each grant queues its own copy of RemoteCreditPopupParam, so a popup still waiting in
            // the queue keeps its own text.
            var param = new PopupParams(RemoteCreditPopupParam.prefab);
            param.title = RemoteCreditPopupParam.title;
            param.description = text;
            PopupManager.Instance.AddPopupToQueueAndShow(param);
        }
        Dictionary<string, string> tuningVariabls = new Dictionary<string, string> ();
		tuningVariabls.Add("Current cash digit", Mathf.RoundToInt((float)Math.Log10(DataCenter.Instance.RealTimeCash)).ToString());
		tuningVariabls.Add("Current gem", GameSave.Gem.ToString());
		PluginWrapper.Instance.LogFlurryEvent("purchase_gem_" + quantity.ToString(), tuningVariabls);
    }

    public void OnIAPFail()
    {
        Debug.Log("IAP fail!");
        PopupManager.Instance.showPopup(IAPFailPopupParam);
    }

    public void OnIAPCancelled()
    {
        Debug.Log("IAP cancelled!");
        // Closes the loading popup opened by InAppPurchase or SuperchargePurchase.
        PopupManager.CloseLoadingPopup(false);
    }

    void RedirectToStore()
    {
        MenuController.Instance.RedirectToStore();
    }

    #endregion



    #region supercharge
    /// <summary>
    /// Looks up the supercharge by using id as a list index, and only warns when that entry's Id
    /// differs. IAP supercharges go through the store the same way InAppPurchase does. Gem-priced
    /// ones are paid from GameSave.Gem and applied at once, passing the entry's Quantity on to
    /// OnSuperchargePurchaseSuccess.
    /// </summary>
    public void SuperchargePurchase(int id)
    {
        Debug.Log("SuperchargePurchase");
        SuperCharge Supercharge = DataCenter.Instance.SuperChargeList[id];
        if(Supercharge.Id != id)
            Debug.LogWarning("Problem of supercharge setting");

        if(Supercharge.CurrencyType == PurchaseCurrencyType.IAP)
        {

            if(!AppDataManager.IsNetworkReachable) {
                PopupManager.Instance.showNoInternetWarning();
                return;
            }

            loadingPopup = PopupManager.Instance.ShowLoadingPopup(false, null, false, 10);
            PluginWrapper.Instance.PurchaseProduct(Supercharge.BundleID);
        }
        else
        {
            // An equal gem balance is enough; only a price above the balance is refused.
            if(Supercharge.PremiumPrice > GameSave.Gem)
            {
				PopupManager.Instance.ShowNotEnoughGemsPopup(RedirectToStore);
            }
            else
            {
                GainPremiumCurrency(-Supercharge.PremiumPrice, ActionSource.Purchase);
                OnSuperchargePurchaseSuccess(Supercharge.Quantity);
            }
        }
    }

    /// <summary>
    /// id selects the bonus effect to execute. Ids 35 and 36 also log their own analytics events;
    /// other ids log none here.
    /// </summary>
    public void OnSuperchargePurchaseSuccess(int id)
    {
        BonusEffectController.ExecuteBonusEffect(id, false);
        SuperchargePurchasedEvent();
        switch(id) {
            case 35 :
                PluginWrapper.Instance.LogFlurryEvent("supercharge_tap", null);
                break;
            case 36 :
                PluginWrapper.Instance.LogFlurryEvent("supercharge_investment", null);
                break;
        }
        Debug.Log("supercharge purchase success");

    }

    #endregion

    #region premium gem functon
    /// <summary>
    /// On failure, reminder is the shortfall and nothing is spent; for example, 30 gems against a
    /// price of 50 gives 20. On success the price is taken as a negative premium gain.
    /// </summary>
    public bool TryPurchareCharacter(CharacterItemData data, out int reminder)
    {
        if(GameSave.Gem >= data.Price)
        {
            reminder = 0;
            GainPremiumCurrency(-data.Price, ActionSource.Purchase);
            return true;
        }
        else
        {
            reminder = data.Price - GameSave.Gem;
            return false;
        }
    }
    #endregion

    /// <summary>
    /// Grants every cached remote credit by product type. It then empties both the in-memory list
    /// and the saved copy, so the same credits are not granted again on a later tick. Gem credits
    /// from the iap source show the plain success popup, and other sources pass their message for a
    /// queued notice. Unknown product types are only logged, and are cleared with the rest.
    /// </summary>
    public void CollectRemoteCredits()
    {
        if(PluginWrapper.Instance.CachedRemoteCredits != null && PluginWrapper.Instance.CachedRemoteCredits.RemoteCreditList.Count > 0)
        {
            foreach(RemoteCredit credit in PluginWrapper.Instance.CachedRemoteCredits.RemoteCreditList)
            {
                switch (credit.ProductType)
                {
                    case "Gems":
                        if(credit.Source == "iap")
                        {
                            Instance.OnIAPSuccess(credit.Quantity);
                        }
                        else
                        {
                            Instance.OnIAPSuccess(credit.Quantity, credit.Message);
                        }
                        break;
                    case "DoubleGemsForever":
                        // These two product types apply supercharge ids 37 and 38 directly, with
                        // no price.
                        Instance.OnSuperchargePurchaseSuccess(37);
                        break;
                    case "DoubleNotesForever":
                        Instance.OnSuperchargePurchaseSuccess(38);
                        break;
                    default:
                        Debug.LogWarning("productType '" + credit.ProductType + "' is not found in game.");
                        break;
                }
            }
            PluginWrapper.Instance.CachedRemoteCredits.RemoteCreditList.Clear();
            GameSave.CachedRemoteCredits = string.Empty;
        }
    }

    #region Calculate number of people
    /// <summary>
    /// A special character adds one to SpecialPeopleCount whatever n is; otherwise n goes to
    /// AddPeopleByKey. Either way, user data is pushed to PlayFab, the friend bonus is recomputed
    /// and PeopleIncreaseEvent is raised with n.
    /// </summary>
    public void AddPeople(int n, bool isSpecial)
    {
        Debug.Log((isSpecial? "Special Character" : "Building Character") + "Added: " + n);
        if (isSpecial)
        {
            GameSave.SpecialPeopleCount = GameSave.SpecialPeopleCount + 1;
        }
        else
        {
            GameSave.AddPeopleByKey(n);
        }

        Singleton<PlayFabHelper>.Instance.UpdateUserData();
        UpdateFriendBonus();
        PeopleIncreaseEvent(n);
        PlayFabHelper.SetDataTimeout(true);
    }
    #endregion

    #region Offline claim function
    /// <summary>
    /// Only computes the pending offline amount. Nothing is granted until CollectOfflineClaim
    /// raises the change returned by OfflineClaimCollect.
    /// </summary>
    public void OfflineClaimCalculation(int duration)
    {
        DataCenter.Instance.OfflineClaimCalculation(duration);
    }
    public void CollectOfflineClaim()
    {
        MainCurrencyChange(DataCenter.Instance.OfflineClaimCollect(), ActionSource.OfflineClaim);
    }
    #endregion

    #region Achievement action function
    /// <summary>
    /// Each achievement reward grants exactly one unit of premium currency.
    /// </summary>
    public void CollectAchievementReward()
    {
        GainPremiumCurrency(1, ActionSource.Achievement); 
    }
    #endregion

    #region tap action function
    /// <summary>
    /// The currency gain runs inside the callback given to TapEffectController.PlayEffect, so it
    /// happens whenever the effect invokes it. The planet shake and tap counts happen immediately.
    /// Only Tap-sourced calls count as taps, and a zero or negative gain raises no event.
    /// </summary>
    public void TapIncreasePerTap(ActionSource source = ActionSource.Tap , int tapPosition = 0)
    {
        TapEffectController.Instance.PlayEffect(delegate ()
        {
            double change = DataCenter.Instance.TapIncreasePerTap();
            // While the bonus stats panel shows and the tap bonus is counting, the gain is also
            // added to the panel's running total.
            if(BonusStatTextsController.Instance.isShowing && BonusEffectController.IsTapEffectCounting) {
                BonusStatTextsController.Instance.taps += change;
            }
            if(change > 0) {
                MainCurrencyChange(change, source);
            }
        }, tapPosition);
        
        PlanetController.Instance.ShakePlanet();
        
        if (source == ActionSource.Tap)
        {
            currentTapCount++;
            totalTapCount++;
        }
    }

    #endregion

    #region cash gain function
    public void GainMainCurrencyWithModifier(float modifier, ActionSource source)
    {
        MainCurrencyChange(DataCenter.Instance.GainMainCurrencyWithModifier(modifier), source);
    }
    #endregion

    #region gem gain function
    /// <summary>
    /// Plays the gain sound for every call, including the negative amounts that purchases pass
    /// through here. The event carries the change that DataCenter returns.
    /// </summary>
    public void GainPremiumCurrency(int amount, ActionSource source)
    {
        SoundManager.Instance.Play("gainGem", false);
        PremiumCurrencyChange(DataCenter.Instance.GainPremiumCurrency(amount), source);
    }
    #endregion

    #region currency loss function
    public void LoseMainCurrencyWithModifier(double modifier, ActionSource source)
    {
        MainCurrencyChange(DataCenter.Instance.LoseMainCurrencyWithModifier(modifier), source);
    }
    #endregion

    public void LoseInvestment()
    {
        DataCenter.Instance.LoseInvestment();
    }

    /// <summary>
    /// Restart the game data
    /// </summary>
    public void ResetGame()
    {
        // Timer resets first. GameResetEvent fires only when the highest investment level has
        // reached GameSetting.EffectiveResetGameLevel, and the same result is passed to
        // ResetGameController at the end.
        Timer.Instance.ResetGame();

        bool isEffectiveReset = false;
        if (GameSave.HighestInvestmentLevel >= GameSetting.EffectiveResetGameLevel)
        {
            GameResetEvent();
            isEffectiveReset = true;
        }
        Dictionary<string, string > tuningVariabls = new Dictionary<string, string > ();
        // Logged before cash is zeroed, so the event records the cash held at reset.
        tuningVariabls.Add("Current cash digit",  Mathf.RoundToInt((float)Math.Log10(DataCenter.Instance.RealTimeCash)).ToString ());
        PluginWrapper.Instance.LogFlurryEvent("game_reset", tuningVariabls);

        DataCenter.Instance.RealTimeCash = 0;

        // The fields below are set after ResetSave, so they hold these values in the fresh save.
        // PlayerPrefs.Save then flushes preferences before ResetGameController runs.
        GameSave.ResetSave();
        GameSave.CurrentTask = -1;
        GameSave.UISound = -1;
        GameSave.UIBg = 4;
        GameSave.UIDisk = 3;
        PlayerPrefs.Save();
        ResetGameController.ResetGame(isEffectiveReset);
    }
}
