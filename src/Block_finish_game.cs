/*
 * About once a second, checks whether any "Coin"-tagged objects remain; when none do, it shows
 * strelka and destroys itself.
 */
using UnityEngine;

public class Block_finish_game : MonoBehaviour {
	public GameObject strelka;
	float timer = 1;
	

	void FixedUpdate () 
	{
		timer-=Time.deltaTime;
		if(timer<0){
			if(GameObject.FindGameObjectsWithTag("Coin").Length == 0)
				{
				strelka.SetActive(true);
				Destroy(gameObject);
				}
			timer = 1f;
			}
		}
}
