/*
 * Drives the player's hero. FixedUpdate turns move times speed into horizontal velocity and flips
 * the sprite when the direction changes, while Jump sets the vertical speed. Trigger contacts set
 * the coin flags in Constants, tell pickups to remove themselves, and remember the wall hit area
 * the hero stands in. attack uses that area or another special area flag, and otherwise flashes
 * the lasso. Movement, jumping and attacks stop while Constants.heroDead is set.
 */
using UnityEngine;

public class Hero_Controller : MonoBehaviour {

	public int move;
	public float speed = 5f;
	public float jumpSpeed = 8f;
	public bool facingRight = true;
	public bool grounded;
	public int jumpNum;

	public bool superArrow;
	public GameObject arrowArea;
	public bool lifting;
	public GameObject pulley;
	public GameObject pulleyHandler;
	public GameObject lasso;

	private GameObject wallArea;
	private Animator heroAnimator;

	// Use this for initialization
	void Start () {
		heroAnimator = GetComponent<Animator> ();
		string savedHero = PlayerPrefs.GetString ("Current_Character");
		// GetString gives an empty string when no character was saved, so the animator is left as
		// it is.
		if(savedHero != ""){
			Constants.currentCharacter = savedHero;
			heroAnimator.SetTrigger (savedHero);
		}
	}

	void FixedUpdate () {
		if(Constants.heroDead){
			return;
		}
		// Keeps the vertical speed so falls and jumps carry on; with move −1, x speed is −5.
		rigidbody2D.velocity = new Vector2 (move * speed, rigidbody2D.velocity.y);
		if((move > 0 && !facingRight) || (move < 0 && facingRight)){
			Flip ();
		}
	}

	public void Flip(){
		facingRight = !facingRight;
		Vector3 heroScale = transform.localScale;
		heroScale.x *= -1;
		transform.localScale = heroScale;
	}

	public void Jump(){
		if(!Constants.heroDead){
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, jumpSpeed);
		}
	}

	/// <summary>
	/// The arrow, then the pulley, then a wall; the lasso when the hero stands in none of their areas.
	/// </summary>
	public void attack(){
		if(Constants.heroDead){
			return;
		}
		if(superArrow){
			arrowArea.GetComponent<BE_HeroScript>().shootArrow ();
		}else if(lifting){
			pulleyHandler.GetComponent<llHeroArea>().liftPulley ();
		}else if(wallArea){
			wallArea.transform.parent.GetComponent<wallScript>().removeHitAreas ();
		}else{
			lasso.SetActive (true);
			Invoke ("hideLasso", .2f);
		}
	}

	void hideLasso(){
		lasso.SetActive (false);
	}

	public void switchHero(string hero){
		PlayerPrefs.SetString ("Current_Character", hero);
		PlayerPrefs.Save ();
		heroAnimator.SetTrigger (hero);
	}

	public void stopHero(){
		move = 0;
		rigidbody2D.velocity = Vector2.zero;
	}

	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "Ground"){
			grounded = true;
			// Landing on Ground resets the jump count.
			jumpNum = 0;
		}
	}

	void OnCollisionExit2D(Collision2D other){
		if(other.gameObject.tag == "Ground"){
			grounded = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		switch (other.gameObject.tag) {
		case "Coin_1":
			Constants.coin_1 = 1;
			other.SendMessage("removeObject");
			break;
		case "Coin_2":
			Constants.coin_2 = 1;
			other.SendMessage("removeObject");
			break;
		case "Coin_3":
			Constants.coin_3 = 1;
			other.SendMessage("removeObject");
			break;
		case "Pickup":
			other.SendMessage("removeObject");
			break;
		case "WallArea":
			wallArea = other.gameObject;
			break;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "WallArea"){
			wallArea = null;
		}
	}
}
