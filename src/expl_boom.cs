/*
 * Runs one explosion arm. Start turns nap (0 is +z, 1 is -z, 2 is -x, 3 is +x) and power into an
 * end point. Each Update then moves a waypoint one unit toward that end and spawns boom_fire at
 * it, until the waypoint reaches the end.
 */
using UnityEngine;
public class expl_boom : MonoBehaviour
{
    private void Start()
    {
        this.poz_x_way = base.transform.position.x;
        this.poz_z_way = base.transform.position.z;
        this.position_x = base.transform.position.x;
        this.position_z = base.transform.position.z;
        if (this.nap == 0)
        {
            this.position_z += this.power;
        }
        if (this.nap == 1)
        {
            this.position_z -= this.power;
        }
        if (this.nap == 2)
        {
            this.position_x -= this.power;
        }
        if (this.nap == 3)
        {
            this.position_x += this.power;
        }
    }
    /// <summary>
    /// With power 2 and nap 0 from z = 0, fire spawns at z = 1 and then z = 2, and the next frame
    /// schedules removal. Min and Max stop a fractional power at the end, so 2.5 gives 1, 2 and
    /// 2.5. A nap outside 0-3 leaves the end at the start, so no fire spawns.
    /// </summary>
    private void Update()
    {
        base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(this.poz_x_way, base.transform.position.y, this.poz_z_way), this.speed * Time.deltaTime);
        if (this.position_z != this.poz_z_way || this.position_x != this.poz_x_way)
        {
            if (this.position_z != this.poz_z_way && this.position_z > this.poz_z_way)
            {
                this.poz_z_way = Mathf.Min(this.poz_z_way + 1f, this.position_z);
            }
            if (this.position_z != this.poz_z_way && this.position_z < this.poz_z_way)
            {
                this.poz_z_way = Mathf.Max(this.poz_z_way - 1f, this.position_z);
            }
            if (this.position_x != this.poz_x_way && this.position_x > this.poz_x_way)
            {
                this.poz_x_way = Mathf.Min(this.poz_x_way + 1f, this.position_x);
            }
            if (this.position_x != this.poz_x_way && this.position_x < this.poz_x_way)
            {
                this.poz_x_way = Mathf.Max(this.poz_x_way - 1f, this.position_x);
            }
            Object.Instantiate(this.boom_fire, new Vector3(this.poz_x_way, base.transform.position.y, this.poz_z_way), base.transform.rotation);
        }
        else
        {
            Object.Destroy(base.gameObject, 0.3f);
        }
        // Removal is requested on every frame, so the object lasts about half a second even while
        // fire is still spawning.
        Object.Destroy(base.gameObject, 0.5f);
    }
    public float speed = 50f;
    public GameObject boom_fire;
    public int nap;
    public float power = 2f;
    private bool stop;
    private float position_x;
    private float position_z;
    private float poz_z_way;
    private float poz_x_way;
}
