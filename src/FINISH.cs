/*
 * Ends a level when the hero enters the trigger: it freezes the hero, plays the win animation,
 * swaps the HUD for the finish panel, scores stars, saves progress, then reveals the stars one at
 * a time.
 */
using UnityEngine;

public class FINISH : MonoBehaviour {
	public GameObject Hero_go;
	public GameObject Finish_gui;
	public GameObject[] tikavki_bonus;
	public GameObject[] other_gui;
	
	bool flag_finish;
	bool flag_finish_blok;
	
	/// <summary>
	/// Enemy ("Vrag") counts at level start and at finish, used for the percentage of enemies
	/// defeated.
	/// </summary>
	int vrag_start;
	int vrag_finish;
	int zvezd;
	int iz;
	
	float timer = 0.3f;
	
    void OnTriggerEnter(Collider other) 
		{
			if(other.gameObject.name == "Hero")
				{
				flag_finish = true;
				}
		}
		void Start () 
			{
			vrag_start = GameObject.FindGameObjectsWithTag("Vrag").Length;
			}
	void Update () 
		{
		if(flag_finish)
			{
			Hero_go.GetComponent<Hero>().enabled = false;
			Animator anim = GameObject.Find("violet").GetComponent<Animator>();
			anim.SetBool("idle", false);
			anim.SetBool("run", false);
			anim.SetBool("win", true);
			vrag_finish = GameObject.FindGameObjectsWithTag("Vrag").Length;
			Finish_gui.SetActive(true);
			for(int i = 0; i < other_gui.Length;i++)
				{
					other_gui[i].SetActive(false);	
				}
			
			float float_start_vrag = vrag_start;
			float float_finish_vrag = vrag_finish;
			float value = 100;
			// With no enemies at start the score stays 100. Otherwise 4 at start and 1 left gives
			// 75.
			if(float_start_vrag!=0) {value = (float_start_vrag - float_finish_vrag)/float_start_vrag*100; }	
			// Each life lost below 3 takes away 10 points.
			value = value + ((GUI_game.life_hero-3) * 10);
			print(value);
			// Cut-offs: above 55 gives 1 star, above 85 gives 2, and exactly 100 gives 3. A value
			// from 40 to 55 leaves zvezd unchanged, which starts at 0.
			if(value<40) zvezd=0;
			if(value>55) zvezd=1;
			if(value>85) zvezd=2;
			if(value==100) zvezd=3;

			// Finds the current "lvl_N" and unlocks "lvl_N+1". Setting i to 50 ends the loop after
			// the match.
			for(int i = 0; i < 21;i++){
			if(Load_LVL_reclam_scr.Load_lvl =="lvl_"+(i + 1))
				{
				PlayerPrefs.SetInt("lvl_"+(i + 2), 1);
				i = 50;
				}
			}
			
			// Stores stars+1 under the level's key and keeps only the best result, so a weaker
			// replay never lowers it.
			if(PlayerPrefs.GetInt(Load_LVL_reclam_scr.Load_lvl) < zvezd+1)
				{
				PlayerPrefs.SetInt(Load_LVL_reclam_scr.Load_lvl, zvezd+1);
				}
			PlayerPrefs.Save();
			flag_finish_blok = true;
			// Clearing the flag makes the scoring run only once, and the block flag then drives
			// the star reveal.
			flag_finish = false;
			}
		if(flag_finish_blok)
			{
			
				timer-=Time.deltaTime;
				// Every 0.3 s one more star object is shown until zvezd stars are visible.
				if(timer<0)
					{
					if(iz < zvezd)
					{
					tikavki_bonus[iz].SetActive(true);
					iz++;
					}
					timer = 0.3f;
					}
			}
		}
}
