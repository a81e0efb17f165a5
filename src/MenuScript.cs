/*
 * Drives the main menu. Play shows the interstitial if it has loaded and then loads "ToHome1". The
 * other buttons open store or policy pages, ShareTo sends a plain-text share through an Android
 * intent, and Exit quits. The interstitial is requested in Start and re-requested on each close
 * until Play shows it; after that, its close destroys it.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class MenuScript : MonoBehaviour {
    private InterstitialAd interstitial;
    private bool destroyOnClose; // set when the ad shows as the scene is left
	
	bool isProcessing = false;

	void Start () {
        RequestInterstitial();
	}

    /// <summary>
    /// Unlike the scene triggers, this tries only the interstitial and never Unity Ads.
    /// </summary>
    public void Play()
    {
        if (this.interstitial.IsLoaded())
        {
            interstitial.Show();
            destroyOnClose = true;
        }
        // The first scene loads at once; a shown ad is destroyed only once it closes.
        if (!destroyOnClose)
            interstitial.Destroy();
        Application.LoadLevel("ToHome1");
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
    /// <summary>
    /// Each of these handlers passes a fixed address to Application.OpenURL, which opens it outside
    /// the game.
    /// </summary>
    public void ExCarDrive()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extremecardrive");
	}
	public void ExFlyCar()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.exjetcardrive");
	}
	public void GoToTown()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtdriver");
	}
	public void GoToTown3()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt3");
	}
	public void GoToTown4()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt4");
	}
	public void GoToTown5()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt5");
	}
	public void DriveToTown()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dtt");
	}
	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt2");
	}
	public void PP()
	{
		Application.OpenURL("https://privacy.example/policy");
	}
	public void ShareTo()
	{
		StartCoroutine(ShareLink());
	}
	/// <summary>
	/// Waits for the end of the frame before building the intent; in the editor it only toggles
	/// isProcessing.
	/// </summary>
	public System.Collections.IEnumerator ShareLink()
	{
	    isProcessing = true;
 
		yield return new WaitForEndOfFrame();
 
		if (!Application.isEditor)
		{
			// Builds an ACTION_SEND intent through the Java bridge, reading the action and extra
			// key names from static fields of android.content.Intent instead of spelling them out.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// setAction and putExtra return the intent itself, hence Call<AndroidJavaObject>,
			// whose result goes unused.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.example.gtt2");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Go To Town 2");
			// The text/plain type lets any app that accepts shared text handle the intent.
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			
			// startActivity must be called on an activity, here the current one, which the Unity
			// player class exposes as a static field.
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
 
			currentActivity.Call("startActivity", intentObject);
 
		}
 
		isProcessing = false;
	}
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void Exit()
	{
		Application.Quit();
	}
}
