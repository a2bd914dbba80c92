/*
 * Keeps one ad manager alive across scenes: the first instance starts the AdMob SDK, loads a
 * bottom banner and begins loading an interstitial, and later copies destroy themselves.
 * OnReturnHome counts returns to the home screen and, on every second one, shows a Unity Ads video
 * or, failing that, the loaded interstitial.
 */
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
	public static Ads instance = null;

	private InterstitialAd interstitial;

	private int missionCount;

	private string appId = "YOUR_ADMOB_APP_ID";

	private string bannerId = "YOUR_ADMOB_BANNER_ID";

	private string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

	private void Start()
	{
		if (instance == null)
		{
			instance = this;
			Init();
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	private void Init()
	{
		MobileAds.Initialize(appId);
		if (Debug.isDebugBuild)
		{
			bannerId = "YOUR_ADMOB_APP_ID";
			interstitialId = "YOUR_ADMOB_TEST_INTERSTITIAL_ID";
			if (Debug.isDebugBuild)
			{
				bannerId = string.Empty;
				interstitialId = string.Empty;
			}
		}
		var bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		var request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		StartCoroutine(RequestInterstitial(0f));
	}

	public IEnumerator RequestInterstitial(float delay)
	{
		yield return new WaitForSeconds(delay);
		interstitial = new InterstitialAd(interstitialId);
		var request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		yield return null;
	}

	public void OnReturnHome()
	{
		missionCount++;
		// Only even counts show an ad, so the first return skips and the second shows.
		if (missionCount % 2 == 0)
		{
			if (!GameSettings.ShouldShowUnlock(MissionType.MEDIUM) && !GameSettings.ShouldShowUnlock(MissionType.HARD))
			{
				if (Advertisement.IsReady("video"))
				{
					Advertisement.Show("video");
				}
				else if (interstitial.IsLoaded())
				{
					interstitial.Show();
					// The shown interstitial is replaced by a fresh request after a 2 second wait.
					StartCoroutine(RequestInterstitial(2f));
				}
			}
			else
			{
				// Stepping back keeps the count even while a MEDIUM or HARD unlock effect is still
				// due, so the next return retries at once.
				missionCount--;
			}
		}
	}
}
