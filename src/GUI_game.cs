/*
 * Runs the level HUD. Mouse clicks are turned into raycasts and matched by collider name to pause,
 * sound, navigation and bomb buttons. Each fixed step mirrors the sound state and pause panel,
 * shows life icons and handles respawn and game over. It also redraws a five-place coin counter.
 * It shares static state with Hero, Muzon, Bomb and FINISH, and menu_pausa is the pause flag that
 * bombs also read.
 */
using UnityEngine;

public class GUI_game : MonoBehaviour {
	public float start_poz_x;
	public float start_poz_z = -3;
	/// <summary>
	/// Static, so it stays set across scene loads unless a button clears it.
	/// </summary>
	public static bool menu_pausa;
	/// <summary>
	/// Respawn countdown. While it is above zero the hero is hidden at the start position, and
	/// pause and bomb buttons are ignored.
	/// </summary>
	float time_start = 4.05f;  //4.05
	
	int coin_save;
	public GameObject game_over;
	public GameObject menu_block;
	public GameObject On_sound; 
	public GameObject Off_sound;
	public GameObject point_start;
	public GameObject Hero_go;
	public GameObject[] life;
	/// <summary>
	/// One array per decimal place, from units (por_1) to ten-thousands (por_5). Index k is the
	/// object for digit k.
	/// </summary>
	public GameObject[] por_1;
	public GameObject[] por_2;
	public GameObject[] por_3;
	public GameObject[] por_4;
	public GameObject[] por_5;
	public GameObject bonus_tikva;
	public static int life_hero = 3;

	void Start () 
		{
			// The static life count is reset here because its value survives scene loads.
			life_hero  = 3;
			for(int i = 1; i<10; i++)
				{
				por_1[i].SetActive(false);
				por_2[i].SetActive(false);
				por_3[i].SetActive(false);
				por_4[i].SetActive(false);
				por_5[i].SetActive(false);
				}
		}
	void Update () 
		{
				if(Input.GetMouseButtonDown(0))     {
						RaycastHit hit; Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);			
						if(Physics.Raycast(ray, out hit)&&hit.collider != null) {
							// The pause toggle only works after the countdown ends. The buttons
							// below work whether or not the game is paused.
							if(hit.collider.gameObject.name == "game_menu" && time_start <= 0)
								{
								menu_pausa = !menu_pausa;
								}
							if(hit.collider.gameObject.name == "Play")
								{
								menu_pausa = false;
								}
							if(hit.collider.gameObject.name == "Exit")
								{
								menu_pausa = false;
								Application.Quit();
								}
							if(hit.collider.gameObject.name == "To_menu" || hit.collider.gameObject.name == "menu")
								{
								menu_pausa = false;	
								Application.LoadLevel( "menu" );	
								}
							if(hit.collider.gameObject.name == "replay")
								{
								
								Application.LoadLevel( "load_lvl_reclam" );
								}
							if(hit.collider.gameObject.name == "next_lvl")
								{
								// Advances the selected level name from "lvl_N" to "lvl_N+1". If
								// that name is "lvl_21", the menu opens instead of the level
								// loader.
								for(int i = 0; i < 21;i++){
								if(Load_LVL_reclam_scr.Load_lvl =="lvl_"+(i + 1))
									{
									Load_LVL_reclam_scr.Load_lvl = "lvl_"+(i + 2);
									i = 50;
									}
								}
							
								if(Load_LVL_reclam_scr.Load_lvl != "lvl_21")
								Application.LoadLevel( "load_lvl_reclam" );
								else
								 Application.LoadLevel( "menu" );	
								
								}
							if(hit.collider.gameObject.name == "Sound_on" ||hit.collider.gameObject.name == "Sound_off")
								{
								// The sound choice is saved as 2 for on and 1 for off.
								Muzon.muzon_flag = !Muzon.muzon_flag;
									if(Muzon.muzon_flag)
									PlayerPrefs.SetInt("sound", 2);	
									else
									PlayerPrefs.SetInt("sound", 1);								
								}
							if(hit.collider.gameObject.name == "Button_bomb" && menu_pausa == false  && time_start <= 0)
								{						
								// This only requests a bomb; Hero reads the flag.
								Hero.bomb_inst = true;
								}					
							}
						}			
		}	
	void FixedUpdate () 
	{
		if(Muzon.muzon_flag)
			{
			On_sound.SetActive(true);
			Off_sound.SetActive(false);
			}
		else
			{
			On_sound.SetActive(false);
			Off_sound.SetActive(true);
			}
		
		menu_block.SetActive(menu_pausa);
		if(menu_pausa == false)
			{	
			
			// All three life icons are hidden first, then the first life_hero of them are shown
			// again.
			for(int i = 0 ; i < 3; i++)
				{
					life[i].SetActive(false);
				}
				
			for(int i = 0 ; i < life_hero; i++)
				{
					life[i].SetActive(true);
				}
				
			
			if(time_start > 0)
				{
					// While lives remain, the hero is kept inactive and moved to the start, its
					// stored position is synced, and any pending bomb request is cleared until the
					// countdown ends.
					if(life_hero > 0)
						{
							Hero_go.SetActive(false);
							Hero_go.transform.position = new Vector3(start_poz_x,0.3f,start_poz_z);	
							Hero.position_x = Hero_go.transform.position.x;						
							Hero.position_z = Hero_go.transform.position.z;						
							Hero.bomb_inst = false;
							time_start-=Time.deltaTime;
						}
					else
						{
							Hero_go.GetComponent<Hero>().enabled = false;
							game_over.SetActive(true);
						}
				}
			else
				{
					// A death sets the countdown to one tick and takes a life. On the next step
					// the respawn block runs once, or game over shows if no lives are left.
					if(Hero.life == false && time_start <= 0)
					{
						time_start = 0.01f;
						life_hero--;
					}
					Hero_go.SetActive(true);
					Hero.life = true;
					
			// The counter is rebuilt only when the coin total changes, and coin_save records the
			// value last drawn.
			if(coin_save != Hero.coin){
				bonus_tikva.SetActive(false);
				for(int i = 0; i < 10;i++)
					{
					por_1[i].SetActive(false);
					por_2[i].SetActive(false);
					por_3[i].SetActive(false);
					por_4[i].SetActive(false);
					por_5[i].SetActive(false);
					}
			
			// Each place takes its digit from the right end of the decimal string, and missing
			// places show 0. Example: 1234 shows 0,1,2,3,4 from por_5 down to por_1.
			string str_coin = Hero.coin.ToString();
			int int_por =0;
			if(str_coin.Length > 4)
				{
					int_por = int.Parse(str_coin[str_coin.Length-5].ToString());
					por_5[int_por].SetActive(true);
				}
			else
					 por_5[0].SetActive(true);
			
			if(str_coin.Length > 3)
				{
					int_por = int.Parse(str_coin[str_coin.Length-4].ToString());
					por_4[int_por].SetActive(true);
				}
			 else
					por_4[0].SetActive(true);
			
			if(str_coin.Length > 2)
				{
					int_por = int.Parse(str_coin[str_coin.Length-3].ToString());
					por_3[int_por].SetActive(true);
				}
			 else
					por_3[0].SetActive(true);
			
			if(str_coin.Length > 1)
				{
					int_por = int.Parse(str_coin[str_coin.Length-2].ToString());
					por_2[int_por].SetActive(true);
				}
			 else
					por_2[0].SetActive(true);
			
			if(str_coin.Length > 0)
				{
					int_por = int.Parse(str_coin[str_coin.Length-1].ToString());
					por_1[int_por].SetActive(true);
				}
			 else
					por_1[0].SetActive(true);
			bonus_tikva.SetActive(true);
			coin_save=Hero.coin;
			}
		}	
	}
  }
}
