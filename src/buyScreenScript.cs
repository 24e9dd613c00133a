/*
 * Shows the buy screen for a chosen level. A click unlocks that level when saved gallons reach
 * Sub_Constants.cost, and hides the screen either way.
 */
using UnityEngine;

public class buyScreenScript : MonoBehaviour {

	public GameObject buyScreen;
	private GameObject levelToBuy;

	public void requestUnlock(GameObject level){
		levelToBuy = level;
		buyScreen.SetActive (true);
	}

	void OnMouseUpAsButton(){
		if(PlayerPrefs.GetInt("gallons") >= Sub_Constants.cost){
			levelToBuy.GetComponent<subMenuLevelLoad>().unlockLevel();
		}else{
			Debug.Log("Not enough gallons to buy this level");
		}
		hideBuyScreen ();
	}

	public void hideBuyScreen(){
		buyScreen.SetActive (false);
		Sub_Constants.buyScreen = false;
	}
}
