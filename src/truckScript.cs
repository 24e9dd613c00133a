/*
 * Passes showScreen calls on to the assigned win script's truckGone.
 */
using UnityEngine;

public class truckScript : MonoBehaviour {

	public winColliderScript winScript;

	public void showScreen(){
		winScript.truckGone ();
	}
}
