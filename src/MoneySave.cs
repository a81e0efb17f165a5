using UnityEngine;

/// <summary>
/// Money, bought cars and taken pickups, kept in PlayerPrefs so that a scene loaded later sees them.
/// </summary>
public class MoneySave : MonoBehaviour {

	public int pox;
	public int ind1;
	public int ind2;
	public int ind3;
	public int ind4;
	public int[] sum = new int[2];

	void Awake () {
		pox = PlayerPrefs.GetInt("pox");
		ind1 = PlayerPrefs.GetInt("ind1");
		ind2 = PlayerPrefs.GetInt("ind2");
		ind3 = PlayerPrefs.GetInt("ind3");
		ind4 = PlayerPrefs.GetInt("ind4");
		for (int i = 0; i < sum.Length; i++)
			sum[i] = PlayerPrefs.GetInt("sum" + i);
	}
	void Update () {
		PlayerPrefs.SetInt("pox", pox);
		PlayerPrefs.SetInt("ind1", ind1);
		PlayerPrefs.SetInt("ind2", ind2);
		PlayerPrefs.SetInt("ind3", ind3);
		PlayerPrefs.SetInt("ind4", ind4);
		for (int i = 0; i < sum.Length; i++)
			PlayerPrefs.SetInt("sum" + i, sum[i]);
	}
}
