/*
 * Keeps this object at the HERO object's x, at start and on every physics step, leaving its y and
 * z unchanged.
 */
using UnityEngine;

public class skyMoverScript : MonoBehaviour {
	private Transform heroTransform;
	// Use this for initialization
	void Start () {
		heroTransform = GameObject.Find ("HERO").transform;
		transform.position = new Vector3(heroTransform.position.x, transform.position.y, transform.position.z);
	}
	
	void FixedUpdate () {
		transform.position = new Vector3 (heroTransform.position.x, transform.position.y, transform.position.z);
	}
}
