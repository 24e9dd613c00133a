/*
 * Hint trigger: when the hero enters, it shows the current character's talk bubble and types
 * bubbleText into bubbleTextMesh. addWord and addLetter call each other, directly or through
 * Invoke, waiting 0.05 s before the first word and 0.08 s per letter. The text wraps at 25
 * characters per line and the bubble clears after two lines. Once every word is typed, the bubble
 * hides one second later, and leaving the trigger resets the counters and hides it.
 */
using UnityEngine;

public class questionScript : MonoBehaviour {
	public GameObject hjTalk;
	public GameObject dTalk;
	public GameObject llTalk;
	public GameObject beTalk;
	public GameObject ccTalk;
	public TextMesh bubbleTextMesh;
	public string bubbleText;
	public GameObject bubbleContainer;
	private Animator bubbleAnimator;
	private int letterIndex;
	private int wordIndex;
	private bool textStarted;
	private string[] stringArray;
	private string currentWord;
	private int lineCount = 1;
	
	// Use this for initialization
	void Start () {
		
		bubbleAnimator = bubbleContainer.GetComponent<Animator> ();
		stringArray = bubbleText.Split (new char[] {' '});
		
		
	}
	
	void hideTalkBubbles(){
		hjTalk.SetActive (false);
		dTalk.SetActive (false);
		llTalk.SetActive (false);
		beTalk.SetActive (false);
		ccTalk.SetActive(false);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		
		switch (otherTag) {
		case "Hero":
			hideTalkBubbles();
			switch(Constants.currentCharacter){
			case "HJ":
				hjTalk.SetActive(true);
				break;
			case "DO":
				dTalk.SetActive(true);
				break;
			case "LL":
				llTalk.SetActive(true);
				break;
			case "BE":
				beTalk.SetActive (true);
				break;
			case "CC":
				ccTalk.SetActive (true);
				break;
			default:
				Debug.Log("NO TALK BUBBLE FOUND");
				break;
				
			}
			bubbleAnimator.SetBool("show_talk_bubble", true);
			// A second enter before an exit only shows the bubble again, so this path never starts
			// a second typing chain.
			if(textStarted == false){
				bubbleTextMesh.text = string.Empty;
				Debug.Log("start text again");
				textStarted = true;
				StartTextRead();
			}else{
				Debug.Log("text is already running");
			}
			
			
			
			
			break;
		}        
		
		
	}
	
	public void StartTextRead(){
		letterIndex = 0;
		Invoke("addWord",.05f);
		
	}
	
	void addLetter(){
		// Exit cancels the pending Invoke calls, so a chain never outlives the hero's visit.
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
				if (stringArray [wordIndex].Length < lineCount * 25 - bubbleTextMesh.text.Length) {
					letterIndex = 0;
					currentWord = stringArray [wordIndex];
					addLetter ();
				} else {
					if(lineCount % 2 == 0){
						Invoke ("startNewLine", .8f);
					}else{
						// Replaces the space written after the previous word with a line break.
						bubbleTextMesh.text = bubbleTextMesh.text.Substring (0, bubbleTextMesh.text.Length -1);
						bubbleTextMesh.text = bubbleTextMesh.text + "\n";
						lineCount +=1;
						addWord();

					}

				}
				
			} else {
				Debug.Log ("text should be completed");
				Invoke ("bubbleLeave", 1f);
			}
		}
	}
	
	void startNewLine(){
		bubbleTextMesh.text = string.Empty;
		lineCount = 1;
		addWord ();
	}
	
	void bubbleLeave(){
		bubbleAnimator.SetBool("show_talk_bubble", false);
	}
	
	void OnTriggerExit2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		switch (otherTag) {
		case "Hero":
			CancelInvoke();
			// The counters return to their start values, so the next entry types from the first
			// word on an empty bubble.
			bubbleTextMesh.text = string.Empty;
			textStarted = false;
			letterIndex = 0;
			wordIndex = 0;
			lineCount = 1;
			
			
			
			
			bubbleAnimator.SetBool("show_talk_bubble", false);
			break;
		}        
		
		
	}
	
}
