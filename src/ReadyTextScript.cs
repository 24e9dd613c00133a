/*
 * Starts the ready animation on request. unPause begins play: it shows the milk bar, enables the
 * buttons, clears game over, tells the camera to begin, and destroys this object.
 */
using UnityEngine;

public class ReadyTextScript : MonoBehaviour {

	private Animator readyAnimator;

	public GameObject mainCamera;
	public buttonActivatorScript buttonHandler;
	public GameObject milkBar;

	// Use this for initialization
	void Start () {
		readyAnimator = this.GetComponent<Animator> ();
	}
	
	public void startReadyAnimation(){
		readyAnimator.SetTrigger ("ready");
	}

	public void unPause(){

		milkBar.SetActive (true);

		buttonHandler.buttonsOn();
		
		Constants.gameOver = false;

		mainCamera.SendMessage ("beginGame");

		Destroy (this.gameObject);
	
	}
}
