/*
 * Hold-to-move button: a press shrinks it and sets the hero's move to 1, and a release restores
 * its scale and sets move to 0.
 */
using UnityEngine;

public class rightButtonScript : MonoBehaviour {
	private Hero_Controller heroScript;
	// Use this for initialization
	void Start () {
		heroScript =GameObject.Find("HERO").GetComponent<Hero_Controller>();
	}
	
	void OnMouseDown(){
		transform.localScale = new Vector3 (0.9f, 0.9f, 1);
		heroScript.move = 1;
		
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3 (1, 1, 1);
		heroScript.move = 0;
		
	}
}
