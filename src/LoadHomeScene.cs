/*
 * When the object in tuft enters this trigger, the code shows a ready Unity Ads video or else a
 * loaded interstitial. It then saves the level, position and Y rotation through
 * SaveSystem.instance and loads the scene named by level. The interstitial is requested at start
 * and re-requested on each close; once it has been shown on leaving, its close destroys it
 * instead.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class LoadHomeScene : MonoBehaviour {

	public GameObject tuft; // Игрок
	public string level; // название уровня
    private InterstitialAd interstitial;
    private bool destroyOnClose; // set when the ad shows as the scene is left
    void Start() {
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
            .AddTestDevice("INSERT_TEST_DEVICE_ID_2_HERE")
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
        if(col.gameObject == tuft)
        {
            // Unity Ads is tried first, with the interstitial as the fallback, so destroyOnClose
            // is set only when the interstitial is the one shown.
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
            else  if (this.interstitial.IsLoaded())
            {
                interstitial.Show();
                destroyOnClose = true;
            }
            SaveSystem.instance.setLevel(level);
            SaveSystem.instance.setPos(tuft.transform.position);
            // Only the Y angle is kept, so any pitch or roll of tuft is dropped.
            SaveSystem.instance.setRot(tuft.transform.rotation.eulerAngles.y);
            SaveSystem.instance.setSaved(true);
            // A shown interstitial is destroyed once it closes, any other before leaving.
            if (!destroyOnClose)
                interstitial.Destroy();
            Application.LoadLevel(level);
        }
    }
}
