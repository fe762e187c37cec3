/*
 * Keeps this object glued to the hero's position every frame.
 */
using UnityEngine;

public class Anim_coin_pos : MonoBehaviour {
	public GameObject hero;
	void Update () 
	{
		transform.position = hero.transform.position;
	}
}
