/*
 * Shrinks while pressed. A full click hides the controls, sets Constants.gameOver, freezes time
 * with timeScale 0, and shows the pause screen and background.
 */
using UnityEngine;

public class pauseButtonScript : MonoBehaviour {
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
		buttonHandler.buttonsOff ();
		Constants.gameOver = true;
		Time.timeScale = 0;
		pauseScreen.SetActive (true);
		pauseBG.SetActive (true);
	}
}
