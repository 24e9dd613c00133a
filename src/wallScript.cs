/*
 * Breaks a wall: its hit areas are removed, then 0.1 seconds later the explode trigger and audio
 * play; wallDestroyed removes the parent object.
 */
using UnityEngine;

public class wallScript : MonoBehaviour {

	public GameObject leftHitArea;
	public GameObject rightHitArea;
	Hero_Controller heroScript;
	Animator wallAnimator;

	public void removeHitAreas(){
		Destroy(leftHitArea);
		Destroy(rightHitArea);
		Invoke ("destroyWall",.1f);
	}

	void destroyWall(){
		wallAnimator = GetComponent<Animator> ();
		wallAnimator.SetTrigger ("explode");
		audio.Play ();
	}

	public void wallDestroyed(){
		Destroy (transform.parent.gameObject);
	}

}
