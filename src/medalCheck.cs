/*
 * Shows the medal saved under levelName + "_MEDAL": 1 shows bronze, 2 silver and 3 gold, and any
 * other value, including a missing pref, leaves all three hidden.
 */
using UnityEngine;

public class medalCheck : MonoBehaviour {
	public GameObject bronzeMedal;
	public GameObject silverMedal;
	public GameObject goldMedal;
	public string levelName;
	private string prefName;
	// Use this for initialization
	void Start () {
		prefName = levelName + "_MEDAL";
		bronzeMedal.SetActive (false);
		silverMedal.SetActive (false);
		goldMedal.SetActive (false);
		switch(PlayerPrefs.GetInt(prefName)){
		case 1:
			bronzeMedal.SetActive(true);
			break;
		case 2:
			silverMedal.SetActive (true);
			break;
		case 3:
			goldMedal.SetActive(true);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
