using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Μενού αποτυχε παιχνιδιού και 
/// διαφημισεις admod, unity
/// </summary>
public class Wasted : MonoBehaviour
{

    public GameObject losspanel;
    public float time;

    public int bul;

    public GameObject slider;
    public GameObject Audio;
    public GameObject Panels;
    // Use this for initialization
    void Start()
    {
        losspanel.SetActive(false);
        slider.SetActive(false);
        RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        
        // time counts only while inside a Target trigger and resets to 0 on leaving, so the 12
        // seconds must be continuous.
        if (bul == 1)
        {
            time += Time.deltaTime;
        }
        else
            time = 0;

        // Shows the AdMob interstitial if loaded, otherwise a Unity ad, then freezes the game with
        // timeScale 0.
        if (time > 12)
        {

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            else
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
            }
            time = 0;
            Audio.SetActive(false);
            Panels.SetActive(false);
            losspanel.SetActive(true);
            slider.SetActive(false);
            Time.timeScale = 0;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Target")
        {
            Debug.Log("Mta");
            bul = 1;
            slider.SetActive(true);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Target")
        {
            Debug.Log("Hela");
            bul = 0;
            slider.SetActive(false);
        }
    }

    public void NewGame()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            destroyOnClose = true;
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        // timeScale is restored before loading, since the loss screen left it at 0.
        Time.timeScale = 1;
        Application.LoadLevel("ToHome1");
        // Clearing saved makes the next scene start without the stored position.
        SaveSystem.instance.setSaved(false);
    }
    public void Menu()
    {

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            destroyOnClose = true;
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        Time.timeScale = 1;
        Application.LoadLevel("ToMenu");
        SaveSystem.instance.setSaved(false);
    }

    //Admod
    InterstitialAd interstitial;
    bool destroyOnClose; // set when NewGame or Menu shows the ad as the scene is left
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdClosed += HandleOnAdClosed;

        requestNewInterstitial();
    }
    /// <summary>
    /// Ζητάει καινούριο Ad
    /// </summary>
    public void requestNewInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
        .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("YOUR_TEST_DEVICE_ID")
        .Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// A new interstitial is requested after each close so one is ready for the next show, unless
    /// the scene was left.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        if (destroyOnClose)
            interstitial.Destroy();
        else
            requestNewInterstitial();
    }

    // Leaving or reloading the scene releases the interstitial here, unless it shows; then it goes
    // once it closes.
    void OnDestroy()
    {
        if (!destroyOnClose)
            interstitial.Destroy();
    }

}
