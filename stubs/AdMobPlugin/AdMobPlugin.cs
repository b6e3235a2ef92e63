// Stand-in for the AdMob ad plug-in: the members that ControlAdmob calls. Ads are not rebuilt and
// nothing goes over the network: it keeps whether the banner is shown, an interstitial request
// loads a blank ad at once, and showing one counts it.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { Banner, SmartBanner }

	public static event Action InterstitialLoaded;

	public bool bannerShown;
	public int interstitialsShown;
	bool interstitialReady;

	public void CreateBanner(string adUnitId, AdSize size, bool atTop, string interstitialId, bool testing)
	{
	}

	public void RequestAd()
	{
	}

	public void ShowBanner()
	{
		bannerShown = true;
	}

	public void HideBanner()
	{
		bannerShown = false;
	}

	public void RequestInterstitial()
	{
		interstitialReady = true;
		if (InterstitialLoaded != null) {
			InterstitialLoaded();
		}
	}

	public void ShowInterstitial()
	{
		if (interstitialReady) {
			interstitialReady = false;
			interstitialsShown++;
		}
	}
}
