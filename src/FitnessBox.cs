/*
 * Shows button1 while the Player is in this trigger; box() raises the "Box" Animator flag, sets
 * the player to a fixed position and turn, and swaps button1 for button2, which stop() hides after
 * clearing the flag.
 */
using UnityEngine;

public class FitnessBox : MonoBehaviour {

	public GameObject button1;
	public GameObject button2;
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
		button2.SetActive(false);
	}
	void Update () {
		
	}
	public void box()
	{
		player.GetComponent<Animator>().SetBool("Box", true);
		player.transform.position = new Vector3(-2.81f, 0.123f, 7.535f);
		player.transform.rotation = Quaternion.Euler(0,180,0);
		button2.SetActive(true);
		button1.SetActive(false);
	}
	public void stop()
	{
		player.GetComponent<Animator>().SetBool("Box", false);
		button2.SetActive(false);
	}
}
