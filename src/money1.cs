/*
 * When a "Target" collider enters, this pickup plays obj's audio, adds 1000 to pox, marks sum[1]
 * and removes itself a tenth of a second later. While such a collider stays, the pickup rises 13
 * units per second in local space.
 */
using UnityEngine;
using UnityEngine.UI;

public class money1: MonoBehaviour{
	public Text Text;
	public GameObject obj;
	float speed = 13;
    void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Target")
		{
			obj.GetComponent<AudioSource>().Play();
			obj.GetComponent<MoneySave>().sum[1] = 1;
			obj.GetComponent<MoneySave>().pox += 1000;
			Destroy(gameObject, 0.1f);
		}	
	}
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Target")
		{
			transform.Translate(-Vector3.down * speed * Time.deltaTime);
		}
		
	}
	void Start () {

	}
	/// <summary>
	/// Removes the pickup whenever sum[1] is already 1.
	/// </summary>
	void Update () {
			if(obj.GetComponent<MoneySave>().sum[1] == 1)
			{
				Destroy(gameObject, 0.1f);
			}		
		}
}
