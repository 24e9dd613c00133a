/*
 * Parallax layer that, each physics step, shifts its x by the hero's horizontal change times
 * parallaxScale, eased by smoothing * deltaTime.
 */
using UnityEngine;

public class midgroundBackScript : MonoBehaviour {
	public float parallaxScale;
	public float smoothing;
	public Transform heroTransform;
	private Vector3 previousHeroPos;
	
	void Awake(){
		
		
	}
	void Start () {
		previousHeroPos = heroTransform.position;
	}
	
	void FixedUpdate(){

		// For example, if the hero moves from x 10 to 12 with a scale of 0.5, parallax is -1, so
		// the target is 1 unit to the right.
		float parallax = (previousHeroPos.x-heroTransform.position.x) * parallaxScale;
		float backgroundTargetPosX = transform.position.x - parallax;
		Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, transform.position.y, transform.position.z);
		transform.position = Vector3.Lerp (transform.position, backgroundTargetPos, smoothing * Time.deltaTime);	
		previousHeroPos = heroTransform.position;	
	}
	
	
	
}
