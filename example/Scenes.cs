// The build's scenes, made in code as the editor's scene files would hold them: each creates its
// objects, puts the scripts on them and wires their public fields. Missing art is a blank object.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each entry's name is what Application.LoadLevel matches, ignoring case, and its action is what
/// the engine calls to fill the scene. Program hands this list to Engine.Boot, which builds entry 0
/// ("Logo") first.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indices 0 to 2 are the three fixed scenes; the static constructor appends the levels after
    /// them, so "lvl_1" sits at index 3 and "lvl_21" at index 23.
    /// </summary>
    public static readonly List<(string name, Action build)> BuildList = new List<(string, Action)>
    {
        ("Logo", Logo), ("Menu", Menu), ("load_lvl_reclam", LoadScreen)
    };

    /// <summary>
    /// A static constructor runs before any static member is first used, so anyone who reads
    /// BuildList sees all 24 entries (3 fixed + 21 levels).
    /// </summary>
    static Scenes()
    {
        // All 21 levels share the one Level builder and the same Map, so the scene name is the
        // only thing that differs between them.
        for (int n = 1; n <= 21; n++)
            BuildList.Add(("lvl_" + n, Level));
    }

    /// <summary>Every level's map, a row a line from z = 3 down to z = -4, x from -6 to the right:
    /// # wall, B Block_stop, M monster, C coin, X the exit's blocker, F the finish. The hero starts
    /// at GUI_game's start_poz (0, -3). The monster at the left sits in a pocket behind a Block_stop;
    /// the other wanders in a closed room.</summary>
    public static readonly string[] Map =
    {
        "#############",
        "###########F#",
        "####.....##X#",
        "####..M..B#.#",
        "#M#########C#",
        "#B#########.#",
        "#..........C#",
        "#############",
    };

    static void Logo()
    {
        new GameObject("Logo").AddComponent<Logo>();
        new GameObject("Muzon").AddComponent<Muzon>();
    }

    static void Menu()
    {
        // The menu camera has no parent, so it sits at (0, 10, 0). Every menu panel is placed at
        // depth 10, the same distance as the camera's height.
        var camera = MainCamera(null);
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.Menu_game = Panel("Menu_game", camera, 10);
        string[] buttons = { "Play", "Options", "Rate_me", "Achiv", "Exit" };
        for (int i = 0; i < buttons.Length; i++)
            Button(buttons[i], menu.Menu_game, 0, 2.4f - 1.2f * i);
        menu.Play_game = Panel("Play_game", camera, 10);
        menu.plitka_OPEN_game = new GameObject[21];
        menu.plitka_CLOSE_game = new GameObject[21];
        for (int n = 1; n <= 21; n++)
        {
            // Lays out a grid of seven columns (x = -6 to 6 in steps of 2) and three rows (y = 3,
            // 1, -1). For example, n = 9 gives (9-1)%7 = 1, so x = -4, and (9-1)/7 = 1, so y = 1.
            float x = -6 + 2 * ((n - 1) % 7), y = 3 - 2 * ((n - 1) / 7);
            // Each level gets two hidden tiles at the same spot: an open button with its star
            // holder, and a closed block. Level n is stored at index n - 1 of both arrays.
            var open = menu.plitka_OPEN_game[n - 1] = Hidden(Button("Block_Game_" + n, menu.Play_game, x, y));
            var stars = Place("Block_Game_" + n + "Zvezds", open.transform, 0, 0);
            // Four sprite children sit under the star holder, all at its centre.
            foreach (var star in new[] { "zat", "zv_1", "zv_2", "zv_3" })
                Place(star, stars.transform, 0, 0).AddComponent<SpriteRenderer>();
            menu.plitka_CLOSE_game[n - 1] = Hidden(Place("Block_Close_" + n, menu.Play_game.transform, x, y));
        }
        // "Back_to_menu" also exists under Options. Program's click takes the first active object
        // with the name, so which one it hits depends on which panel is active.
        Button("Back_to_menu", menu.Play_game, 0, -3.5f);
        menu.Options = Panel("Options", camera, 10);
        menu.QualityLevel_game = new GameObject[3];
        // Three markers at x = -1, 0 and 1, index i standing for quality level i, the range 0 to 2
        // that QualitySettings allows.
        for (int i = 0; i < 3; i++)
            menu.QualityLevel_game[i] = Place("QualityLevel_" + i, menu.Options.transform, i - 1, 2);
        Button("Up_lvl_q", menu.Options, 2, 0);
        Button("Down_lvl_q", menu.Options, -2, 0);
        menu.On_sound = Button("Sound_on", menu.Options, 0, -1.5f);
        // Sound_on and Sound_off share one spot and both start active.
        menu.Off_sound = Button("Sound_off", menu.Options, 0, -1.5f);
        Button("Back_to_menu", menu.Options, 0, -3.5f);
        menu.Achivs = Panel("Achivs", camera, 10);
    }

    static void LoadScreen()
    {
        var screen = Panel("Loading_screen", MainCamera(null), 10);
        var load = new GameObject("Load_LVL_reclam").AddComponent<Load_LVL_reclam_scr>();
        load.loading = Place("loading", screen.transform, 0, 0);
        // The loading marker starts visible and the Play button hidden.
        load.Button_play = Hidden(Button("Play", screen, 0, -2));
    }

    static void Level()
    {
        // Effects, the blast and the bomb are prefabs kept out of the scene. Engine.Send skips
        // objects not in the scene, so their scripts get no messages; they exist only as values
        // that other scripts' fields hold.
        var fire = Effect("boom_fire");
        var blast = Engine.Prefab(Place("expl_boom", null, 0, 0));
        Box(blast, 0.8f, true);
        blast.AddComponent<expl_boom>().boom_fire = fire;
        var bomb = Engine.Prefab(new GameObject("Bomb")).AddComponent<Bomb>();
        bomb.boom = Effect("boom");
        bomb.expl_boom = blast;
        bomb.expl_boom_waw = Effect("boom_waw");
        // One coin effect prefab is shared by every coin in the map.
        var coinEffect = Effect("coin_waw");

        // A root object's depth becomes its height, so the hero sits at (0, 0.3, -3). That is map
        // row 6, column 6, an open '.' cell.
        var hero = Place("Hero", null, 0, -3, 0.3f);
        Box(hero, 0.8f, true);
        var heroScript = hero.AddComponent<Hero>();
        heroScript.pers = Place("violet", hero.transform, 0, 0);
        heroScript.anim = heroScript.pers.AddComponent<Animator>();
        heroScript.death_baba_waw = hero.AddComponent<AudioSource>();
        heroScript.bomb = bomb.gameObject;

        // Placed at (5, 1, 2), right above the map's 'F' cell.
        var strelka = Hidden(Place("strelka", null, 5, 2, 1));
        FINISH finish = null;
        // Each map character becomes one root object at x = column - 6, z = 3 - row. For example,
        // the 'F' in row 1, column 11 lands at (5, 2), just above the 'X' at (5, 1). Dots and
        // other characters make nothing.
        for (int row = 0; row < Map.Length; row++)
            for (int column = 0; column < Map[row].Length; column++)
            {
                float x = column - 6, z = 3 - row;
                switch (Map[row][column])
                {
                    case '#':
                        // Walls, Block_stop and the exit blocker are solid size-1 boxes centred at
                        // height 0.5. Hero, monsters, coins and the blast use 0.8 triggers at
                        // height 0.3.
                        Box(Place("Wall", null, x, z, 0.5f), 1, false);
                        break;
                    case 'B':
                        Box(Place("Block_stop", null, x, z, 0.5f), 1, false).AddComponent<Block_stop_scr>();
                        break;
                    case 'X':
                        Box(Place("Block_finish", null, x, z, 0.5f), 1, false).AddComponent<Block_finish_game>().strelka = strelka;
                        break;
                    case 'F':
                        // Map needs an 'F'. Without one, finish stays null and the wiring below
                        // throws a NullReferenceException; with several, only the last FINISH gets
                        // its fields.
                        finish = Box(Place("FINISH", null, x, z, 0.5f), 1, true).AddComponent<FINISH>();
                        break;
                    case 'M':
                        var monster = Place("Monster", null, x, z, 0.3f);
                        monster.tag = "Vrag";
                        var monsterScript = Box(monster, 0.8f, true).AddComponent<Monster>();
                        monsterScript.anim = monster.AddComponent<Animation>();
                        monsterScript.monster = Place("model", monster.transform, 0, 0);
                        break;
                    case 'C':
                        var coin = Place("Coin", null, x, z, 0.3f);
                        coin.tag = "Coin";
                        var coinScript = coin.AddComponent<Coin>();
                        // Box returns the object itself, so GetComponent here fetches the collider
                        // it just added.
                        coinScript.box = Box(coin, 0.8f, true).GetComponent<BoxCollider>();
                        coinScript.expl_boom_waw = coinEffect;
                        break;
                }
            }

        // The rig starts on the hero's spot, and the level camera hangs 10 units above it.
        var rig = Place("Camera_rig", null, 0, -3, 0.3f);
        rig.AddComponent<cam_pos>().hero = hero;
        var camera = MainCamera(rig.transform);
        var gui = new GameObject("GUI").AddComponent<GUI_game>();
        gui.Hero_go = hero;
        // The HUD is at depth 1, while the Pause, Game_over and Finish overlays sit nearer the
        // camera at 0.5.
        var hud = Panel("HUD", camera, 1);
        Button("game_menu", hud, 7, 4);
        Button("Button_bomb", hud, 7, -4);
        gui.On_sound = Button("Sound_on", hud, 5, 4);
        gui.Off_sound = Button("Sound_off", hud, 5, 4);
        gui.life = new GameObject[3];
        for (int i = 0; i < 3; i++)
            gui.life[i] = Place("life_" + (i + 1), hud.transform, i - 7, 4);
        gui.bonus_tikva = Place("coin_icon", hud.transform, -3.5f, 4);
        // Five digit places, por_1 to por_5. Each is an array of ten children named "0" to "9", so
        // the index equals the digit it shows.
        gui.por_1 = Digits(hud, 1);
        gui.por_2 = Digits(hud, 2);
        gui.por_3 = Digits(hud, 3);
        gui.por_4 = Digits(hud, 4);
        gui.por_5 = Digits(hud, 5);
        // Pause, Game_over and Finish start hidden, so their buttons cannot be clicked until a
        // script activates them.
        gui.menu_block = Hidden(Panel("Pause", camera, 0.5f));
        Button("Play", gui.menu_block, 0, 1);
        Button("To_menu", gui.menu_block, 0, 0);
        Button("Exit", gui.menu_block, 0, -1);
        gui.game_over = Hidden(Panel("Game_over", camera, 0.5f));
        Button("replay", gui.game_over, 0, 1);
        Button("menu", gui.game_over, 0, -1);

        // Wired after the map loop, because the FINISH object exists only once its cell has been
        // scanned.
        finish.Hero_go = hero;
        finish.Finish_gui = Hidden(Panel("Finish", camera, 0.5f));
        finish.tikavki_bonus = new GameObject[3];
        for (int i = 0; i < 3; i++)
            finish.tikavki_bonus[i] = Hidden(Place("star_" + (i + 1), finish.Finish_gui.transform, i - 1, 2));
        Button("next_lvl", finish.Finish_gui, 0, 0);
        Button("replay", finish.Finish_gui, 0, -1);
        Button("To_menu", finish.Finish_gui, 0, -2);
        // The HUD is the only other panel listed here.
        finish.other_gui = new[] { hud };

        new GameObject("Anim_coin_pos").AddComponent<Anim_coin_pos>().hero = hero;
        new GameObject("SceneLoader").AddComponent<SceneLoader>();
    }

    /// <summary>An object at x, y and depth under its parent (for a root: x, z and height).</summary>
    static GameObject Place(string name, Transform parent, float x, float y, float depth = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        // Roots take (x, depth, y), so y acts as the map's z and depth as height; children take
        // (x, y, depth) in the parent's axes. For example, ("Hero", null, 0, -3, 0.3) gives (0,
        // 0.3, -3), while a HUD child at (7, 4) with depth 0 gives (7, 4, 0).
        gameObject.transform.localPosition = parent == null ? new Vector3(x, depth, y) : new Vector3(x, y, depth);
        return gameObject;
    }

    static GameObject Hidden(GameObject gameObject)
    {
        // An inactive object drops out of Engine.Live, so its scripts get no Start or Update and
        // Program's click cannot find it.
        gameObject.SetActive(false);
        return gameObject;
    }

    static GameObject Box(GameObject gameObject, float size, bool trigger)
    {
        var box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = trigger;
        return gameObject;
    }

    /// <summary>A camera looking down on the x-z plane from 10 units above its parent.</summary>
    static Transform MainCamera(Transform parent)
    {
        var camera = Place("Main Camera", parent, 0, 0);
        // Overrides the zero position Place set, then pitches the camera 90 degrees about x.
        camera.transform.localPosition = new Vector3(0, 10, 0);
        camera.transform.localEulerAngles = new Vector3(90, 0, 0);
        // Camera.main finds the camera through this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera.transform;
    }

    /// <summary>A screen panel under the camera, depth units in front of it.</summary>
    static GameObject Panel(string name, Transform camera, float depth)
    {
        return Place(name, camera, 0, 0, depth);
    }

    /// <summary>A button: a flat box on the screen panel, at x, y in world units from its centre.</summary>
    static GameObject Button(string name, GameObject panel, float x, float y)
    {
        var button = Place(name, panel.transform, x, y);
        // Every button gets the same collider, 1.6 by 0.2 by 0.8, whatever its label.
        button.AddComponent<BoxCollider>().size = new Vector3(1.6f, 0.2f, 0.8f);
        return button;
    }

    static GameObject[] Digits(GameObject hud, int place)
    {
        var digits = new GameObject[10];
        // The place number sets x = 3 - place: por_1 sits at x = 2 and por_5 at x = -2, all at y =
        // 4.
        var parent = Place("por_" + place, hud.transform, 3 - place, 4);
        for (int d = 0; d < 10; d++)
            digits[d] = Place(d.ToString(), parent.transform, 0, 0);
        return digits;
    }

    static GameObject Effect(string name)
    {
        // Each effect is a prefab with a Destr script, made anew for every call.
        var effect = Engine.Prefab(new GameObject(name));
        effect.AddComponent<Destr>();
        return effect;
    }
}
