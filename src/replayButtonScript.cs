/*
 * A completed click resets timeScale to 1 and reloads the current scene, so the reloaded scene
 * doesn't start paused.
 */
using UnityEngine;

public class replayButtonScript : MonoBehaviour {

	void OnMouseDown(){
		transform.localScale = new Vector3 (0.9f, 0.9f, 1);
	}

	void OnMouseUp(){
		transform.localScale = new Vector3 (1, 1, 1);
		
	}

	void OnMouseUpAsButton(){
		Time.timeScale=1;
		Application.LoadLevel (Application.loadedLevel);
	}
}
