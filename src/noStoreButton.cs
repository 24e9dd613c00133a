/*
 * A completed click hides the buy screen through buyScript; Start only writes a log line.
 */
using UnityEngine;

public class noStoreButton : MonoBehaviour {
	public buyScreenScript buyScript;

	// Use this for initialization
	void Start () {
		Debug.Log ("screen should be working now");
	}
	

	void OnMouseUpAsButton(){
		Debug.Log ("this should be working damnit!");
		buyScript.hideBuyScreen ();
	}

}
