/*
 * Creates an interstitial in Awake and loads it. A show happens only when GameController reports
 * no ads bought and the ad has loaded. After each show a fresh ad is requested.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps an interstitial loaded and shows it, unless the ads were bought.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager instance = null;

    public string interstitialAdUnitId = string.Empty;

    InterstitialAd interstitial;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        requestInterstitial();
    }

    void requestInterstitial() {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showInterstitialWithoutDelay() {
        if (!GameController.adsBought() && interstitial.IsLoaded())
        {
            interstitial.Show();
            // An interstitial is shown once, so a new one is loaded for the next call.
            requestInterstitial();
        }
    }
}
