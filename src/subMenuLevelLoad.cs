/*
 * Submenu level tile. Start seeds default prefs, then shows either a locked tile or an open tile.
 * A locked tile also shows its price when levelNum equals the saved UNLOCK_NUM; an open tile shows
 * its trophy, its coin and any saved high score. Clicks are ignored while Sub_Constants.buyScreen
 * is set. Otherwise, an open tile loads SceneToLoad behind the load screen, and an unlockable
 * locked tile fills Sub_Constants and asks buyScript to confirm. unlockLevel spends the price,
 * opens the tile and passes the unlock offer on to nextLevelScript.
 */
using UnityEngine;

public class subMenuLevelLoad : MonoBehaviour {
	public string SceneToLoad;
	public int levelNum;
	public bool manualLock = true;
	private bool locked = true;
	
	private bool unlockable;    
	public GameObject trophyObject;
	public GameObject lockObject;
	public GameObject coinObject;
	public GameObject highScore;
	
	public int unlockPrice;
	public GameObject unlockObject;
	public TextMesh unlockText;
	
	public TextMesh scoreText;
	public TextMesh gallonsText;
	
	public buyScreenScript buyScript;
	
	public GameObject loadScreen;

	public subMenuLevelLoad nextLevelScript;


	// Use this for initialization
	void Start () {
		unlockObject.SetActive(false);
		// A missing UNLOCK_NUM (0) becomes 2, so on the first run the tile with levelNum 2 is the
		// one offered for purchase.
		if(PlayerPrefs.GetInt("UNLOCK_NUM") == 0){
			PlayerPrefs.SetInt("UNLOCK_NUM", 2);
		}
		
		if(PlayerPrefs.GetInt("1_LEVEL") == 0){
			PlayerPrefs.SetInt ("1_LEVEL", 1);
		}
		int unlockNum = PlayerPrefs.GetInt ("UNLOCK_NUM");
		Debug.Log ("the level num is " + levelNum);
		Debug.Log ("the next level to unlock is " + unlockNum);
		
		if (unlockNum == levelNum) {
			Debug.Log("make unlockable true");
			unlockable = true;
		}
		
		
		
		
		// manualLock keeps the tile locked even when the scene pref is set, and it defaults to
		// true.
		if(PlayerPrefs.GetInt(SceneToLoad) == 0 || manualLock == true){
			lockObject.SetActive(true);
			trophyObject.SetActive(false);
			coinObject.SetActive(false);
			highScore.SetActive(false);
			locked = true;
			
			if(unlockable){
				unlockObject.SetActive(true);
				unlockText.text = unlockPrice.ToString();
			}else{
				
			}
			
		}else{
			locked = false;
			lockObject.SetActive(false);
			trophyObject.SetActive(true);
			coinObject.SetActive(true);
			if(PlayerPrefs.GetInt(SceneToLoad + "_points") > 0){
				highScore.SetActive(true);
				scoreText.text = PlayerPrefs.GetInt(SceneToLoad + "_points").ToString();
			}else{
				highScore.SetActive(false);
			}
			
			
		}
		
		
	}
	/// <summary>
	/// Subtracts unlockPrice from the saved gallons and marks the scene as bought; Save writes both
	/// before the tile updates.
	/// </summary>
	public void unlockLevel(){
		int gallonTotal = PlayerPrefs.GetInt("gallons");
		gallonTotal -= unlockPrice;
		PlayerPrefs.SetInt("gallons", gallonTotal);
		
		PlayerPrefs.SetInt(SceneToLoad, 1);
		
		PlayerPrefs.Save ();
		
		gallonsText.text = PlayerPrefs.GetInt("gallons").ToString();
		lockObject.SetActive(false);
		coinObject.SetActive(true);
		unlockObject.SetActive(false);
		locked = false;
		if(nextLevelScript){
			nextLevelScript.makeUnlockable();
		}
	}
	
	/// <summary>
	/// Saves this tile's levelNum as UNLOCK_NUM, so a reloaded submenu offers this tile for
	/// purchase.
	/// </summary>
	public void makeUnlockable(){
		PlayerPrefs.SetInt("UNLOCK_NUM", levelNum);
		unlockable = true;
		unlockObject.SetActive(true);
		unlockText.text = unlockPrice.ToString();
	}
	
	void OnMouseUpAsButton(){
		if(Sub_Constants.buyScreen == false){
			if(locked == false){
				loadScreen.SetActive(true);
				Application.LoadLevel(SceneToLoad);
				
			}else{
				Debug.Log("Level needs to be bought first");
				
				if(unlockable){
					Sub_Constants.buyScreen = true;
					Sub_Constants.cost = unlockPrice;
					Sub_Constants.LevelToUnlock = SceneToLoad;
					buyScript.requestUnlock(gameObject);
					Debug.Log("Show unlock confirmation screen");
				}
				
			}
			
		}
	}
}
