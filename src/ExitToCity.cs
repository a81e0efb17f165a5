using UnityEngine;
using GoogleMobileAds.Api;

public class ExitToCity : MonoBehaviour {
    private InterstitialAd interstitial;
    private bool destroyOnClose; // set when the ad shows as the scene is left
	void Start () {
        RequestInterstitial();
	}

    public void GoTo()
    {
        // A Unity Ads ad is tried only when the AdMob interstitial has not loaded.
        if (this.interstitial.IsLoaded())
        {
            interstitial.Show();
            destroyOnClose = true;
        }
        else  if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        // The scene changes at once; a shown interstitial is destroyed only once it closes.
        if (!destroyOnClose)
            interstitial.Destroy();
        Application.LoadLevel("ToCity");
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
    /// An interstitial shows once per load, so each close starts a new request, unless the scene
    /// was left.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        if (destroyOnClose)
            interstitial.Destroy();
        else
            this.requestNewInterstitial();
    }
}
