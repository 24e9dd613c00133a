/*
 * Lets the hero fire a scripted arrow at a button. Standing in this trigger records the hero and
 * flags it for a super arrow. shootArrow removes the trigger and both hero areas, then waits half
 * a second. The arrow then tweens to the button while the camera follows it, and on arrival the
 * camera returns to the hero and the button receives buttonHit.
 */
using UnityEngine;

public class BE_HeroScript : MonoBehaviour {

	public GameObject arrow;
	public GameObject button;

	public GameObject heroArea1;
	public GameObject heroArea2;

	private BoxCollider2D heroCollider;
	private Hero_Controller heroScript;
	private Transform heroTransform;

	private SmoothCamera2D cameraController;

	// Use this for initialization
	void Start () {
		heroCollider = gameObject.GetComponent<BoxCollider2D> ();
		cameraController = Camera.main.GetComponent<SmoothCamera2D>();
	}

	void OnTriggerStay2D(Collider2D other) {
		
		string tagName = other.gameObject.tag;

		if (tagName == "Hero") {
			heroTransform = other.gameObject.transform;
			heroScript = other.gameObject.GetComponent<Hero_Controller>();
			heroScript.arrowArea = this.gameObject;
			heroScript.superArrow = true;
		}
	
	}
	
	public void shootArrow() {
		// Turns the hero to face the button when it stands left of the button but faces left.
		if(heroScript.transform.position.x < button.transform.position.x && !heroScript.facingRight){
			heroScript.Flip();
		}
		Destroy(heroCollider);
		Destroy(heroArea1);
		Destroy(heroArea2);
		Invoke ("flyArrow", 0.5f);
	}

	void flyArrow() {
		cameraController.target = arrow.transform;
		// Flight time scales with distance, so 20 units gives 2 seconds.
		float flightTime = Vector3.Distance(arrow.transform.position, button.transform.position) * 0.1f;

		arrow.SetActive (true);

		audio.Play ();
		LeanTween.move (arrow, new Vector3(button.transform.position.x-0.4f, button.transform.position.y, 0f), flightTime).setUseEstimatedTime(true)
										.setOnComplete(lowerWall);

		Debug.Log ("fire arrow now!");
	}

	void lowerWall() {
		cameraController.target = heroTransform;
		button.SendMessage ("buttonHit");
	}

	void OnTriggerExit2D(Collider2D other) {
		string tagName = other.gameObject.tag;
		
		if (tagName == "Hero") {
			heroScript.superArrow = false;
		}
	}
}
