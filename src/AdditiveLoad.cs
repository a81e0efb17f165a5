/*
 * Loads the scene named by OpenScene additively when an object tagged "Target" enters this
 * trigger, and queues it for unloading when that object leaves, except for "Airport".
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class AdditiveLoad: MonoBehaviour {

	public GameObject Target; // Тригер
	public string OpenScene; // Обычно Name_scene_trigger + 1
	List<string> scenesToUnload = new List<string>();
	/// <summary>
	/// Blocks a second additive load while one is in; reset only on exit.
	/// </summary>
	bool loaded;

	void Start () {
		loaded = false;
	}
	 void Update() {
		
		if(scenesToUnload.Count > 0) {
			foreach(string scene in scenesToUnload) {
				SceneManager.UnloadScene(scene);
			}
			scenesToUnload.Clear();
		}
	}
	
    void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Target" && loaded == false)
		{
			loaded = true;
			SceneManager.LoadSceneAsync(OpenScene,LoadSceneMode.Additive);
		}
    }
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Target" && OpenScene != "Airport")
		{
			loaded = false;
			scenesToUnload.Add(OpenScene);
		}
    }

}
