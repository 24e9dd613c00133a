/*
 * On removeObject, adds this object's point value to the shared score, then destroys the object.
 */
using UnityEngine;

public class Destroy_Handler : MonoBehaviour {

	public int points;

	void removeObject(){
		Constants.points += points;
		Destroy (gameObject);
	}

}
