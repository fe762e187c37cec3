/*
 * Destroys its object timer seconds after it starts.
 */
using UnityEngine;

public class Destr : MonoBehaviour {
	public float timer = 1;
	void Start () 
	{
		Destroy(gameObject, timer);
	}
}
