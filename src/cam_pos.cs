/*
 * Makes the camera follow the hero by copying its whole position, then clamps x and z into a fixed
 * rectangle. For example, a hero at x = 7 leaves the camera at x = 5.8. The y value is the hero's
 * own and is not clamped.
 */
using UnityEngine;
public class cam_pos : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
        base.transform.position = this.hero.transform.position;
        if (base.transform.position.x < this.X_min)
        {
            base.transform.position = new Vector3(this.X_min, base.transform.position.y, base.transform.position.z);
        }
        if (base.transform.position.x > this.X_max)
        {
            base.transform.position = new Vector3(this.X_max, base.transform.position.y, base.transform.position.z);
        }
        if (base.transform.position.z < this.Z_min)
        {
            base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, this.Z_min);
        }
        if (base.transform.position.z > this.Z_max)
        {
            base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, this.Z_max);
        }
    }
    public GameObject hero;
    public float X_max = 5.8f;
    public float X_min = -5.8f;
    public float Z_max = 2.76f;
    public float Z_min = -3.6f;
}
