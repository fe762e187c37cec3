/*
 * Runs the main menu. It restores the sound setting and first-level unlock from PlayerPrefs and
 * shows the menu panel after a short delay. Clicks are handled by raycasting from the main camera
 * and matching the hit object's name. Play reveals the 21 level tiles one after another, each
 * shown open with stars or closed according to its saved lvl_N value. Picking a Block_Game_N
 * object hands its scene name to Load_LVL_reclam_scr and loads the loading scene. Options changes
 * the quality level and toggles sound, which is saved and passed to Muzon.
 */
using UnityEngine;
using CameraController;
public class Menu : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs gives 0 for a missing key, so 0 means no choice yet and becomes 2 (sound on),
    /// while 1 means off; lvl_1 is likewise set to 1 so the first level starts open.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 2);
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            this.sound_flag = false;
        }
        if (PlayerPrefs.GetInt("sound") == 2)
        {
            this.sound_flag = true;
        }
        if (PlayerPrefs.GetInt("lvl_1") == 0)
        {
            PlayerPrefs.SetInt("lvl_1", 1);
        }
        PlayerPrefs.Save();
        Muzon.muzon_flag = this.sound_flag;
        // All panels start hidden; Update shows the main menu once timer_logo runs out.
        this.Menu_game.SetActive(false);
        this.Play_game.SetActive(false);
        this.Options.SetActive(false);
        this.Achivs.SetActive(false);
    }
    private void Update()
    {
        // The sound icons are synced every frame, so they follow sound_flag wherever it was
        // changed.
        if (this.sound_flag)
        {
            this.On_sound.SetActive(true);
            this.Off_sound.SetActive(false);
        }
        else
        {
            this.On_sound.SetActive(false);
            this.Off_sound.SetActive(true);
        }
        // Counts down 1.5 seconds once, then shows the menu and turns itself off through
        // flag_timer_logo.
        if (this.timer_logo < 0f && this.flag_timer_logo)
        {
            this.Menu_game.SetActive(true);
            this.flag_timer_logo = false;
        }
        else if (this.flag_timer_logo)
        {
            this.timer_logo -= Time.deltaTime;
        }
        // The first tile appears after 0.75 seconds; timer_plitka is not reloaded afterwards, so
        // each later frame reveals the next tile until all 21 are done.
        if (this.flag_open_play_game)
        {
            this.timer_plitka -= Time.deltaTime;
            if (this.timer_plitka < 0f)
            {
                // Saved value per level: 0 is closed, 1 open, 2 adds zat and the first star, 3 the
                // second star, 4 or more the third. For example, lvl_5 = 3 shows tile 5 open with
                // zat, zv_1 and zv_2, and hides zv_3.
                string lvl_name = "lvl_" + this.plitka_num;
                Debug.Log(lvl_name + " - " + PlayerPrefs.GetInt(lvl_name));
                if (PlayerPrefs.GetInt(lvl_name) > 0)
                {
                    this.plitka_OPEN_game[this.plitka_num - 1].SetActive(true);
                    if (PlayerPrefs.GetInt(lvl_name) > 1)
                    {
                        // Star sprites are found by the tile's name followed by a Zvezds/ path, so
                        // renaming the tile or its children makes Find return null and this line
                        // throw.
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zat").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zat").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    if (PlayerPrefs.GetInt(lvl_name) > 1)
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_1").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_1").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    if (PlayerPrefs.GetInt(lvl_name) > 2)
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_2").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_2").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    if (PlayerPrefs.GetInt(lvl_name) > 3)
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_3").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find(this.plitka_OPEN_game[this.plitka_num - 1].name + "Zvezds/zv_3").GetComponent<SpriteRenderer>().enabled = false;
                    }
                }
                else
                {
                    this.plitka_CLOSE_game[this.plitka_num - 1].SetActive(true);
                }
                this.plitka_num++;
            }
            // plitka_num runs from 1 to 21 and indexes the arrays at plitka_num - 1, so both tile
            // arrays need at least 21 entries.
            if (this.plitka_num > 21)
            {
                this.flag_open_play_game = false;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit raycastHit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider != null)
            {
                if (raycastHit.collider.gameObject.name == "Play")
                {
                    // Restarts the reveal from the first tile with the 0.75 second delay.
                    this.Menu_game.SetActive(false);
                    this.Play_game.SetActive(true);
                    this.plitka_num = 1;
                    this.timer_plitka = 0.75f;
                    this.flag_open_play_game = true;
                }
                if (raycastHit.collider.gameObject.name == "Exit")
                {
                    Application.Quit();
                }
                if (raycastHit.collider.gameObject.name == "Rate_me")
                {
                    Application.OpenURL("market://details?id=com.example.mazegame");
                }
                if (raycastHit.collider.gameObject.name == "Options")
                {
                    this.Menu_game.SetActive(false);
                    this.Options.SetActive(true);
                    this.qualityLevel = QualitySettings.GetQualityLevel();
                    // Shows only the indicator matching the current quality level; at level 3 or
                    // higher none of the three is shown.
                    for (int i = 0; i < 3; i++)
                    {
                        if (this.qualityLevel == i)
                        {
                            this.QualityLevel_game[i].SetActive(true);
                        }
                        else
                        {
                            this.QualityLevel_game[i].SetActive(false);
                        }
                    }
                    if (this.sound_flag)
                    {
                        this.On_sound.SetActive(true);
                        this.Off_sound.SetActive(false);
                    }
                    else
                    {
                        this.On_sound.SetActive(false);
                        this.Off_sound.SetActive(true);
                    }
                }
                if (raycastHit.collider.gameObject.name == "Achiv")
                {
                    Application.ExternalCall("window.open", new object[] {"https://play.google.com/store/apps/details?id=com.example.mazegame"});
                }
                if (raycastHit.collider.gameObject.name == "Back_to_menu")
                {
                    // Hides every open and closed tile so the next Play starts from an empty grid,
                    // and stops any reveal still running.
                    for (int j = 0; j < 21; j++)
                    {
                        this.plitka_OPEN_game[j].SetActive(false);
                        this.plitka_CLOSE_game[j].SetActive(false);
                    }
                    this.Menu_game.SetActive(true);
                    this.Play_game.SetActive(false);
                    this.Options.SetActive(false);
                    this.Achivs.SetActive(false);
                    this.flag_open_play_game = false;
                }
                if (raycastHit.collider.gameObject.name.Contains("Block_Game_"))
                {
                    // Exact equality maps Block_Game_N to lvl_N for N from 1 to 21, so
                    // Block_Game_1 never matches Block_Game_10.
                    for (int k = 0; k < 21; k++)
                    {
                        if (raycastHit.collider.gameObject.name == "Block_Game_" + (k + 1))
                        {
                            Load_LVL_reclam_scr.Load_lvl = "lvl_" + (k + 1);
                            Application.LoadLevel("load_lvl_reclam");
                        }
                    }
                }
                if (raycastHit.collider.gameObject.name == "Up_lvl_q")
                {
                    // The indicators are refreshed from the level QualitySettings reports
                    // afterwards, not from a local count.
                    QualitySettings.IncreaseLevel();
                    this.qualityLevel = QualitySettings.GetQualityLevel();
                    for (int l = 0; l < 3; l++)
                    {
                        if (this.qualityLevel == l)
                        {
                            this.QualityLevel_game[l].SetActive(true);
                        }
                        else
                        {
                            this.QualityLevel_game[l].SetActive(false);
                        }
                    }
                }
                if (raycastHit.collider.gameObject.name == "Down_lvl_q")
                {
                    QualitySettings.DecreaseLevel();
                    this.qualityLevel = QualitySettings.GetQualityLevel();
                    for (int m = 0; m < 3; m++)
                    {
                        if (this.qualityLevel == m)
                        {
                            this.QualityLevel_game[m].SetActive(true);
                        }
                        else
                        {
                            this.QualityLevel_game[m].SetActive(false);
                        }
                    }
                }
                if (raycastHit.collider.gameObject.name == "Sound_on" || raycastHit.collider.gameObject.name == "Sound_off")
                {
                    // Flips the flag, passes it to Muzon and saves 2 for on or 1 for off, the same
                    // encoding Start reads.
                    this.sound_flag = !this.sound_flag;
                    Muzon.muzon_flag = this.sound_flag;
                    if (this.sound_flag)
                    {
                        PlayerPrefs.SetInt("sound", 2);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("sound", 1);
                    }
                    PlayerPrefs.Save();
                }
            }
        }
    }
    public bool sound_flag = true;
    public GameObject Menu_game;
    public GameObject Play_game;
    private bool flag_open_play_game;
    /// <summary>
    /// 1-based number of the next tile to reveal.
    /// </summary>
    private int plitka_num;
    public int open_game;
    /// <summary>
    /// Open and closed versions of each tile, indexed by level number minus one.
    /// </summary>
    public GameObject[] plitka_OPEN_game;
    public GameObject[] plitka_CLOSE_game;
    private float timer_plitka = 0.75f;
    public GameObject Options;
    /// <summary>
    /// Indicators for quality levels 0, 1 and 2.
    /// </summary>
    public GameObject[] QualityLevel_game;
    public GameObject On_sound;
    public GameObject Off_sound;
    private int qualityLevel;
    public GameObject Achivs;
    private float timer_logo = 1.5f;
    private bool flag_timer_logo = true;
}
