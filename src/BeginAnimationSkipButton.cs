/*
 * A click skips the opening animation: it shows the milk bar, enables the buttons, clears the
 * shared pause flag, hides the ready text and starts the camera.
 */
using UnityEngine;

public class BeginAnimationSkipButton : MonoBehaviour {

	public GameObject readyText;
	public GameObject cameraMover;
	public GameObject milkBar;
	public buttonActivatorScript buttonHandler;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseUpAsButton(){
		milkBar.SetActive (true);

		buttonHandler.buttonsOn();

		Constants.paused = false;
		readyText.SetActive (false);
		cameraMover.SendMessage ("beginGame");


	}
}
