/*
 * Resume button: a completed click turns the game buttons on, clears gameOver, sets timeScale to 1
 * and hides the pause screen and its background.
 */
using UnityEngine;

public class playButtonScript : MonoBehaviour {
	public GameObject pauseScreen;
	public GameObject pauseBG;
	public buttonActivatorScript buttonHandler;
	
	void OnMouseDown(){
		transform.localScale = new Vector3 (0.9f, 0.9f, 1);
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3 (1, 1, 1);
		
	}

	void OnMouseUpAsButton(){
		buttonHandler.buttonsOn ();
		Constants.gameOver = false;
		Time.timeScale = 1;
		pauseScreen.SetActive (false);
		pauseBG.SetActive (false);
	}
}
