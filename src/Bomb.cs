/*
 * Runs a timed bomb: it measures the distance to the nearest collider in four directions once,
 * then, on detonation, spawns effects and one directional blast per open direction, with its reach
 * clamped to the obstacle.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	public GameObject boom;
	public GameObject expl_boom;
	public GameObject expl_boom_waw;
	public float timer = 2;
	public float power_s = 2;

	/// <summary>
	/// Distances to the first hit in each direction; a value stays 0 when the ray hits nothing, and
	/// that direction then gets no blast.
	/// </summary>
	public float way_fwd;
	public float way_bck;
	public float way_lft;
	public float way_rght;
	
	private string name_fwd;
	private string name_bck;
	private string name_lft;
	private string name_rght;
    private float powerd = 2;

	void Start () 
	{						
		// Directions follow the bomb's own rotation, so a rotated bomb probes rotated axes.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Vector3 bck = transform.TransformDirection(Vector3.back);
		Vector3 lft = transform.TransformDirection(Vector3.left);
		Vector3 rght = transform.TransformDirection(Vector3.right);

		RaycastHit hit;
		// The raycasts run only once, at spawn, so anything that moves afterwards is not seen when
		// the bomb goes off.
		if (Physics.Raycast (transform.position, fwd, out hit))
		{                                 
			way_fwd = hit.distance;
			name_fwd = hit.collider.gameObject.name;
			print(name_fwd);
		}
		if (Physics.Raycast (transform.position, bck, out hit)) 
			{                                 
			way_bck = hit.distance;
			name_bck = hit.collider.gameObject.name;
			print(name_bck);
			}
		if (Physics.Raycast (transform.position, lft, out hit)) 
			{                                 
			way_lft = hit.distance;
			name_lft = hit.collider.gameObject.name;
			print(name_lft);
			}
		if (Physics.Raycast (transform.position, rght, out hit)) 
			{                                 
			way_rght = hit.distance;
			name_rght = hit.collider.gameObject.name;
			print(name_rght);
			}
		}
	void Update () 
	{
		// The fuse is frozen while the game's static pause flag is set.
		if (GUI_game.menu_pausa==false) {
				timer -= Time.deltaTime;
				if (timer <= 0) {
					Instantiate (boom, transform.position, transform.rotation);
					Instantiate (expl_boom_waw, transform.position, transform.rotation);
					// Each index is one direction: 0 forward, 1 back, 2 left, 3 right; that index
					// is passed to the blast as nap.
					for (int i = 0; i < 4; i++) {
						if (i == 0 && way_fwd > 0) {
							GameObject boomp;
							powerd = power_s;
							// Reach is power_s unless the obstacle is closer, in which case it
							// stops half a unit short. Example: power_s 2 and a hit at 1.8 gives
							// 1.3.
							if (power_s > way_fwd - 0.5f)
								powerd = way_fwd - 0.5f;
							// A hit object named "Block_stop" gets one extra unit, so the blast
							// reaches into it: 1.3 becomes 2.3.
							if (power_s > way_fwd - 0.5f && name_fwd == "Block_stop")
								powerd++;
							boomp = (GameObject)Instantiate (expl_boom, transform.position, transform.rotation);
							boomp.GetComponent<expl_boom> ().nap = i;
							boomp.GetComponent<expl_boom>().power = powerd;
						}
						if (i == 1 && way_bck > 0) {
							GameObject boomp;
							powerd = power_s;
							if (power_s > way_bck - 0.5f)
								powerd = way_bck - 0.5f;
							if (power_s > way_bck - 0.5f && name_bck == "Block_stop")
								powerd++;
							boomp = (GameObject)Instantiate (expl_boom, transform.position, transform.rotation);
							boomp.GetComponent<expl_boom> ().nap = i;
							boomp.GetComponent<expl_boom> ().power = powerd;
						}
						if (i == 2 && way_lft > 0) {
							GameObject boomp;
							powerd = power_s;
							if (power_s > way_lft - 0.5f)
								powerd = way_lft - 0.5f;
							if (power_s > way_lft - 0.5f && name_lft == "Block_stop")
								powerd++;
							boomp = (GameObject)Instantiate (expl_boom, transform.position, transform.rotation);
							boomp.GetComponent<expl_boom> ().nap = i;
							boomp.GetComponent<expl_boom>().power = powerd;
						}
						if (i == 3 && way_rght > 0) {
							GameObject boomp;
							powerd = power_s;
							if (power_s > way_rght - 0.5f)
								powerd = way_rght - 0.5f;
							if (power_s > way_rght - 0.5f && name_rght == "Block_stop")
								powerd++;
							boomp = (GameObject)Instantiate (expl_boom, transform.position, transform.rotation);
							boomp.GetComponent<expl_boom> ().nap = i;
							boomp.GetComponent<expl_boom>().power = powerd;
						}
					}
					// The bomb removes itself after one detonation, so Update never fires twice.
					Destroy (gameObject);
				}
		}
	}
}
