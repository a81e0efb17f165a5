using UnityEngine;

/// <summary>
/// Hands the scene's player to the traffic scripts through manager.
/// </summary>
public class AIContoller : MonoBehaviour {

	public static AIContoller manager;
	public GameObject player;

	void Awake () {
		manager = this;
	}
}
