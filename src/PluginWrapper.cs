using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using Muneris;

using ShadrowNamespace;
using PGMusic;
using DalriTra;
using Newtonsoft.Json;
using Prime31;

using Muneris.Messaging;
using Muneris.Virtualgood;
using Muneris.Pushnotification;
using Muneris.Virtualitem;
using Muneris.Appevent;

using CalviNor;
using UnityEngine.Analytics;

#pragma warning disable 612, 618
#if UNITY_5_6_OR_NEWER
#pragma warning disable 0618
#endif

public class PluginWrapper : MonoBehaviour
{
	public static PluginWrapper Instance;

    public static PluginWrapper.resultCallback rewardVideoCallback;
    public static PluginWrapper.resultCallback twitterLoginCallback;

	public static Dictionary<string, string> StorePackageMapping = new Dictionary<string, string>();
	public static Dictionary<string, Dictionary<string, string>> RawPackageMapping = new Dictionary<string, Dictionary<string, string>>();

	public static int AndroidOSVersion = -1;

	public static PurchaseStatus CurrentPurchaseStatus = PurchaseStatus.Waiting;

    public delegate void MethodVoid ();

    public static event MethodVoid OnReceivedCargo;

    public delegate void SetAgeCallback (bool isValidAge);

    public static event SetAgeCallback OnAgeSet;

    public bool IsValidAge = false;
    public bool IsCOPPAPass { get{ return IsValidAge || !IsCOPPARequired; } }
    protected RemoteCreditCollection cachedRemoteCredits;
    public RemoteCreditCollection CachedRemoteCredits
    {
        get
        {
            if (cachedRemoteCredits == null) {
                cachedRemoteCredits = new RemoteCreditCollection(GameSave.CachedRemoteCredits);
            }

            return cachedRemoteCredits;
        }
    }

    private string debugLogPrefix = "[PluginWrapper]";
    public bool IsCOPPARequired = true;
    public bool cargoDidReceived = false;
    public bool enableSpecialEventButton = false;
    public DateTime specialEventEndDate = new DateTime();

	public static Dictionary<string, bool> COPPACountryList;
	private List<VirtualGood> virtualGoodsList;
	private string munerisAPIUrl;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    void OnApplicationFocus (bool isPause)
    {
        Debug.Log("Screen Orientation: " + Screen.orientation);

        if(Screen.orientation != ScreenOrientation.Portrait)
            Screen.orientation = ScreenOrientation.Portrait;
    }

    protected bool didReceiveGeoIp = false;

    public string GetMappingPackageBundleId(string orgBundleId)
    {
        return orgBundleId;
    }

	void Start ()
	{
        getAndroidOSVersion();

        Callbacks.set(
            new IPurchaseVirtualGoodCallbackDelegates(delegate (Muneris.Virtualgood.VirtualGood virtualGood, CallbackContext callbackContext, MunerisException exception) {
                CalviNor.PopupManager.CloseLoadingPopup(false);

                if (exception == null) {
                    Debug.Log("(PurchaseVirtualGoodCallback) purchase success");

                    try {
                        Analytics.Transaction(virtualGood.getSku(), Convert.ToDecimal(virtualGood.getPriceAndCurrency().getPrice()), virtualGood.getPriceAndCurrency().getCurrency());
                    }
                    catch (Exception e) {
                        Debug.LogException(e);
                    }
                } else {
                    CurrentPurchaseStatus = PurchaseStatus.Fail;
                    Debug.LogWarning("(PurchaseVirtualGoodCallback) purchase failed: " + exception.ToString());

                    if (exception is Muneris.Virtualgood.VirtualGoodAlreadyOwnedException ||
                        exception.ToString().Contains("Item Already Owned")) {
                        PurchaseRestore();
                    } else if (exception is Muneris.Virtualgood.PurchaseCancelledException ||
                               exception.ToString().Contains("Bad response received")) {
                        // Nothing happens
                    } else {
                        ActionController.Instance.OnIAPFail();
                    }
                }
            })
        );
        
        Callbacks.set(      
            new IReceiveVirtualItemBundleMessageCallbackDelegates(delegate(Muneris.Messaging.VirtualItemBundleMessage message) {	
			    Debug.Log("message.sendAcknowledgment().execute()");	
			    message.sendAcknowledgment().execute();	
            })
        );

        Callbacks.set(
            new ISendVirtualItemBundleAcknowledgmentCallbackDelegates(delegate(Muneris.Messaging.VirtualItemBundleAcknowledgment acknowledgment, Muneris.Messaging.VirtualItemBundleAcknowledgment outboxAcknowledgment, CallbackContext callbackContext, MunerisException exception) {
                if (exception == null) {
                    VirtualItemBundle virtualItemBundle = acknowledgment.getMessage().getVirtualItemBundle();

                    Debug.Log("(AcknowledgmentCallback)purchase success: " + virtualItemBundle.ToString());

                    CurrentPurchaseStatus = PurchaseStatus.Suceess;

                    foreach (VirtualItemAndQuantity item in virtualItemBundle.getVirtualItemAndQuantities()) {
                        VirtualItem virtualItem = item.getVirtualItem();	
                        int quantity = item.getQuantity();
                        Debug.Log("(AcknowledgmentCallback)item bought: " + virtualItem.getName() + ", quantity: " + quantity);

                        string itemName = virtualItem.getVirtualItemId();
                        
                        if (itemName == "Spin") {
                            GameSave.CachedPremiumSpin = true;
                        } else {
							string virtualItemSource = "iap";
							var source = acknowledgment.getMessage().getSource();
							if (source is SystemSource) {
								var systemSource = source as SystemSource;
								virtualItemSource = systemSource.getSystemId();
							}
							CachedRemoteCredits.RemoteCreditList.Add(new RemoteCredit(itemName, acknowledgment.getMessage().getText(), quantity, virtualItemSource));
                            GameSave.CachedRemoteCredits = CachedRemoteCredits.ToString();
                        }
                    }
                } else {
                    CurrentPurchaseStatus = PurchaseStatus.Fail;
                    Debug.LogWarning("(AcknowledgmentCallback)purchase failed: " + exception.ToString());
                    ActionController.Instance.OnIAPFail();
                }
            })
        );
        
        Callbacks.set(      
            new IRestoreVirtualGoodsCallbackDelegates(delegate(List<VirtualGood> virtualGoods, CallbackContext callbackContext, MunerisException exception) {
                PopupManager.CloseLoadingPopup(true);

                if (exception == null) {
                    Debug.Log("(RestoreVirtualGoodsCallback) restore purchase success");
                    PopupManager.Instance.showRestoreResultPopup(true);
                } else {
                    Debug.LogWarning("(RestoreVirtualGoodsCallback)restore purchase failed: " + exception.ToString());
                    PopupManager.Instance.showRestoreResultPopup(false);
                }
            })
        );

        Callbacks.add(new MunerisTakeoverCallbacks());

        Callbacks.add (
            new IDetectEnvarsCargoChangeCallbackDelegates (delegate (JsonObject cargo) {
                SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse(cargo.ToString());
                
                if (N ["StorePackageMapping"] != null) {
                    StorePackageMapping = N ["StorePackageMapping"].AsObject.GetDictionaryStringString();
                }
                
                if (N ["cn"] != null) {
                    RawPackageMapping["cn"] = N ["cn"].AsObject.GetDictionaryStringString();
                }

                if (N ["alt"] != null) {
                    RawPackageMapping["alt"] = N ["alt"].AsObject.GetDictionaryStringString();
                }
                    
                if (!GetCountryCodeBridge.Instance.CountryCodeFound) {
                    GetCountryCodeBridge.Instance.GetCountryCode();
                }

                if (N ["COPPA_Enable_Country_Dict"] != null) {
                    COPPACountryList = N ["COPPA_Enable_Country_Dict"].AsObject.GetDictionaryStringBool();
                    GameSave.COPPACountries = JsonConvert.SerializeObject(COPPACountryList);
                    StartCoroutine(UpdateAgeRatingWithGeoIpLocation());
                }

                if (N ["enableSpecialEventButton"] != null) {
                    enableSpecialEventButton = true;
                    specialEventEndDate = Convert.ToDateTime((string)N ["specialEventEndDate"]);
                }

                if (OnReceivedCargo != null) {
                    OnReceivedCargo();
                }
                cargoDidReceived = true;
            })
        );

        Callbacks.add (
            new IDetectGeoIpLocationChangeCallbackDelegates (delegate (GeoIpLocation location) {
                Debug.Log("GeoIpLocation changed:" + location.getCountry());

                OnDetectGeoIpLocationChange(location);
            })
        );

        Callbacks.add(
            new IRegisterPushNotificationCallbackDelegates(
                delegate(string registrationId, PushNotificationServiceProvider provider, MunerisException exception) {
                    if(exception == null)
                        Debug.Log("[PluginWrapper]installation id: " + DeviceIdentifiers.getInstallationId().getId() + " registrationId: " + registrationId);
                    else
                        Debug.Log("[PluginWrapper]failed to register for push notification!Exception: " + exception.Message);	
                }
            )
        );

        Debug.Log ("[PluginWrapper]attempted to register for push notification");
        PushNotifications.registerDevice().execute();

        RequestProductDetail();

        Branch.initSession(CallbackWithBranchUniversalObject);

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0); 
        Heyzap.HZIncentivizedAd.Fetch();

        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            if(adState.Equals("failed")) {
                rewardVideoCallback(false);
            }
            if(adState.Equals("incentivized_result_complete")) {
                rewardVideoCallback(true);
                if(GameSave.Music == 1)
                    MusicPlayerNew.Instance.resumeAudio();
            }
            if(adState.Equals("incentivized_result_incomplete")) {
                Debug.Log("[HeyzapCallback]video incomplete");
                if(GameSave.Music == 1)
                    MusicPlayerNew.Instance.resumeAudio();
            }
            if(adState.Equals("audio_finished")) {
                Debug.Log("[HeyzapCallback]video audio finished");
                if(GameSave.Music == 1)
                    MusicPlayerNew.Instance.resumeAudio();
            }
            if(adState.Equals("hide")) {
                Debug.Log("[HeyzapCallback]video hidden");
                if(GameSave.Music == 1)
                    MusicPlayerNew.Instance.resumeAudio();
            }
        };

        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }

    public static int getAndroidOSVersion()
    {
        if (AndroidOSVersion < 0) {
            IntPtr version = AndroidJNI.FindClass("android/os/Build$VERSION");
            IntPtr SdkIntFieldID = AndroidJNI.GetStaticFieldID(version, "SDK_INT", "I");
            AndroidOSVersion = AndroidJNI.GetStaticIntField(version, SdkIntFieldID);
            return AndroidOSVersion;
        } else {
            return AndroidOSVersion;
        }
    }

    protected void CallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error) {
        if (error != null) {
            // report error
            Console.WriteLine("Oh no, something went wrong: " + error);
        } else if (linkProperties.controlParams.Count > 0) {
            // report success
            Console.WriteLine("Branch initialization completed with the following params: " + universalObject.ToJsonString() + linkProperties.ToJsonString());

            // get universal object json
            string universalObjectJson = universalObject.ToJsonString();
            SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse(universalObjectJson);

            // playfab id
            if (N ["$canonical_identifier"] != null) {
                string playfabId = N ["$canonical_identifier"].Value;
                Debug.Log ("Deep link playfab id : " + playfabId);
                PlayFabHelper.AddFriendWaitingList(playfabId);
            }
        }
    }

    public void ShareLink()
    {	
		BranchUniversalObject universalObject = new BranchUniversalObject();
        universalObject.canonicalIdentifier = PlayFabManager.Instance.SelfFriendCode;
		universalObject.title = "Friend Code";
		universalObject.contentDescription = "Become my friend and earn gems";

		BranchLinkProperties linkProperties = new BranchLinkProperties();
		linkProperties.feature = "share";
		linkProperties.channel = "facebook";

        Branch.shareLink(universalObject, linkProperties, "Share with your friend", delegate(Dictionary<string, object> url, string error) {
            if (error != null) {
                Debug.LogError("Branch.shareLink failed: " + error);
            } else {
                Debug.Log("Branch.shareLink shared params: " + url);
            }
        });
    }

	public void GetDeepLink(Branch.BranchCallbackWithUrl callback) {
        BranchUniversalObject universalObject = new BranchUniversalObject();
        universalObject.canonicalIdentifier = PlayFabManager.Instance.SelfFriendCode;
        universalObject.title = "Friend Code";
        universalObject.contentDescription = "Become my friend and earn gems";
        universalObject.metadata.Add("FriendCode", PlayFabManager.Instance.SelfFriendCode);

		BranchLinkProperties linkProperties = new BranchLinkProperties();
		linkProperties.feature = "share";
		linkProperties.channel = "facebook";
		Branch.getShortURL(universalObject, linkProperties, callback);
	}


    public void RequestProductDetail()
    {
        if (!Application.isEditor) {
            VirtualGoods.find().setCallback(
                new IFindVirtualGoodsCallbackDelegates(
                    delegate(List<VirtualGood> virtualGoods, CallbackContext callbackContext, MunerisException exception) {
                        if(exception == null)
                        {
                            foreach (Muneris.Virtualgood.VirtualGood _virtualGood in virtualGoods) {
                                if (_virtualGood.getAppStoreLocalizedData() != null &&
                                        _virtualGood.getAppStoreLocalizedData().getPriceAndCurrency() != null) {
                                    Debug.Log("AppStoreLocalizedData of " + _virtualGood.getName() + ": " + _virtualGood.getAppStoreLocalizedData().getPriceAndCurrency().ToString());
                                    DataCenter.ProductLocalPriceList[_virtualGood.getSku()] = _virtualGood.getAppStoreLocalizedData().getPriceAndCurrency().getPrice();
                                } else {
                                    Debug.Log("price and currency of " + _virtualGood.getSku() + ": " + _virtualGood.getPriceAndCurrency().getPrice());
                                    DataCenter.ProductLocalPriceList[_virtualGood.getSku()] = _virtualGood.getPriceAndCurrency().getPrice();
                                }
                            }
						
                            virtualGoodsList = virtualGoods;
                        }
                        else
                        {
                            Debug.LogWarning("error occur when requesting product detail: " + exception.ToString());
                        }
                    }
                )
            ).execute();
        }
    }

    public void PurchaseRestore()
    {
        if (AppDataManager.IsNetworkReachable) {
            VirtualGoods.restore().execute();
        } else {
            PopupManager.CloseLoadingPopup(true);
            PopupManager.Instance.showNoInternetWarning();
        }
    }

    public void PurchaseProduct(string productId)
    {
        Debug.Log("preparing to purchase product: " + productId);

        if (virtualGoodsList != null)
        {
            foreach (VirtualGood virtualGood in virtualGoodsList) {
                if (virtualGood.getSku().Equals(productId)) {
                    CurrentPurchaseStatus = PurchaseStatus.Waiting;
                    virtualGood.purchase().execute();
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("Error: virtualGoodsList is not initialized!Will try to initialize again!");
            RequestProductDetail();
        }
    }

    //this method returns true when the product detail requested from App Store/Google Play had returned
    public bool CheckIsIAPAvailable()
    {
        return virtualGoodsList != null;
    }

    public bool IsVideoAvailable { get { return Heyzap.HZIncentivizedAd.IsAvailable() && AppDataManager.IsNetworkReachable; } }

    public void ShowVideoAd()
    {
        StartCoroutine(showVideoAd());
    }

    private IEnumerator showVideoAd()
    {
        if (IsVideoAvailable) {
            MusicPlayerNew.Instance.pauseAudio();
            while (MusicPlayerNew.Instance.audioIsPlaying()) {
                yield return 1;
            }
            Heyzap.HZIncentivizedAd.Show();
        }
        yield return 1;
    }

    public void ShowCustomerSupport()
    {
        ExecuteTakeover("customersupport");
    }

    public void ShowAppleMusicHelpInfo()
    {
        ExecuteTakeover("AppleMusicHelpInfo");
    }

    public void ShowTermsOfService()
    {
        AppEvents.report("TermsOfService").execute();
    }

    public void ShowPrivacyPolicy()
    {
        ExecuteTakeover("privacypolicy");
    }

    public void ShowFacebookPage()
    {
        if (IsCOPPAPass) {
            AppEvents.report("FacebookPageLike").execute();
        }
    }

    public void ShowMoreApps()
    {
        ExecuteTakeover("moreapps");
    }

    public void ShowRateApp()
    {
        if (IsCOPPAPass) {
            ExecuteTakeover("Rate");
        }
    }

    public void ShowCrossPromotionStorePage()
    {
        ExecuteTakeover("CrossPromotionStorePage");
    }

    public void ExecuteTakeover(string munerisEvent)
    {
        Debug.Log("Try to execute event: " + munerisEvent);
        if (MunerisTakeoverCallbacks.isLoadingTakeover) {
            return;
        }

        AppEvents.report(munerisEvent).execute();
    }

    //
    //--tracking methods--
    //

    public void LogFlurryEvent(String eventName, Dictionary<String, String> param=null)
    {
        if (param == null) {
            AppEvents.report(eventName).execute();
        } else {
            AppEvents.report(eventName).setParameters(param).execute();
        }
    }
	

    public IEnumerator ReportToMuneris(Song song, string munerisID, int maxCombo, float interval)
    {
        WWWForm form = new WWWForm();
        form.AddField("SongName", song.name);
        form.AddField("Artist", song.artist);
        form.AddField("Album", song.album);
        form.AddField("Length", song.duration.ToString());
        form.AddField("MunerisID", munerisID);
        form.AddField("MaxCombo", maxCombo);
        form.AddField("IntervalOf4thNote", interval.ToString());

        WWW query = new WWW(munerisAPIUrl, form);

        yield return query;

        if(query.error == null && query.isDone)
        {
            //success
        }
    }

	public void SetAgePolicyByCOPPA(bool isValidAge)
	{
        IsValidAge = isValidAge;

        if (OnAgeSet != null) {
            OnAgeSet(isValidAge);
        }

        StartCoroutine(SetAgeRating(isValidAge));
    }

    public void SetMunerisAgeRatingToAdult()
    {
        MunerisClient.setAgeRating(AgeRating.Adult);
    }

    private IEnumerator SetAgeRating(bool isValidAge)
    {
        while (true) {
            if (MunerisClient.isReady()) {
                MunerisClient.setAgeRating(isValidAge ? AgeRating.Everyone : AgeRating.Teen);
                break;
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    public IEnumerator UpdateAgeRatingWithGeoIpLocation()
    {

        String country = "";
        bool receiveCountryCodeFromMuneris = false;

        while (!receiveCountryCodeFromMuneris) {

		    try{
                AndroidJavaClass jc = new AndroidJavaClass("muneris.android.impl.MunerisInternal");
                AndroidJavaObject munerisInternal = jc.CallStatic<AndroidJavaObject>("getInstance");
                AndroidJavaObject munerisContext = munerisInternal.Call<AndroidJavaObject>("getMunerisContext");
                AndroidJavaObject geoIpLocation = munerisContext.Call<AndroidJavaObject>("getGeoIpLocation");

                country = geoIpLocation.Call<String>("getCountry");

                if (!String.IsNullOrEmpty(country)) {
                    GameSave.GeoIpLocationCountryCode = country.ToLower();
                    receiveCountryCodeFromMuneris = true;
                    break;
                }
            }
            catch(Exception e) {
                Debug.Log("Receive country code from muneris error: " + e.Message);
            }

            if (!receiveCountryCodeFromMuneris) {
                yield return new WaitForSeconds(60);
            }
		}
        
        if (String.IsNullOrEmpty(GameSave.GeoIpLocationCountryCode))
            yield break;

        Debug.Log("Geo ip country: " + GameSave.GeoIpLocationCountryCode + " Is country in list " + IsCountryInCOPPAList());
        
        if (!IsCountryInCOPPAList()) {
            IsCOPPARequired = false;
            SetMunerisAgeRatingToAdult();
        }
        yield return null;
	}

    public bool IsCountryInCOPPAList()
    {
        if (String.IsNullOrEmpty(GameSave.GeoIpLocationCountryCode) || ((COPPACountryList == null) && String.IsNullOrEmpty(GameSave.COPPACountries)))
            return true;

        bool isCountryInCOPPA;


        if (COPPACountryList != null)
            return COPPACountryList.TryGetValue(GameSave.GeoIpLocationCountryCode, out isCountryInCOPPA) && isCountryInCOPPA;
        else {
            Dictionary<String, bool> _COPPACountryList = JsonConvert.DeserializeObject<Dictionary<String, bool>>(GameSave.COPPACountries);
            return _COPPACountryList.TryGetValue(GameSave.GeoIpLocationCountryCode, out isCountryInCOPPA) && isCountryInCOPPA;
        }
    }

    public void OnDetectGeoIpLocationChange(GeoIpLocation location)
    {
        if (!didReceiveGeoIp) {
            GameSave.GeoIpLocationCountryCode = location.getCountry().ToLower();
            StartCoroutine(UpdateAgeRatingWithGeoIpLocation());
        }
        didReceiveGeoIp = true;
    }

    public delegate void resultCallback(bool success);
}
