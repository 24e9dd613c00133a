using UnityEngine;

public class levelMusicScript : MonoBehaviour {
	AudioSource Levelaudio;
	float audioVolume = 1;
	// Use this for initialization
	void Start () {
		Levelaudio = gameObject.audio;
	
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
			Levelaudio.volume = audioVolume;
		}
	}
}
