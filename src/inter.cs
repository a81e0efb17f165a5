/*
 * While aa is true and the player is within 20 units of qd, myRoot is instantiated at qd's
 * position; bb turning false after the first spawn stops any later one.
 */
using UnityEngine;

public class inter : MonoBehaviour {

	
	public GameObject myRoot;
	public bool aa;
	public GameObject qd;
	public bool bb=true;
	void Start () {
		
	}
	
	void Update () {
		if(AIContoller.manager.player != null)
		{
			 if( aa == true)
				if(Vector3.Distance(qd.transform.position, AIContoller.manager.player.transform.position) < 20){
					while(bb==true)
					{
					Debug.Log("aaaaaaaaaaa");
					Instantiate(myRoot, qd.transform.position, Quaternion.identity);
					bb = false;
					}
				}
		}
	}
}
