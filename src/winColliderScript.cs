/*
 * End-of-level trigger. When the hero enters, it turns the game buttons off, sets gameOver and
 * heroDead, plays the game-over audio, disables its own collider and stops the hero. It then types
 * bubbleText into the bubble it found by name at start. addWord and addLetter add the text through
 * Invoke delays, wrapping at 20 characters per line and clearing after two lines. Once every word
 * is typed, the truckDrive trigger fires 0.5 s later. truckGone shows the win screen, calls
 * showWinScreen and stops the game-over audio.
 */
using UnityEngine;

public class winColliderScript : MonoBehaviour {
	public buttonActivatorScript buttonScript;
	private TextMesh bubbleTextMesh;
	public string bubbleText;
	private GameObject bubbleContainer;
	private Animator bubbleAnimator;
	private int letterIndex;
	private int wordIndex;
	private bool textStarted;
	private string[] stringArray;
	private string currentWord;
	private int lineCount = 1;
	
	public GameObject winScreenBG;
	
	public winScreenScript winScript;
	
	private Hero_Controller heroScript;
	
	public AudioSource gameOverAudio;
	public Animator truckAnimator;
	
	// Use this for initialization
	void Start () {
		
		// Both objects are looked up by name, so the scene must contain objects named FIZZ and
		// Fizz_Text.
		bubbleContainer = GameObject.Find ("FIZZ");
		bubbleTextMesh = GameObject.Find ("Fizz_Text").GetComponent<TextMesh>();
		bubbleAnimator = bubbleContainer.GetComponent<Animator> ();
		stringArray = bubbleText.Split (new char[] {' '});
	}
	
	void OnTriggerEnter2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		switch (otherTag) {
		case "Hero":
			
			heroScript = other.gameObject.GetComponent<Hero_Controller>();
			buttonScript.buttonsOff();
			Constants.gameOver = true;
			
			gameOverAudio.Play();
			// With its collider off, the trigger can't fire again, so the win sequence runs only
			// once.
			collider2D.enabled = false;
			Debug.Log("Time to win the game foolio!!!!");
			Constants.heroDead = true;
			heroScript.stopHero();
			startFizzTalk();
			break;
		}        
		
	}
	
	public void truckGone(){
		winScreenBG.SetActive(true);
		winScript.showWinScreen ();
		gameOverAudio.Stop ();
	}
	
	void startFizzTalk(){
		bubbleAnimator.SetBool("show_talk_bubble", true);
		if(textStarted == false){
			bubbleTextMesh.text = string.Empty;
			Debug.Log("start text again");
			textStarted = true;
			StartTextRead();
		}else{
			Debug.Log("text is already running");
		}
	}
	
	public void StartTextRead(){
		letterIndex = 0;
		Invoke("addWord",.05f);
		
	}
	
	void addLetter(){
		if (textStarted) { 
			int wordLength = currentWord.Length;
			if (letterIndex < wordLength) {
				
				bubbleTextMesh.text = bubbleTextMesh.text + currentWord [letterIndex];
				letterIndex += 1;
				Invoke ("addLetter", .08f);
				
			} else if (wordIndex < stringArray.Length) {
				bubbleTextMesh.text = bubbleTextMesh.text + " ";
				wordIndex += 1;
				addWord ();
			}
		}
	}
	
	void addWord(){
		if (textStarted) { 
			if (wordIndex < stringArray.Length) {
				if (stringArray [wordIndex].Length <(lineCount * 20 - bubbleTextMesh.text.Length)) {
					letterIndex = 0;
					currentWord = stringArray [wordIndex];
					addLetter ();
				} else {
					if(lineCount % 2 == 0){
						Invoke ("startNewLine", .8f);
						
					}else{
						bubbleTextMesh.text = bubbleTextMesh.text.Substring (0, bubbleTextMesh.text.Length -1);
						bubbleTextMesh.text = bubbleTextMesh.text + "\n";
						lineCount+=1;
						addWord();
						
					}
					
				}
				
			} else {
				Debug.Log ("TRUCK SHOULD BE LEAVING NOW");
				Invoke ("truckLeave", .5f);
			}
		}
	}
	
	void truckLeave(){
		truckAnimator.SetTrigger ("truckDrive");
	}
	
	void startNewLine(){
		bubbleTextMesh.text = string.Empty;
		lineCount = 1;
		addWord ();
	}
}
