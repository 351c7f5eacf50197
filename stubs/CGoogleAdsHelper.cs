// Stand-in for the Google Mobile Ads helper that the game calls (CGoogleAdsHelper): an ad service, which is not
// reached here. No ad is served: it keeps the ad unit ids it was given and what would be on show, and logs each
// ad it would show or hide.
using UnityEngine;

public class CGoogleAdsHelper
{
	static CGoogleAdsHelper mInstance;
	public static CGoogleAdsHelper Instance => mInstance ??= new CGoogleAdsHelper();

	public string BannerAdUnitId { get; private set; }
	public string InterstitialAdUnitId { get; private set; }
	public bool IsBannerShown { get; private set; }
	public int InterstitialsShown { get; private set; }

	public void Initialize(string pBannerAdUnitId, string pInterstitialAdUnitId)
	{
		BannerAdUnitId = pBannerAdUnitId;
		InterstitialAdUnitId = pInterstitialAdUnitId;
		Debug.Log("ads: initialized, banner '" + pBannerAdUnitId + "', interstitial '" + pInterstitialAdUnitId + "'");
	}

	public void ShowBannerAds(bool pShow)
	{
		IsBannerShown = pShow;
		Debug.Log(pShow ? "ads: banner shown" : "ads: banner hidden");
	}

	public void ShowInterstitialAds()
	{
		InterstitialsShown++;
		Debug.Log("ads: interstitial shown '" + InterstitialAdUnitId + "'");
	}
}
