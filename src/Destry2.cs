/*
 * Keeps one copy of myRoot near the player: the copy is destroyed beyond clearDistance and rebuilt
 * within it, in each case only while myBody is not being rendered.
 */
using UnityEngine;

public class Destry2 : MonoBehaviour {

	GameObject copy;
	public GameObject myRoot;
	public Renderer myBody;
	/// <summary>
	/// Set to 1 after a destroy, so the copy is rebuilt only once.
	/// </summary>
	public int ind;
	float clearDistance = 30f;
	void Start () {
		copy = Instantiate(myRoot, transform.position, Quaternion.identity);
	}
	void Update () {
		if(AIContoller.manager.player != null)
		{
			if(Vector3.Distance(myRoot.transform.position, AIContoller.manager.player.transform.position) > clearDistance && myBody.isVisible == false)
			{
				Destroy(copy);
				ind = 1;
			}
			if(Vector3.Distance(transform.position, AIContoller.manager.player.transform.position) < clearDistance && myBody.isVisible == false && ind == 1)
			{
				copy = Instantiate(myRoot, myRoot.transform.position, Quaternion.identity);
				ind = 0;
			}
		}

	}
}
