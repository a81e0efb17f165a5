using UnityEngine;
using GoogleMobileAds.Api;

public class LoadCity : MonoBehaviour {

	public GameObject tuft; // Игрок
	public string scene;
    private InterstitialAd interstitial;
    private bool destroyOnClose; // set when the ad shows as the scene is left
    void Start () {
        RequestInterstitial();
	}
    private void RequestInterstitial()
    {
        string adUnitId = "INSERT_INTERSTITIAL_AD_UNIT_ID_HERE";

        this.interstitial = new InterstitialAd(adUnitId);
        this.interstitial.OnAdClosed += HandleOnAdClosed;
        this.requestNewInterstitial();
    }
    public void requestNewInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("")
            .Build();

        this.interstitial.LoadAd(request);
    }
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        if (destroyOnClose)
            interstitial.Destroy();
        else
            this.requestNewInterstitial();
    }
    void OnTriggerEnter(Collider col){
        // Only the assigned player object triggers the load.
        if(col.gameObject == tuft)
        {
            // Here Unity Ads is tried first and the AdMob interstitial is only a fallback, the
            // reverse of Go.
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
            else  if (this.interstitial.IsLoaded())
            {
                interstitial.Show();
                destroyOnClose = true;
            }
            // The level loads at once whether or not an ad showed; a shown interstitial is
            // destroyed once it closes, any other now.
            if (!destroyOnClose)
                interstitial.Destroy();
            Application.LoadLevel(scene);
        }
    }
}
