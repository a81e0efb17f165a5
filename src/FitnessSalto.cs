/*
 * Shows button1 while the Player is in this trigger; Salto() raises the "Salto" Animator flag, and
 * a coroutine lowers it after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FitnessSalto : MonoBehaviour {


	public GameObject button1;
	public GameObject player;
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
			button1.SetActive(true);
	}
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
			button1.SetActive(false);
	}
	void Start () {
		button1.SetActive(false);
	}
	void Update () {
		
	}
	public void Salto()
	{
		player.GetComponent<Animator>().SetBool("Salto", true);
		StartCoroutine(Stop());
	}
	/// <summary>
	/// Each call clears the flag three seconds after it was made.
	/// </summary>
	IEnumerator Stop()
	{
		yield return new WaitForSeconds(3.0f);
		player.GetComponent<Animator>().SetBool("Salto", false);
	}
}
