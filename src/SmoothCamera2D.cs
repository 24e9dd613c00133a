/*
 * Each frame moves the camera a fraction, smoothing × deltaTime, of the way toward its target,
 * keeping its own z.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	public Transform target;
	public float smoothing = 5f;

	void Update () {
		Vector3 targetPos = new Vector3(target.position.x, target.position.y, transform.position.z);
		transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
	}

	void beginGame(){
		Constants.heroDead = false;
	}
}
