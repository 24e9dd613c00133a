/*
 * Audio on/off toggle: a completed click flips the global AudioListener.pause and swaps the sprite
 * to match. Start shows the off sprite if audio is already paused, and presses shrink the button.
 */
using UnityEngine;

public class musicButtonScript : MonoBehaviour {
	public Sprite musicOffImage;
	public Sprite musicOnImage;
	private SpriteRenderer musicSprite;
	
	// Use this for initialization
	void Start () {
		musicSprite = GetComponent<SpriteRenderer> ();
		if (AudioListener.pause == true) {
			musicSprite.sprite = musicOffImage;
		}
	}
	
	
	void OnMouseDown(){
		
		transform.localScale = new Vector3 (0.9f, 0.9f, 1);
		
	}
	
	void OnMouseUp(){
		transform.localScale = new Vector3 (1, 1, 1);
		
	}
	
	void OnMouseUpAsButton() {
		if (AudioListener.pause == true) {
			musicSprite.sprite = musicOnImage;
			AudioListener.pause = false;
		}else{
			musicSprite.sprite = musicOffImage;
			AudioListener.pause = true;
		}	
	}
}
