using UnityEngine;
using GoogleMobileAds.Api;

public class ExitToCity : MonoBehaviour {
    private InterstitialAd interstitial;
	void Start () {
        RequestInterstitial();
	}

    public void GoTo()
    {
        // A Unity Ads ad is tried only when the AdMob interstitial has not loaded.
        if (this.interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else  if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        // The interstitial is destroyed and the scene changes at once, whether or not an ad
        // showed.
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
    /// An interstitial shows once per load, so each close starts a new request.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        this.requestNewInterstitial();
    }
}
