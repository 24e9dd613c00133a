/*
 * On buttonHit, plays its sound, swaps to the off sprite and fires the door animator's buttonHit
 * trigger.
 */
using UnityEngine;

public class BE_buttonHandler : MonoBehaviour {

	public Sprite buttonOffImage;
	private SpriteRenderer buttonSprite;
	public Animator doorAnimator;

	// Use this for initialization
	void Start () {
		buttonSprite = GetComponent<SpriteRenderer>();
	}
	
	public void buttonHit(){

		audio.Play ();


		buttonSprite.sprite = buttonOffImage;
		doorAnimator.SetTrigger("buttonHit");
		Debug.Log("Lower door now!");

	}

}
