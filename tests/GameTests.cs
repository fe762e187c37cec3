/*
 * Runs the game's scenes headless under xUnit. Every test starts through Boot, directly or by way
 * of Level or Finish. Boot resets the static fields the scripts share and starts Engine on a fresh
 * PlayerPrefs file. The test then drives frames, keys, swipes and clicks with Play, which hands
 * each string to Program.Command. Results are checked by looking up objects among Engine.Live().
 * Because the scripts keep state in static fields and Engine is global, the assembly attribute
 * turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test boots the game's own scenes from example/ afresh and plays them with the
/// start's commands.</summary>
public class GameTests
{
    /// <summary>Resets the scripts' shared state and the banner, boots with PlayerPrefs in a new
    /// temporary file and, if a scene is named, loads it.</summary>
    static void Boot(string scene = null)
    {
        // Static fields outlive scenes and tests, so each one the scripts read is reset before
        // Engine.Boot. Load_lvl, which the loading screen loads from, becomes the booted level's
        // own name when one is named and lvl_1 otherwise.
        Hero.coin = 0;
        Hero.bomb_inst = false;
        GUI_game.menu_pausa = false;
        Muzon.muzon_flag = true;
        Load_LVL_reclam_scr.Load_lvl = scene != null && scene.StartsWith("lvl_") ? scene : "lvl_1";
        AdmobAd.Instance().DestroyBannerAd();
        // A fixed seed makes the UnityEngine.Random draws of the scripts repeat from run to run,
        // so the positions asserted later hold.
        UnityEngine.Random.InitState(1);
        // A new temporary file per boot means saved levels, stars and the sound choice never carry
        // over from one test to the next.
        Engine.Boot(Path.GetTempFileName(), Scenes.BuildList);
        if (scene != null)
        {
            Application.LoadLevel(scene);
            // One frame is stepped so the freshly loaded scene has run once before the caller's
            // commands.
            Engine.Frames(1);
        }
    }

    /// <summary>Level 1 after its start countdown, the hero at (0, -3).</summary>
    static void Level()
    {
        Boot("lvl_1");
        // 4.2 seconds covers the start countdown; before it ends the pause button does nothing, as
        // PauseFreezesPlayAndItsButtonsWork shows.
        Play("wait 4.2");
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    static GameObject Find(string path) => GameObject.Find(path);
    /// <summary>
    /// Shown relies on GameObject.Find, which by its summary finds only active objects, so a hidden
    /// object counts as not shown.
    /// </summary>
    static bool Shown(string path) => GameObject.Find(path) != null;
    /// <summary>
    /// Script takes the component of type T from the first live object that has one, and throws if
    /// none does, since First has no default.
    /// </summary>
    static T Script<T>() where T : class => Engine.Live().Select(o => o.GetComponent<T>()).First(s => s != null);
    static GameObject TheHero => Find("Hero");
    /// <summary>
    /// At keeps only x and z, so positions compare as pairs regardless of height; the tests place
    /// objects at y 0.3.
    /// </summary>
    static (float, float) At(GameObject o) => (o.transform.position.x, o.transform.position.z);
    static GameObject[] All(string name) => Engine.Live().Where(o => o.name == name).ToArray();

    /// <summary>
    /// Console.Out is swapped for the length of the commands so the text the host prints, for
    /// opening an address or quitting, can be checked. The finally block restores it even if a
    /// command throws.
    /// </summary>
    static string Output(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Play(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Opens the pocket at the far left with one bomb and reaches its monster with a second.</summary>
    static void BombThePocket()
    {
        // The first bomb is laid at (-5, -3), where it breaks the Block_stop at (-5, -2), as the
        // bomb test shows. After walking back, the second bomb laid on the same cell reaches the
        // pocket's monster at (-5, -1).
        Play("key A 0.1", "wait 0.6", "key Space 0.1", "key D 0.1", "wait 2.5",
             "key A 0.1", "wait 1.2", "key Space 0.1", "key D 0.1", "wait 2.2");
    }

    /// <summary>Puts the hero on the finish of the level after taking kills monsters and leaving it lives.</summary>
    static void Finish(string level, int kills, int lives, int saved = 0)
    {
        Boot(level);
        // This is set after Boot, so it lands in the fresh PlayerPrefs file. A saved value above
        // the new result checks that the better result is kept.
        PlayerPrefs.SetInt(level, saved);
        Play("wait 4.2");
        // Take destroys the first kills monsters, or all of them if the level has fewer.
        foreach (var monster in All("Monster").Take(kills))
            UnityEngine.Object.Destroy(monster);
        GUI_game.life_hero = lives;
        Play("wait 0.02");
        // Both the script's static position and the transform are moved to the finish cell (5, 2),
        // so no walk there is needed.
        Hero.position_x = 5;
        Hero.position_z = 2;
        TheHero.transform.position = new Vector3(5, 0.3f, 2);
        Play("wait 0.1");
    }

    [Fact]
    public void SplashOpensTheMenuAfterTwoSeconds()
    {
        Boot();
        Play("wait 1.9");
        // Scene 0 is the splash; it switches to Menu between 1.9 and 2.1 seconds.
        Assert.Equal(0, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal("Menu", Scenes.BuildList[Application.loadedLevel].name);
    }

    [Fact]
    public void OneMusicObjectSetsTheVolumeAcrossScenes()
    {
        Boot();
        Play("wait 2.1");
        // After a load only one Muzon remains, and it still turns the flag into the volume: 0 when
        // false, 1 when true.
        Muzon.muzon_flag = false;
        Play("wait 0.1");
        Assert.Equal(0, AudioListener.volume);
        Application.LoadLevel("lvl_1");
        Muzon.muzon_flag = true;
        Play("wait 0.1");
        Assert.Single(All("Muzon"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MenuSavesDefaultsShowsItsPanelAndOpensAddresses()
    {
        Boot();
        Play("wait 2.1");
        // On first start the menu writes defaults. Sound 2 means on (OptionsChangeQualityAndSound
        // maps 1 to volume 0 and 2 to volume 1), and lvl_1 gets 1.
        Assert.Equal(2, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl_1"));
        Assert.False(Shown("Menu_game"));
        Play("wait 1.5");
        Assert.Contains("open market://details?id=com.example.mazegame", Output("click Rate_me"));
        Assert.Contains("call window.open(https://play.google.com/store/apps/details?id=com.example.mazegame)", Output("click Achiv"));
        Assert.Contains("quit", Output("click Exit"));
        Assert.False(Engine.running);
    }

    [Fact]
    public void LevelGridShowsSavedLevelsWithTheirStars()
    {
        Boot();
        // A level's value is its star count plus one, with 0 for locked. Here lvl_2 at 3 shows two
        // stars, and lvl_1 at 1 shows none. lvl_3, never saved, appears as Block_Close_3.
        PlayerPrefs.SetInt("lvl_2", 3);
        // 3.7 s passes the splash and the menu's appearance; the grid then shows between 0.7 and
        // 1.3 s after Play.
        Play("wait 3.7", "click Play", "wait 0.7");
        Assert.False(Shown("Menu_game"));
        Assert.False(Shown("Block_Game_1"));
        Play("wait 0.6");
        Assert.True(Shown("Block_Game_1") && Shown("Block_Game_2") && Shown("Block_Close_3") && Shown("Block_Close_21"));
        Assert.False(Shown("Block_Game_3"));
        Assert.False(Find("Block_Game_1Zvezds/zv_1").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("Block_Game_2Zvezds/zv_2").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("Block_Game_2Zvezds/zv_3").GetComponent<SpriteRenderer>().enabled);
        Play("click Back_to_menu", "wait 0.1");
        Assert.True(Shown("Menu_game"));
        Assert.False(Shown("Block_Game_1"));
    }

    [Fact]
    public void OptionsChangeQualityAndSound()
    {
        Boot();
        Play("wait 3.7", "click Options", "wait 0.1");
        Assert.True(Shown("QualityLevel_2"));
        // Quality starts at 2. Down_lvl_q lowers it by one and swaps which QualityLevel_ object is
        // shown.
        Play("click Down_lvl_q");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(Shown("QualityLevel_1") && !Shown("QualityLevel_2"));
        // Sound_on is the button shown while sound is on. Clicking it turns sound off (saved 1,
        // volume 0) and shows Sound_off in its place.
        Play("click Sound_on", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("Sound_off") && !Shown("Sound_on"));
        Play("click Sound_off", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void SavedSoundChoiceIsAppliedAtStart()
    {
        Boot();
        // The menu keeps a value that is already saved instead of writing its default 2, so this
        // choice decides the volume.
        PlayerPrefs.SetInt("sound", 1);
        Play("wait 3.7", "click Options", "wait 0.1");
        Assert.True(Shown("Sound_off") && !Shown("Sound_on"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void AnOpenTileOpensTheLoadingScreenOfItsLevel()
    {
        Boot();
        // Load_lvl is cleared so the assertion proves the tile set it, not Boot.
        Load_LVL_reclam_scr.Load_lvl = null;
        Play("wait 3.7", "click Play", "wait 1", "click Block_Game_1", "wait 0.02");
        Assert.Equal("lvl_1", Load_LVL_reclam_scr.Load_lvl);
        Assert.Equal("load_lvl_reclam", Scenes.BuildList[Application.loadedLevel].name);
    }

    [Fact]
    public void LoadingScreenShowsABannerThenPlayLoadsTheLevel()
    {
        Boot("load_lvl_reclam");
        // The banner goes up in the first frame. Play appears only after about five seconds, and
        // clicking it hides the banner and loads the level Load_lvl names, here lvl_1 from Boot.
        Play("wait 0.02");
        Assert.True(AdmobAd.Instance().bannerShown);
        Assert.False(Shown("Play"));
        Play("wait 5.1");
        Assert.True(Shown("Play") && !Shown("loading"));
        Play("click Play");
        Assert.False(AdmobAd.Instance().bannerShown);
        Assert.Equal("lvl_1", Scenes.BuildList[Application.loadedLevel].name);
    }

    [Fact]
    public void HeroWalksByKeyOrSwipeUntilAWall()
    {
        Level();
        var anim = Find("violet").GetComponent<Animator>();
        // A key press starts a run that goes on until a wall. Heading left turns the model to -90
        // degrees, and it reaches x -5 within 0.7 s.
        Play("key A 0.1", "wait 0.2");
        Assert.True(anim.GetBool("run"));
        Assert.Equal(-90, Find("violet").transform.localEulerAngles.y);
        Play("wait 0.5");
        Assert.Equal((-5f, -3f), At(TheHero));
        Assert.True(anim.GetBool("idle") && !anim.GetBool("run"));
        // Swipes of 10 along either axis leave the hero in place, while one of 11 along x sends it
        // to the right wall at x 5.
        Play("swipe 0 10", "swipe 10 0", "wait 0.3");
        Assert.Equal((-5f, -3f), At(TheHero));
        Play("swipe 11 0", "wait 1.3");
        Assert.Equal((5f, -3f), At(TheHero));
    }

    [Fact]
    public void BombBlastsOpenDirectionsLeavesFireAndBreaksABlockStop()
    {
        Level();
        // The bomb is laid on the hero's cell, and the hero leaves it with D before it goes off.
        Play("key A 0.1", "wait 0.6", "key Space 0.1", "wait 0.1");
        Assert.Equal((-5f, -3f), At(Find("Bomb(Clone)")));
        Play("key D 0.1", "wait 1.7");
        // 1.8 s after laying, the Block_stop above the bomb still stands. By 2.1 s the bomb is
        // gone, the block is broken and fire lies on each cell reached: one up and two to the
        // right.
        Assert.Contains(All("Block_stop"), b => At(b) == (-5f, -2f));
        Play("wait 0.3");
        Assert.False(Shown("Bomb(Clone)"));
        Assert.DoesNotContain(All("Block_stop"), b => At(b) == (-5f, -2f));
        Assert.Equal(new[] { (-5f, -2f), (-4f, -3f), (-3f, -3f) }, All("boom_fire(Clone)").Select(At).OrderBy(p => p));
        Assert.True(Shown("boom(Clone)") && Shown("boom_waw(Clone)"));
        Play("wait 1.1");
        Assert.False(Shown("boom_fire(Clone)") || Shown("boom(Clone)") || Shown("expl_boom(Clone)"));
        // Button_bomb lays a bomb like Space does, on the hero's current cell, which is now (5,
        // -3).
        Play("click Button_bomb", "wait 0.1");
        Assert.Equal((5f, -3f), At(Find("Bomb(Clone)")));
    }

    [Fact]
    public void BombReachStopsShortOfWallsGoesIntoABlockStopAndSkipsOpenSpace()
    {
        Level();
        var bomb = TheHero.GetComponent<Hero>().bomb;
        // Bombs are placed directly at (-5, -3), (4, -3) and (40, 40). Only eight entries are
        // expected, four for each of the first two bombs, so the one in open space at (40, 40)
        // leaves no expl_boom objects.
        UnityEngine.Object.Instantiate(bomb, new Vector3(-5, 0.3f, -3), Quaternion.identity);
        UnityEngine.Object.Instantiate(bomb, new Vector3(4, 0.3f, -3), Quaternion.identity);
        UnityEngine.Object.Instantiate(bomb, new Vector3(40, 0.3f, 40), Quaternion.identity);
        Play("wait 2.05");
        var reach = All("expl_boom(Clone)").Select(b => b.GetComponent<expl_boom>())
            .Select(b => (b.transform.position.x > 0 ? "right bomb " : "left bomb ") + b.nap + ": " + b.power).OrderBy(s => s);
        Assert.Equal(new[] { "left bomb 0: 1", "left bomb 1: 0", "left bomb 2: 0", "left bomb 3: 2",
                             "right bomb 0: 0", "right bomb 1: 0", "right bomb 2: 2", "right bomb 3: 1" }, reach);
    }

    [Fact]
    public void MonstersWanderTheirRoomAndABlastKillsThem()
    {
        Level();
        // The wanderer is the one monster not in the far-left pocket.
        var wanderer = All("Monster").Single(m => At(m).Item1 > -5);
        var cells = new System.Collections.Generic.HashSet<(float, float)>();
        for (int frame = 0; frame < 150; frame++)
        {
            Play("wait 0.02");
            var (x, z) = At(wanderer);
            // For three seconds the monster stays within x -2 to 2 and z 0 to 1. It is always on a
            // whole number in at least one axis, so it moves only along rows or columns.
            Assert.True(x >= -2 && x <= 2 && z >= 0 && z <= 1 && (x == Math.Round(x) || z == Math.Round(z)));
            if (x == Math.Round(x) && z == Math.Round(z))
                cells.Add((x, z));
        }
        // At least three distinct whole cells visited shows it moves rather than stands.
        Assert.True(cells.Count >= 3);
        var pocket = All("Monster").Single(m => At(m) == (-5f, -1f));
        BombThePocket();
        // Death is the Animation clip that plays; the monster object is gone within two more
        // seconds.
        Assert.Equal("Death", pocket.GetComponent<Animation>().playing);
        Play("wait 2");
        Assert.DoesNotContain(pocket, All("Monster"));
    }

    [Fact]
    public void CoinsAddToTheTotalAndTheCounter()
    {
        Level();
        Play("key D 0.1", "wait 1.2");
        // Each coin adds 10 to the static total, and a coin_waw effect appears when one is taken.
        Assert.Equal(10, Hero.coin);
        Assert.True(Shown("coin_waw(Clone)"));
        Play("key W 0.1", "wait 0.3");
        Assert.Equal(20, Hero.coin);
        // Counter reads the five places most significant first, so 20 shows as 00020.
        Assert.Equal("00020", Counter());
    }

    [Theory]
    [InlineData(7, "00007")]
    [InlineData(12345, "12345")]
    public void CounterShowsEachDecimalPlace(int coins, string shown)
    {
        Level();
        Hero.coin = coins;
        Play("wait 0.02");
        Assert.Equal(shown, Counter());
    }

    static string Counter()
    {
        var gui = Script<GUI_game>();
        // Each place holds ten objects, one per digit. Assert.Single requires exactly one active
        // and returns its index, which becomes that digit; 7 gives 00007.
        return string.Concat(new[] { gui.por_5, gui.por_4, gui.por_3, gui.por_2, gui.por_1 }
            .Select(place => Assert.Single(Enumerable.Range(0, 10), d => place[d].activeSelf)));
    }

    [Fact]
    public void BlastTakesALifeRespawnIsSafeAndNoLifeLeftEndsTheGame()
    {
        Level();
        // A bomb laid where the hero stands goes off at about 2 s and kills it, with the death
        // animation and sound. About 2.6 s later the hero is back at (0, -3) with one life fewer.
        Play("key Space 0.1", "wait 2.1");
        Assert.True(Find("violet").GetComponent<Animator>().GetBool("death"));
        Assert.True(TheHero.GetComponent<AudioSource>().isPlaying);
        Play("wait 2.6");
        Assert.Equal(2, GUI_game.life_hero);
        Assert.Equal((0f, -3f), At(TheHero));
        Assert.True(Shown("life_2") && !Shown("life_3"));
        // A blast right after respawning costs no life, but one 4.8 s later does, taking the last
        // life here.
        Play("key Space 0.1", "wait 4.8");
        Assert.Equal(2, GUI_game.life_hero);
        GUI_game.life_hero = 1;
        Play("key Space 0.1", "wait 4.8");
        Assert.Equal(0, GUI_game.life_hero);
        // With no life left, Game_over shows and the Hero script is disabled.
        Assert.True(Shown("Game_over"));
        Assert.False(TheHero.GetComponent<Hero>().enabled);
    }

    [Fact]
    public void PauseFreezesPlayAndItsButtonsWork()
    {
        Boot("lvl_1");
        Play("click game_menu");
        Assert.False(GUI_game.menu_pausa);
        // A bomb is laid and the game paused 0.5 s later. Three paused seconds with D pressed
        // leave the hero, the monster and the bomb where they were.
        Play("wait 4.2", "key Space 0.1", "wait 0.5", "click game_menu");
        var wanderer = All("Monster").Single(m => At(m).Item1 > -5);
        var place = At(wanderer);
        Play("key D 0.1", "wait 3");
        Assert.True(Shown("Pause") && Shown("Bomb(Clone)"));
        Assert.Equal((0f, -3f), At(TheHero));
        Assert.Equal(place, At(wanderer));
        // Resuming lets the rest of the bomb's time run, so it has gone off 1.6 s later.
        Play("click Play", "wait 1.6");
        Assert.False(Shown("Pause") || Shown("Bomb(Clone)"));
        Play("click Sound_on", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("Sound_off"));
        // To_menu loads build index 1 and clears the pause flag; Exit in the pause panel stops the
        // engine.
        Play("click game_menu", "wait 0.02", "click To_menu", "wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GUI_game.menu_pausa);
        Level();
        Play("click game_menu", "wait 0.02", "click Exit");
        Assert.False(Engine.running);
    }

    [Fact]
    public void TakingTheLastCoinOpensTheExit()
    {
        Level();
        // About 1.1 s after the second and last coin is taken, the exit arrow appears and
        // Block_finish is removed.
        Play("key D 0.1", "wait 1.2", "key W 0.1", "wait 0.2");
        Assert.False(Shown("strelka"));
        Play("wait 1.1");
        Assert.True(Shown("strelka"));
        Assert.False(Shown("Block_finish"));
    }

    [Fact]
    public void FinishScoresSavesAndShowsStarsOneByOne()
    {
        Level();
        // With every monster destroyed and three lives left, lvl_1 saves 4 (three stars) and lvl_2
        // opens at 1.
        foreach (var monster in All("Monster"))
            UnityEngine.Object.Destroy(monster);
        Play("key D 0.1", "wait 1.2", "key W 0.1");
        // The test steps 0.02 s frames until the Finish panel shows.
        while (!Shown("Finish"))
            Play("wait 0.02");
        Assert.False(TheHero.GetComponent<Hero>().enabled || Shown("HUD"));
        Assert.True(Find("violet").GetComponent<Animator>().GetBool("win"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl_2"));
        Assert.Equal(4, PlayerPrefs.GetInt("lvl_1"));
        // The stars appear one per 0.34 s.
        Play("wait 0.34");
        Assert.True(Shown("star_1") && !Shown("star_2"));
        Play("wait 0.34");
        Assert.True(Shown("star_2") && !Shown("star_3"));
        Play("wait 0.34");
        Assert.True(Shown("star_3"));
    }

    /// <summary>
    /// Each row reads kills, lives, saved value, result. Fewer than two kills gives 1 even with
    /// three lives, and two kills give lives plus one. In the last row a saved 4 outlasts a new 2.
    /// </summary>
    [Theory]
    [InlineData(0, 3, 0, 1)]
    [InlineData(1, 3, 0, 1)]
    [InlineData(2, 1, 0, 2)]
    [InlineData(2, 2, 0, 3)]
    [InlineData(2, 3, 0, 4)]
    [InlineData(2, 1, 4, 4)]
    public void StarsFollowKillsAndLivesAndTheBestResultStays(int kills, int lives, int saved, int result)
    {
        Finish("lvl_1", kills, lives, saved);
        Assert.Equal(result, PlayerPrefs.GetInt("lvl_1"));
    }

    /// <summary>
    /// Next from lvl_20 goes to Menu with Load_lvl set to lvl_21; the other choices go through
    /// load_lvl_reclam.
    /// </summary>
    [Theory]
    [InlineData("lvl_1", "next_lvl", "load_lvl_reclam", "lvl_2")]
    [InlineData("lvl_1", "replay", "load_lvl_reclam", "lvl_1")]
    [InlineData("lvl_20", "next_lvl", "Menu", "lvl_21")]
    public void FinishPanelOpensTheNextLevelOrTheSameAgain(string level, string button, string scene, string chosen)
    {
        Finish(level, 0, 3);
        Play("click " + button, "wait 0.02");
        Assert.Equal(scene, Scenes.BuildList[Application.loadedLevel].name);
        Assert.Equal(chosen, Load_LVL_reclam_scr.Load_lvl);
    }

    [Fact]
    public void CameraFollowsTheHeroWithinItsBounds()
    {
        Level();
        Play("key D 0.1", "wait 1.2");
        // The rig follows the hero exactly inside its bounds. A hero placed far away clamps it to
        // x between -5.8 and 5.8 and z between -3.6 and 2.76.
        Assert.Equal((5f, -3f), At(Find("Camera_rig")));
        TheHero.transform.position = new Vector3(9, 0.3f, 9);
        Play("wait 0.02");
        Assert.Equal((5.8f, 2.76f), At(Find("Camera_rig")));
        TheHero.transform.position = new Vector3(-9, 0.3f, -9);
        Play("wait 0.02");
        Assert.Equal((-5.8f, -3.6f), At(Find("Camera_rig")));
    }

    [Fact]
    public void SceneSwitcherStepsThroughTheBuildAndWrapsPastSceneZero()
    {
        Boot("lvl_1");
        // Next and Back step one build entry at a time, so two Backs from lvl_2 reach lvl_1 and
        // then load_lvl_reclam just before it.
        Play("wait 0.02", "click Next", "wait 0.02");
        Assert.Equal("lvl_2", Scenes.BuildList[Application.loadedLevel].name);
        Play("click Back", "wait 0.02", "click Back", "wait 0.02");
        Assert.Equal("load_lvl_reclam", Scenes.BuildList[Application.loadedLevel].name);
        Boot("lvl_21");
        // Next past the last entry, lvl_21, lands on Menu, and Back from Menu lands on lvl_21, so
        // scene 0 is skipped both ways. A SceneLoader is added by hand before Back is clicked in
        // Menu.
        Play("wait 0.02", "click Next", "wait 0.02");
        Assert.Equal("Menu", Scenes.BuildList[Application.loadedLevel].name);
        new GameObject("SceneLoader").AddComponent<SceneLoader>();
        Play("wait 0.04", "click Back", "wait 0.02");
        Assert.Equal("lvl_21", Scenes.BuildList[Application.loadedLevel].name);
    }
}
