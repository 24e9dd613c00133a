/*
 * Rewrites saved level unlock flags in PlayerPrefs at scene start, according to two inspector
 * switches.
 */
using UnityEngine;

public class unlockController : MonoBehaviour {

	public bool unlockAll;
	public bool lockAll;
	
	void Start () {
	
		if (unlockAll == true){
			print ("unlock all levels now");
			// Sets 1_LEVEL through 29_LEVEL to 1.
			for (int i = 1;i <30;i++){
				string levelName = i.ToString() + "_LEVEL";
				print ("unlocking level " + levelName);
				PlayerPrefs.SetInt(levelName,1);
			}
			PlayerPrefs.SetInt("UNLOCK_NUM",31);
			PlayerPrefs.Save ();
		}
		// Runs after unlocking, so with both switches set the locked state wins; 1_LEVEL is left
		// untouched.
		if (lockAll == true){
			print ("locking all levels now");
			for (int i = 2;i <30;i++){
				string levelName = i.ToString() + "_LEVEL";
				PlayerPrefs.SetInt(levelName,0);
			}
			PlayerPrefs.SetInt("UNLOCK_NUM",2);
			PlayerPrefs.Save ();
		}
	
	}

}
