/*
 * Turns screen touches into hero commands. Each new touch is mapped through the GUI camera onto 2D
 * button colliders, and the button's name sets the hero's movement, attack or jump. Lifting a
 * touch over a move button sets movement back to zero.
 */
using UnityEngine;

public class touchControls : MonoBehaviour {

	public Camera guiCam;
	Hero_Controller heroScript;

	void Start(){
		GameObject hero = GameObject.Find ("HERO");
		// An object named HERO with a Hero_Controller must exist when the scene starts.
		heroScript = hero.GetComponent <Hero_Controller> ();
	}

	void Update(){

			// check if there are any touches on screen
			if (Input.touchCount > 0){
				for (int i = 0; i < Input.touchCount;i++){
				Touch touchCheck = Input.GetTouch(i);
				if (touchCheck.phase == TouchPhase.Began){
					//check if touch position registers with buttons
					Vector3 worldPos = guiCam.ScreenToWorldPoint(touchCheck.position);
					// A zero-direction ray tests only the point itself, returning the collider
					// under the touch.
					RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector2.zero);
					if (hit.collider != null){
						switch (hit.collider.name){
				
						case "move_left":
							print ("move left now");
							heroScript.move = -1;
							break;

						case "move_right":
							heroScript.move = 1;
							print ("move right now");
							break;

						case "attack_button":
							heroScript.attack ();
							print ("attack now");
							break;

						case "jump_button":
							// Jumps only while jumpNum is below 1; the counter returns to 0 only
							// when grounded is true at a tap.
							if (heroScript.jumpNum < 1){
								heroScript.Jump ();
								heroScript.jumpNum ++;
							}
							if (heroScript.grounded == true){
								heroScript.jumpNum = 0;
							}
							print ("jump now");
							break;
					

						}		

					}
				}

				if (touchCheck.phase == TouchPhase.Ended){
							//check if touch position registers with buttons
							Vector3 worldPos = guiCam.ScreenToWorldPoint(touchCheck.position);
							// Release is tested at the lift-off position, so movement stops only
							// if the finger leaves over a move button.
							RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector2.zero);
							if (hit.collider != null){
							switch (hit.collider.name){
								
							case "move_left":
								heroScript.move = 0;
								print ("stop move left now");
								break;
							case "move_right":
								heroScript.move = 0;
								print ("stop move right now");
								break;
							case "attack_button":
								print ("stop attack now");
								break;
							case "jump_button":
								print ("stop jump now");
								break;
							}		
						}
					}
				}
			}
	}
}
