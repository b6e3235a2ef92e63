/*
 * Keeps one AdMob controller alive across scenes and drives banner and interstitial ads through
 * the AdMobPlugin component on the same object. Awake enforces the single instance, and Start
 * creates, loads and shows the banner. The public OnCall methods only request an interstitial. It
 * is shown later by HandleInterstitialLoaded, which listens to the static InterstitialLoaded event
 * while this component is enabled.
 */
using UnityEngine;

public class ControlAdmob : MonoBehaviour
{
    private AdMobPlugin admob;
    private int countTimes;

    public string AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
    public string INTERSTIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    public bool hidden = true;

    private static ControlAdmob instance = null;

    private void Awake()
    {
        // A copy that arrives with a newly loaded scene destroys itself, so the first instance and
        // its banner survive scene changes.
        if (instance)
        {
            DestroyImmediate(gameObject);

            return;
        }

        instance = this;

        DontDestroyOnLoad(gameObject);
    }

    public void Start()
    {

        admob = GetComponent<AdMobPlugin>();

        admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, true, INTERSTIAL_ID, false);

        admob.RequestAd();

        admob.HideBanner();

        if (hidden)
        {
            admob.ShowBanner();
            hidden = false;
        }
    }

    public void OnCallFirstInterstitial()
    {
        admob.RequestInterstitial();
    }
    
    public void OnEnable()
    {
        AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
    }

    public void OnDisable()
    {
        AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
    }

    public void HandleInterstitialLoaded()
    {
        admob.ShowInterstitial();
    }

    public void OnCallAdmobWhenPause()
    {
        admob.RequestInterstitial();
    }

    public void OnCallInterstitialWell()
    {
        countTimes ++;

        if(countTimes >= 1)
        {
            countTimes = 0;
            admob.RequestInterstitial();
        }
    }
}
