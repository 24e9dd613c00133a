/*
 * Shrinks while pressed and loads the Menu scene once a click completes on it.
 */
using UnityEngine;

public class quitButtonScript : MonoBehaviour {
	

	
	void OnMouseDown(){
		
		transform.localScale = new Vector3 (0.9f, 0.9f, 0);
		
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3 (1, 1, 0);
		
	}
	
	void OnMouseUpAsButton(){
		Application.LoadLevel("Menu");
	}
}
