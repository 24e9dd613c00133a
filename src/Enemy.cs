/*
 * Each takeDamage lowers health by one, and at zero or below it sends removeObject to its own
 * object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int health = 1;
	public int damage = 1;

	void Start(){}

	void takeDamage(){
		health -= 1;
		if(health <= 0){
			SendMessage("removeObject");
		}
	}
	
}
