/*
 * Pulley trigger zone. While the hero stays inside, the hero's controller gets this pulley and
 * this zone and its lifting flag is set, and leaving clears lifting. liftPulley waits 0.3 s, then
 * fires the pulley's lift animation, clears lifting and destroys this zone.
 */
using UnityEngine;

public class llHeroArea : MonoBehaviour {
	public GameObject pulley;
	Hero_Controller heroScript;
	public Animator pulleyAnimator;
	
	void OnTriggerStay2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		switch (otherTag) {
		case "Hero":
			heroScript = other.gameObject.GetComponent<Hero_Controller>();
			heroScript.pulley = pulley;
			heroScript.lifting = true;
			heroScript.pulleyHandler = this.gameObject;
			break;
		}        
		
	}
	
	public void liftPulley(){
		Invoke ("liftAnim", .3f);
	}
	
	void liftAnim(){
		pulleyAnimator.SetTrigger ("lift");
		heroScript.lifting = false;
		Destroy (this.gameObject);
	}
	
	void OnTriggerExit2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		switch (otherTag) {
		case "Hero":
			heroScript.lifting = false;
			break;
		}        
		
	}
}
