/*
 * Shows or hides every listed on-screen button together by setting each one active or inactive.
 */
using UnityEngine;

public class buttonActivatorScript : MonoBehaviour {

	public GameObject[] buttons;

	public void buttonsOn(){
		foreach(GameObject button in buttons){
			button.SetActive (true);
		}
	}

	public void buttonsOff(){
		foreach(GameObject button in buttons){
			button.SetActive (false);
		}
	}
}
