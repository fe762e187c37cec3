/*
 * Adds money to the hero's static coin total and spawns an effect when the object named "Hero"
 * touches it, then removes the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public BoxCollider box;
	public GameObject expl_boom_waw;
	public int money = 10;

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.name == "Hero")
		{
			Instantiate (expl_boom_waw, transform.position, transform.rotation);
			Hero.coin+= money;
			Destroy(gameObject);	
		}
	}
}
