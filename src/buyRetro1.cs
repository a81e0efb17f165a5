/*
 * Shows BuyButton while the Player is in this trigger. Buy charges 10000 from the MoneySave on
 * obj, sets its ind2 to 1 and removes this object, or shows panel for one second if funds are
 * short. For example, pox 9999 gets the panel, and pox 12000 leaves 2000.
 */
using System.Collections;
using UnityEngine;

public class buyRetro1: MonoBehaviour
{
    
	public GameObject BuyButton;
	public GameObject obj;
	public GameObject panel;
	public GameObject Audio;
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			BuyButton.SetActive(true);
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			BuyButton.SetActive(false);
		}
	}
	public void Buy()
	{
		if(obj.GetComponent<MoneySave>().pox < 10000)
		{
			panel.SetActive(true);
			StartCoroutine(pan());
		}else  if(obj.GetComponent<MoneySave>().pox >= 10000)
		{
            // A ready Unity Ads video is shown; the purchase goes ahead either way.
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
			obj.GetComponent<MoneySave>().pox -= 10000;
			obj.GetComponent<MoneySave>().ind2 = 1;
			BuyButton.SetActive(false);
			Audio.GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
	}
	IEnumerator pan()
	{
		yield return new WaitForSeconds(1);
		panel.SetActive(false);
	}
	void Start () {
		BuyButton.SetActive(false);
		panel.SetActive(false);
	}
	/// <summary>
	/// Removes the object whenever ind2 is already 1.
	/// </summary>
	void Update () {
		if(obj.GetComponent<MoneySave>().ind2 == 1)
		{
			Destroy(gameObject);
		}
	}
}
