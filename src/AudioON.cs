/*
 * Plays this object's AudioSource each time any collider enters its trigger.
 */
using UnityEngine;

public class AudioON : MonoBehaviour {

	void Awake () {
		
	}
	void OnTriggerEnter(Collider col){
		GetComponent<AudioSource>().Play();
	}
}
