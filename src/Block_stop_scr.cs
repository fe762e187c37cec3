/*
 * Destroys this object when any collider enters its trigger.
 */
using UnityEngine;

public class Block_stop_scr : MonoBehaviour {

	void OnTriggerEnter(Collider other) 
	{
		Destroy(this.gameObject);
	}
}
