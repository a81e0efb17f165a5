using UnityEngine;
using GoogleMobileAds.Api;

public class Banner : MonoBehaviour {
    private BannerView bannerView;
    void Start()
    {
        RequestBanner();
    }
    private void RequestBanner()
    {
        string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
        // A standard banner anchored to the top, kept so that it goes with this scene.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("INSERT_TEST_DEVICE_ID_1_HERE")
            .Build();
        bannerView.LoadAd(request);
    }
    void OnDestroy()
    {
        bannerView.Destroy();
    }
}
