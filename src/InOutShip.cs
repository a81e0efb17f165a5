/*
 * Shows GetIn only while a collider tagged "HandleTrigger2" is inside this trigger, and hides it
 * at start.
 */
using UnityEngine;

public class InOutShip : MonoBehaviour {

	public GameObject GetIn;
	
	void Start(){
		GetIn.SetActive(false);
	}
    void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("HandleTrigger2"))
		{
			GetIn.SetActive(true);
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("HandleTrigger2"))
		{
			GetIn.SetActive(false);
		}
	}
	void Update () {
		
	}
}
