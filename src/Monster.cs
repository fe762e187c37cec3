/*
 * Moves an enemy across a grid of one-unit cells. In the choosing phase (way_go false) it probes
 * its four neighbours with one-unit raycasts. It then draws random numbers until it picks an open
 * direction, setting the matching nap flag and target cell. In the moving phase it slides to the
 * target and probes again on arrival: it keeps going straight through corridors and returns to
 * choosing at a side opening or a wall. Any contact with an explosion object plays its Death clip
 * and destroys it two seconds later.
 */
using UnityEngine;
public class Monster : MonoBehaviour
{
    private void Start()
    {
        // The first target is the spawn cell; later targets differ from it only by whole units.
        this.position_x = base.transform.position.x;
        this.position_z = base.transform.position.z;
    }
    /// <summary>
    /// Enter, exit and stay all react the same way to an explosion, so a hit is caught whichever
    /// trigger event fires.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "expl_boom(Clone)")
        {
            this.death = true;
            Object.Destroy(base.gameObject, 2f);
            this.anim.Play("Death", PlayMode.StopAll);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "expl_boom(Clone)")
        {
            this.death = true;
            Object.Destroy(base.gameObject, 2f);
            this.anim.Play("Death", PlayMode.StopAll);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "expl_boom(Clone)")
        {
            this.death = true;
            Object.Destroy(base.gameObject, 2f);
            this.anim.Play("Death", PlayMode.StopAll);
        }
    }
    private void FixedUpdate()
    {
        // Dead or paused monsters do nothing here; the delayed Destroy is not affected by this
        // check.
        if (!this.death && !GUI_game.menu_pausa)
        {
            if (!this.way_go)
            {
                // Clearing the nap flags here means the moving phase acts only on the direction
                // chosen below.
                this.nap_fwd = false;
                this.nap_bck = false;
                this.nap_lft = false;
                this.nap_rght = false;
                this.way_fwd = false;
                this.way_bck = false;
                this.way_lft = false;
                this.way_rght = false;
                Vector3 fwd = base.transform.TransformDirection(Vector3.forward);
                Vector3 bck = base.transform.TransformDirection(Vector3.back);
                Vector3 lft = base.transform.TransformDirection(Vector3.left);
                Vector3 rght = base.transform.TransformDirection(Vector3.right);
                // A blocked flag means some collider lies within one unit along this transform's
                // axes; the script rotates monster, never this transform.
                if (Physics.Raycast(base.transform.position, fwd, 1f))
                {
                    this.way_fwd = true;
                }
                if (Physics.Raycast(base.transform.position, bck, 1f))
                {
                    this.way_bck = true;
                }
                if (Physics.Raycast(base.transform.position, lft, 1f))
                {
                    this.way_lft = true;
                }
                if (Physics.Raycast(base.transform.position, rght, 1f))
                {
                    this.way_rght = true;
                }
                // Random.Range with ints returns 0 to 99: below 25 is forward, 26-49 back, 51-74
                // left and 76-99 right. The values 25, 50 and 75 match no band, and a band whose
                // side is blocked also fails, so the loop draws again. It ends when a move is
                // chosen or when all four sides are blocked.
                for (; ; )
                {
                    int num = Random.Range(0, 100);
                    if (num < 25 && (!this.way_fwd))
                    {
                        // Forward is +z facing 0 degrees; the other branches use -z at 180, -x at
                        // -90 and +x at 90.
                        this.position_z += 1f;
                        this.monster.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        this.nap_fwd = true;
                        break;
                    }
                    if (num > 25 && num < 50 && (!this.way_bck))
                    {
                        this.position_z -= 1f;
                        this.monster.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                        this.nap_bck = true;
                        break;
                    }
                    if (num > 50 && num < 75 && (!this.way_lft))
                    {
                        this.position_x -= 1f;
                        this.monster.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
                        this.nap_lft = true;
                        break;
                    }
                    if (num > 75 && !this.way_rght)
                    {
                        this.nap_rght = true;
                        this.monster.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
                        this.position_x += 1f;
                        break;
                    }
                    if (this.way_fwd && this.way_bck && this.way_lft && this.way_rght)
                    {
                        break;
                    }
                }
                // Also set when the loop ended because every side was blocked; in that case no nap
                // flag is set and the target is unchanged.
                this.way_go = true;
            }
            else
            {
                // Moves toward the target at speed units per second, keeping the current height.
                base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(this.position_x, base.transform.position.y, this.position_z), this.speed * Time.deltaTime);
                // Exact equality holds because MoveTowards lands exactly on its target on the
                // final step.
                if (base.transform.position.x == this.position_x)
                {
                    if (base.transform.position.z == this.position_z)
                    {
                        this.way_fwd = false;
                        this.way_bck = false;
                        this.way_lft = false;
                        this.way_rght = false;
                        Vector3 fwd = base.transform.TransformDirection(Vector3.forward);
                        Vector3 bck = base.transform.TransformDirection(Vector3.back);
                        Vector3 lft = base.transform.TransformDirection(Vector3.left);
                        Vector3 rght = base.transform.TransformDirection(Vector3.right);
                        if (Physics.Raycast(base.transform.position, fwd, 1.4f))
                        {
                            this.way_fwd = true;
                        }
                        if (Physics.Raycast(base.transform.position, bck, 1.4f))
                        {
                            this.way_bck = true;
                        }
                        if (Physics.Raycast(base.transform.position, lft, 1.4f))
                        {
                            this.way_lft = true;
                        }
                        if (Physics.Raycast(base.transform.position, rght, 1.4f))
                        {
                            this.way_rght = true;
                        }
                        // Moving forward: if either side is open, the monster goes back to
                        // choosing. With both sides walled it advances one more cell when the way
                        // ahead is clear, and chooses again at a dead end. For example, left
                        // blocked and right open gives way_go false, and the next choice may pick
                        // any open side, including back.
                        if (this.nap_fwd)
                        {
                            if (!this.way_lft || !this.way_rght)
                            {
                                this.way_go = false;
                            }
                            else
                            {
                                if (!this.way_fwd)
                                {
                                    this.position_z += 1f;
                                }
                                else
                                {
                                    this.way_go = false;
                                }
                            }
                        }
                        // Back, left and right follow the same rule; sideways runs check forward
                        // and back as their sides.
                        if (this.nap_bck)
                        {
                            if (!this.way_lft || !this.way_rght)
                            {
                                this.way_go = false;
                            }
                            else
                            {
                                if (!this.way_bck)
                                {
                                    this.position_z -= 1f;
                                }
                                else
                                {
                                    this.way_go = false;
                                }
                            }
                        }
                        if (this.nap_lft)
                        {
                            if (!this.way_bck || !this.way_fwd)
                            {
                                this.way_go = false;
                            }
                            else
                            {
                                if (!this.way_lft)
                                {
                                    this.position_x -= 1f;
                                }
                                else
                                {
                                    this.way_go = false;
                                }
                            }
                        }
                        if (this.nap_rght)
                        {
                            if (!this.way_bck || !this.way_fwd)
                            {
                                this.way_go = false;
                            }
                            else
                            {
                                if (!this.way_rght)
                                {
                                    this.position_x += 1f;
                                }
                                else
                                {
                                    this.way_go = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Legacy Animation component that must hold a clip named Death.
    /// </summary>
    public Animation anim;
    /// <summary>
    /// Object turned to face the chosen direction.
    /// </summary>
    public GameObject monster;
    public float speed = 10f;
    /// <summary>
    /// False while choosing a direction, true while heading to position_x and position_z.
    /// </summary>
    private bool way_go;
    private float position_x;
    private float position_z;
    private bool way_fwd;
    private bool way_bck;
    private bool way_lft;
    private bool way_rght;
    private bool death;
    /// <summary>
    /// Direction of the current run; at most one is set, because the choosing phase clears all four
    /// and then sets one.
    /// </summary>
    private bool nap_fwd;
    private bool nap_bck;
    private bool nap_lft;
    private bool nap_rght;
}
