/*
 * Keeps this object's Animator off until any collider enters its trigger.
 */
using UnityEngine;

public class AnimatorON : MonoBehaviour {

	private Animator anim;
	void Start () {
		anim = GetComponent<Animator>();
		anim.enabled = false;
	}
	void OnTriggerEnter(Collider col){
		anim.enabled = true;
	}
}
