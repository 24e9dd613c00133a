/*
 * Sends takeDamage to Enemy-tagged objects entering the lasso trigger; other tags are ignored.
 */
using UnityEngine;

public class lassoCollideScript : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other){
		string otherTag = other.gameObject.tag;
		switch (otherTag) {
			case "Enemy":
			other.SendMessage("takeDamage");
		break;
			

		}
	}
}
