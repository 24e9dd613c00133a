/*
 * Win screen that turns a finished run into saved progress. Start zeroes the run's points and
 * coins, sums the points of every Destroy_Handler in the scene into totalPoints, and builds the
 * pref keys from the scene name. showWinScreen plays the screen in. startPoints then counts the
 * score up and awards medals, pointsComplete and addGallons convert points into gallons, and
 * showButtons raises UNLOCK_NUM, saves the prefs and shows the buttons.
 */
using UnityEngine;

public class winScreenScript : MonoBehaviour {

	public GameObject cowgrats;
	public GameObject trophies;
	public GameObject buttons;

	public SpriteRenderer coin1;
	public SpriteRenderer coin2;
	public SpriteRenderer coin3;

	
	public AudioSource winTrumpet;
	public AudioSource coinSound;
	public AudioSource pointsSound;
	
	public TextMesh pointsText;
	public TextMesh gallonsText;
	public GameObject bronze;
	private Animator bronzeAnimator;
	public GameObject silver;
	private Animator silverAnimator;
	public GameObject gold;
	private Animator goldAnimator;
	private bool bronzePlayed;
	private bool silverPlayed;
	private bool goldPlayed;
	
	private Color fadedCoin;
	
	int pointStart;
	int gallonStart;
	int gallonsToAdd;
	int newGallonTotal;
	int gallonTotal;
	
	public AudioSource gallonAudio;
	
	string levelPoints;
	int newPoints;
	
	Animator winScreenAnimator;
	public Animator winButtonAnimator;
	
	//Coin Prefs
	string coin1Pref;
	string coin2Pref;
	string coin3Pref;
	
	string medalPref;
	
	int unlockInt;
	
	// Use this for initialization
	void Start () {
		Constants.points = 0;
		Constants.totalPoints = 0;
		// Only the active Destroy_Handlers present at start are counted, and their sum sets the
		// silver and gold thresholds in addPoints.
		foreach(Destroy_Handler item in FindObjectsOfType<Destroy_Handler>()){
			Constants.totalPoints += item.points;
		}
		Constants.coin_1 = 0;
		Constants.coin_2 = 0;
		Constants.coin_3 = 0;
		string scene = Application.loadedLevelName;
		// Takes the first character's code minus 47; for example, a scene name starting with '3'
		// (code 51) gives 4.
		unlockInt = scene[0];
		unlockInt -= 47;
		Debug.Log ("Beating this level will make level " + unlockInt + " available to unlock");

		levelPoints = Application.loadedLevelName + "_points";
		
		coin1Pref = Application.loadedLevelName + "_COIN_1";
		coin2Pref = Application.loadedLevelName + "_COIN_2";
		coin3Pref = Application.loadedLevelName + "_COIN_3";

		medalPref = Application.loadedLevelName + "_MEDAL";

		bronzeAnimator = bronze.GetComponent<Animator>();
		silverAnimator = silver.GetComponent<Animator>();
		goldAnimator = gold.GetComponent<Animator>();
		
		gallonTotal = PlayerPrefs.GetInt("gallons");
		gallonsText.text = gallonTotal.ToString();
		
		// A Color field starts as all zeros, so every channel is set here: white at half alpha,
		// used for uncollected coins.
		fadedCoin.a = .5f;
		fadedCoin.r = 1;
		fadedCoin.g = 1;
		fadedCoin.b = 1;
		
		winScreenAnimator = GetComponent<Animator> ();
		

	}
	
	public void showWinScreen(){

		transform.position = new Vector3 (0,0,0);
		winScreenAnimator.SetTrigger ("winTrigger");
		
		// The points scored are stored as the high score only when they beat the saved value.
		if(PlayerPrefs.GetInt(levelPoints) < Constants.points){
			Debug.Log("new high score reached");
			PlayerPrefs.SetInt(levelPoints, Constants.points);
		}else{
			Debug.Log ("scored too low");
		}


		winTrumpet.Play ();
		cowgrats.SetActive (true);
		trophies.SetActive (true);
		buttons.SetActive (true);

	}
	
	/// <summary>
	/// An uncollected coin is dimmed; a collected one plays the coin sound and saves its pref as 1.
	/// </summary>
	void showCoin_1 () {
		if (Constants.coin_1 == 0) {
			coin1.color = fadedCoin;
		}else{
			coinSound.Play ();
			PlayerPrefs.SetInt(coin1Pref, 1);
		}
		
	}
	
	void showCoin_2 () {
		if (Constants.coin_2 == 0) {
			coin2.color = fadedCoin;
		}else{
			coinSound.Play ();
			PlayerPrefs.SetInt(coin2Pref, 1);
		}
		
	}
	
	void showCoin_3 () {
		if (Constants.coin_3 == 0) {
			coin3.color = fadedCoin;
		}else{
			coinSound.Play ();
			PlayerPrefs.SetInt(coin3Pref, 1);
		}
		
	}

	
	public void startPoints(){
		Debug.Log ("Show the user points now");
		if(Constants.points > 0){
			addPoints();
		}else{
			pointsComplete();
		}

	}
	
	void addPoints(){
		if(pointStart < Constants.points){
			// Counts up in steps of 5 and stops at the score.
			pointStart = Mathf.Min(pointStart + 5, Constants.points);
			pointsText.text = pointStart.ToString();
			
			//Sound for points incrementing
			if(pointsSound.isPlaying == false){
				pointsSound.Play();
			}
			
			Invoke ("addPoints", .02f);
			
			
			// Give player medals based on points scored
			bronze.SetActive(true);
			bronzeAnimator.SetTrigger("trophyWin");
			// Each medal value is written only over a lower saved value, so an earned silver or
			// gold is never downgraded.
			if(PlayerPrefs.GetInt(medalPref) < 2 && PlayerPrefs.GetInt(medalPref) != 1){
				PlayerPrefs.SetInt(medalPref, 1);
			}
			if(bronzePlayed==false){
				bronze.audio.Play();
				bronzePlayed = true;
			}
			// For example, with totalPoints 200, silver replaces bronze once the count passes 100
			// (at 105) and gold takes over at 200. Each step retriggers the medal animation, but
			// each medal's sound plays only once.
			if(pointStart > Constants.totalPoints/2){
				bronze.SetActive(false);
				silver.SetActive(true);
				silverAnimator.SetTrigger("trophyWin");
				if(PlayerPrefs.GetInt(medalPref) < 3 && PlayerPrefs.GetInt(medalPref) != 2){
					PlayerPrefs.SetInt(medalPref, 2);
				}
				if(silverPlayed == false){
					silver.audio.Play();
					silverPlayed = true;
				}	
			}
			
			// With totalPoints 0, the first step passes both checks and gold is awarded.
			if(pointStart >= Constants.totalPoints){
				silver.SetActive(false);
				gold.SetActive(true);
				goldAnimator.SetTrigger("trophyWin");
				if(PlayerPrefs.GetInt(medalPref) != 3){
					PlayerPrefs.SetInt(medalPref, 3);
				}
				if(goldPlayed == false){
					gold.audio.Play();
					goldPlayed = true;
				}	
			}
			
		}else{
			pointsComplete();
		}
	}
	
	public void pointsComplete(){
		// pointStart / 50 is integer division done before CeilToInt, so 149 points give 2 gallons
		// and 49 give none. The new total is saved before addGallons animates the counter.
		gallonsToAdd = Mathf.CeilToInt (pointStart / 50);
		gallonStart = gallonTotal;
		newGallonTotal = gallonsToAdd + gallonTotal;
		newPoints = pointStart;
		Debug.Log ("The number of gallons is " + gallonTotal);
		if(gallonsToAdd > 0){
			PlayerPrefs.SetInt("gallons", newGallonTotal);
			Invoke("addGallons", .5f);
		}else{
			showButtons();
		}
	}
	
	void addGallons(){
		if(gallonStart < newGallonTotal){
			// The shown points drop by 50 per gallon while 100 or more remain, and otherwise show
			// 0; for example, 149 shows 99, then 0.
			if(newPoints/50 > 1){
				newPoints-=50;
				pointsText.text = newPoints.ToString();
			}else{
				pointsText.text = "0";
			}
			gallonStart++;
			gallonsText.text = gallonStart.ToString();
			gallonAudio.Play();
			Invoke("addGallons", .2f);
			
		}else{
			showButtons();
		}
	}
	
	public void showButtons(){
		// UNLOCK_NUM only rises, so replaying an earlier level never lowers it. Save also writes
		// the high score, medal, coin and gallon prefs set on this screen.
		if(PlayerPrefs.GetInt("UNLOCK_NUM") < unlockInt){
			PlayerPrefs.SetInt("UNLOCK_NUM", unlockInt);
		}
		PlayerPrefs.Save ();
		winButtonAnimator.SetTrigger ("showButtons");
		Debug.Log ("Show the win buttons now");
	}

	
}
