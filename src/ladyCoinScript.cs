/*
 * Character-select coin for LL. At start, a zero or missing ladyUnlocked pref shows the lock and
 * hides this coin, while an unlocked LL that is also the saved current character hides the lock
 * and marks this coin selected. A click plays the sound, switches the hero to LL and clears the
 * other four coins' selected flags, unless the game is over or LL is already current.
 */
using UnityEngine;

public class ladyCoinScript : MonoBehaviour {

	public GameObject lockCoin;
	private Hero_Controller heroScript;
	private Animator coinAnimator;
	public Animator hjAnimator;
	public Animator doAnimator;
	public Animator beAnimator;
	public Animator ccAnimator;


	// Use this for initialization
	void Start () {
		heroScript = GameObject.Find ("HERO").GetComponent<Hero_Controller>();
		coinAnimator = GetComponent<Animator> ();

		if (PlayerPrefs.GetInt ("ladyUnlocked") != 0) {
			if(PlayerPrefs.GetString("Current_Character") == "LL"){
				lockCoin.SetActive (false);
				transform.gameObject.SetActive (true);
				coinAnimator.SetBool ("select_LL", true);
			}
			
		} else {
			lockCoin.SetActive (true);
			transform.gameObject.SetActive (false);
		}
		
		
	}

	void OnMouseUpAsButton(){
		if (!Constants.gameOver) {
			if (Constants.currentCharacter != "LL") {
				audio.Play ();
				Constants.currentCharacter = "LL";
				coinAnimator.SetBool ("select_LL", true);
				heroScript.switchHero ("LL");
				hjAnimator.SetBool ("select_HJ", false);
				doAnimator.SetBool ("select_DO", false);
				beAnimator.SetBool ("select_BE", false);
				ccAnimator.SetBool ("select_CC", false);
			}
			

		}
	}
}
