/*
 * Keeps one interstitial loaded for this object: it is requested at start and again after each
 * close, ShowAd shows it only once loading has finished, and Destroy releases it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour {
    private InterstitialAd interstitial;

	void Start () {
        RequestInterstitial();
	}
	

    private void RequestInterstitial()
    {
        string adUnitId = "INSERT_CITY_INTERSTITIAL_AD_UNIT_ID_HERE";

        this.interstitial = new InterstitialAd(adUnitId);
        this.interstitial.OnAdClosed += HandleOnAdClosed;
        this.requestNewInterstitial();
    }
    public void requestNewInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("INSERT_TEST_DEVICE_ID_1_HERE")
            .Build();

        this.interstitial.LoadAd(request);
    }
    /// <summary>
    /// An interstitial shows once per load, so each close loads the next one.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        this.requestNewInterstitial();
    }
    /// <summary>
    /// Does nothing if no ad has finished loading yet.
    /// </summary>
    public void ShowAd()
    {
        if (this.interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void Destroy()
    {
        interstitial.Destroy();
    }
}
