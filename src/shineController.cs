/*
 * Sets the shineGo animator flag 4 seconds after start and every 4 seconds after that; shineFalse
 * clears it.
 */
using UnityEngine;

public class shineController : MonoBehaviour {
	private Animator shineAnimator;
	// Use this for initialization
	void Start () {
		shineAnimator = GetComponent<Animator>();
		Invoke ("Shine", 4f);
	
	}
	
	void Shine(){
		shineAnimator.SetBool ("shineGo", true);
		Invoke ("Shine", 4f);
	}
	
	void shineFalse(){
		shineAnimator.SetBool ("shineGo", false);
	}
}
