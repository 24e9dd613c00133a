using UnityEngine;

public class levelMusicScript : MonoBehaviour {
	AudioSource levelAudio;
	float audioVolume = 1;
	// Use this for initialization
	void Start () {
		levelAudio = gameObject.audio;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Constants.gameOver){
			fadeOut();
		}
	
	}
	
	void fadeOut(){
		if(audioVolume > 0){
			// At 2 per second, full volume fades out in about half a second.
			audioVolume-=2*Time.deltaTime;
			levelAudio.volume = audioVolume;
		}
	}
}
