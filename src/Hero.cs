/*
 * Moves the player across a grid of one-unit cells using swipes or WASD, and handles its death and
 * bomb placement. The static position_x and position_z hold the cell the hero is heading to.
 * FixedUpdate slides the transform toward that cell. Only once the transform sits exactly on it
 * does the code probe the four neighbours with short raycasts and shift the target one cell in the
 * requested open direction. Contact with a monster or explosion starts a timed death, followed by
 * a three-second window in which hits are ignored.
 */
using UnityEngine;
public class Hero : MonoBehaviour
{
    public static bool life = true;
    /// <summary>
    /// Static fields keep their values across scene loads, so each start clears the death state and
    /// coin count and takes the spawn point as the target cell; otherwise stale values from an
    /// earlier scene would be used.
    /// </summary>
    private void Start() {
        Hero.life = true;
        Hero.death = false;
        Hero.coin = 0;
        Hero.position_x = base.transform.position.x;
        Hero.position_z = base.transform.position.z;
    }
    /// <summary>
    /// A hit counts only when the hero is neither in the post-death window (babl) nor already
    /// dying; it clears every direction request so no move is queued, faces the model forward and
    /// switches the animator to death.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Monster" || other.gameObject.name == "expl_boom(Clone)")
        {
            if (!this.babl && !Hero.death) {
                this.death_baba_waw.Play();
                this.anim.SetBool("idle", false);
                this.anim.SetBool("run", false);
                this.anim.SetBool("death", true);
                this.way_f = false;
                this.way_s = false;
                this.way_a = false;
                this.way_d = false;
                this.pers.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                this.time_anim_death = 2.5f;
                Hero.death = true;
            }
        }
    }
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep. While the pause menu flag is
    /// set nothing here runs, which also freezes every timer.
    /// </summary>
    private void FixedUpdate()
    {
        if (!GUI_game.menu_pausa)
        {
            if (Hero.death)
            {
                // When the 2.5 second death timer runs out, the babl window starts and life is set
                // false; the static death flag drops so control returns to the normal branch.
                this.time_anim_death -= Time.deltaTime;
                if (this.time_anim_death < 0f)
                {
                    this.babl = true;
                    life = false;
                    Hero.death = false;
                }
            }
            else
            {
                // babl counts down from 3 seconds and then ends; while babl is off the timer is
                // held at 3, so every window gets the full length.
                if (this.babl)
                {
                    this.timer_babl -= Time.deltaTime;
                    if (this.timer_babl < 0f)
                    {
                        this.babl = false;
                    }
                }
                else
                {
                    this.timer_babl = 3f;
                }
                // Only the first touch is read. A swipe counts along its dominant axis and only
                // past 10 pixels in one frame: delta (-14, 5) requests left, while (8, 3) changes
                // nothing. The request stays set until another replaces it.
                if (Input.touchCount > 0) {
                    this._myTouch = Input.GetTouch(0);
                    if (this._myTouch.phase == TouchPhase.Moved || this._myTouch.phase == TouchPhase.Began)
                    {
                        if (Mathf.Abs(this._myTouch.deltaPosition.x) > (Mathf.Abs(this._myTouch.deltaPosition.y)))
                        {
                            if (Mathf.Abs(this._myTouch.deltaPosition.x) > 10f)
                            {
                                if (this._myTouch.deltaPosition.x < 0f)
                                {
                                    this.way_f = false;
                                    this.way_s = false;
                                    this.way_a = true;
                                    this.way_d = false;
                                }
                                else
                                {
                                    this.way_f = false;
                                    this.way_s = false;
                                    this.way_a = false;
                                    this.way_d = true;
                                }
                            }
                        }
                        else if (Mathf.Abs(this._myTouch.deltaPosition.y) > 10f)
                        {
                            if (this._myTouch.deltaPosition.y > 0f)
                            {
                                this.way_f = true;
                                this.way_s = false;
                                this.way_a = false;
                                this.way_d = false;
                            }
                            else
                            {
                                this.way_f = false;
                                this.way_s = true;
                                this.way_a = false;
                                this.way_d = false;
                            }
                        }
                        this._firstYPos = this._scrollPosition.y;
                        this._firstXPos = this._scrollPosition.x;
                    }
                    else if (this._myTouch.phase == TouchPhase.Ended)
                    {
                        this._secondYPos = this._scrollPosition.y;
                        this._secondXPos = this._scrollPosition.x;
                    }
                }
                // Space only arms the request; the bomb spawns later, when the hero stands exactly
                // on a cell.
                if (Input.GetKeyUp(KeyCode.Space) && !Hero.bomb_inst) {
                    Hero.bomb_inst = true;
                }
                // Keys are checked after touch, so a held key overrides a swipe; with several keys
                // held, D, checked last, wins.
                if (Input.GetKey(KeyCode.W)) {
                    this.way_f = true;
                    this.way_s = false;
                    this.way_a = false;
                    this.way_d = false;
                }
                if (Input.GetKey(KeyCode.S)) {
                    this.way_f = false;
                    this.way_s = true;
                    this.way_a = false;
                    this.way_d = false;
                }
                if (Input.GetKey(KeyCode.A)) {
                    this.way_f = false;
                    this.way_s = false;
                    this.way_a = true;
                    this.way_d = false;
                }
                if (Input.GetKey(KeyCode.D)) {
                    this.way_f = false;
                    this.way_s = false;
                    this.way_a = false;
                    this.way_d = true;
                }
                // Exact float equality works because Vector3.MoveTowards lands exactly on its
                // target once within one step, and targets change only by whole units from the
                // spawn point.
                if (base.transform.position.x == Hero.position_x) {
                    if (base.transform.position.z == Hero.position_z) {
                        // The bomb is placed at the cell centre with the hero's rotation, and the
                        // request is cleared, so one press gives one bomb.
                        if (Hero.bomb_inst) {
                            Object.Instantiate(this.bomb, base.transform.position, base.transform.rotation);
                            Hero.bomb_inst = false;
                        }
                        this.nap_fwd = false;
                        this.nap_bck = false;
                        this.nap_lft = false;
                        this.nap_rght = false;
                        this.way_fwd = false;
                        this.way_bck = false;
                        this.way_lft = false;
                        this.way_rght = false;
                        // Each probe looks for a collider within one unit along this transform's
                        // axes; this script rotates only pers, never this transform.
                        Vector3 fwd = base.transform.TransformDirection(Vector3.forward);
                        Vector3 bck = base.transform.TransformDirection(Vector3.back);
                        Vector3 lft = base.transform.TransformDirection(Vector3.left);
                        Vector3 rght = base.transform.TransformDirection(Vector3.right);
                        if (Physics.Raycast(base.transform.position, fwd, 1f)) {
                            this.way_fwd = true;
                        }
                        if (Physics.Raycast(base.transform.position, bck, 1f)) {
                            this.way_bck = true;
                        }
                        if (Physics.Raycast(base.transform.position, lft, 1f)) {
                            this.way_lft = true;
                        }
                        if (Physics.Raycast(base.transform.position, rght, 1f)) {
                            this.way_rght = true;
                        }
                        this.anim.SetBool("idle", false);
                        this.anim.SetBool("run", true);
                        this.anim.SetBool("death", false);
                        // Requests are tried in the order forward, back, left, right. The first
                        // that is both requested and open moves the target one cell and turns the
                        // model, and return skips the MoveTowards step for this tick.
                        if (this.way_f && !this.way_fwd) {
                            this.pers.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                            Hero.position_z += 1f;
                            return;
                        }
                        if (this.way_s && !this.way_bck) {
                            this.pers.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                            Hero.position_z -= 1f;
                            return;
                        }
                        if (this.way_a && !this.way_lft) {
                            this.pers.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
                            Hero.position_x -= 1f;
                            return;
                        }
                        if (this.way_d && !this.way_rght) {
                            this.pers.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
                            Hero.position_x += 1f;
                            return;
                        }
                        // Reached when the request points at a blocked side or none is set; the
                        // flag stays set, so the hero moves once that side opens.
                        this.anim.SetBool("idle", true);
                        this.anim.SetBool("run", false);
                        this.anim.SetBool("death", false);
                        return;
                    }
                }
                // Between cells the hero moves at speed units per second, with its height pinned
                // at 0.3.
                base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(Hero.position_x, 0.3f, Hero.position_z), this.speed * Time.deltaTime);
            }
        }
    }
    private Vector2 _scrollPosition = Vector2.zero;
    public float speed = 10f;
    public GameObject text_X;
    public GameObject text_Y;
    public GameObject pers;
    public Animator anim;
    public static bool death = false;
    public static int coin = 0;
    private float time_anim_death = 2.5f;
    public GameObject bomb;
    private bool way_go;
    /// <summary>
    /// Static target cell; arrival is detected by comparing the transform against these values.
    /// </summary>
    public static float position_x = 0f;
    public static float position_z = 0f;
    private bool way_fwd;
    private bool way_bck;
    private bool way_lft;
    private bool way_rght;
    /// <summary>
    /// Static bomb request, set by Space and cleared when the bomb is spawned.
    /// </summary>
    public static bool bomb_inst;
    private bool nap_fwd;
    private bool nap_bck;
    private bool nap_lft;
    private bool nap_rght;
    /// <summary>
    /// Requested direction: f is +z, s is -z, a is -x and d is +x. At most one is true, because
    /// every assignment sets all four.
    /// </summary>
    private bool way_f;
    private bool way_s;
    private bool way_a;
    private bool way_d;
    private Touch _myTouch;
    private float _firstYPos;
    private float _secondYPos;
    private float _firstXPos;
    private float _secondXPos;
    private float timer_babl = 3f;
    /// <summary>
    /// True during the post-death window; hits are ignored while it is set.
    /// </summary>
    private bool babl;
    public AudioSource death_baba_waw;
}
