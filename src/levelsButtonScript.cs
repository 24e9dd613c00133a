/*
 * Shrinks while pressed and loads the Submenu scene once a click completes on it.
 */
using UnityEngine;

public class levelsButtonScript : MonoBehaviour {
	void OnMouseDown(){
		transform.localScale = new Vector3(0.9f, 0.9f, 1);
		
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3(1,1,1);
		
	}
	
	void OnMouseUpAsButton(){
		Application.LoadLevel("Submenu");
	}
}
