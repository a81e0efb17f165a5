using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Διαφημισεις 
/// </summary>
public class UnityAdsExample : MonoBehaviour {

    public string gameId;

    // Use this for initialization
    void Start () {
		// Initialization runs only on platforms that report Unity Ads support.
		if(Advertisement.isSupported)
		{
			Advertisement.Initialize(gameId);
		}
	}
}
