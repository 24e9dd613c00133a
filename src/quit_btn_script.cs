/*
 * Loads the Menu scene on mouse release after pressing this button.
 */
using UnityEngine;

public class quit_btn_script : MonoBehaviour {
	void OnMouseDown(){
		transform.localScale = new Vector3(.9f, .9f, 1);
		
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3(1,1,1);
		Application.LoadLevel("Menu");
		
	}
}
