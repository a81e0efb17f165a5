using UnityEngine;
using GoogleMobileAds.Api;

public class GTTBanner : MonoBehaviour {
    private BannerView bannerView;
    void Start()
    {
        RequestBanner();
    }
    private void RequestBanner()
    {
        string adUnitId = "INSERT_BANNER_AD_UNIT_ID_HERE";
        // A standard banner anchored to the top, kept so that it goes with this scene.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("INSERT_TEST_DEVICE_ID_2_HERE")
            .Build();
        bannerView.LoadAd(request);
    }
    void OnDestroy()
    {
        bannerView.Destroy();
    }
    void Update()
    {
    }
}
