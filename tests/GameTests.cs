/*
 * Each test drives the game the way a player would and checks the result by object name. The Play
 * base constructor clears the world and PlayerPrefs and seeds the random generator, so each test
 * begins with no saved data. Start() loads the first scene, and ToGamePlay() goes on through the
 * menu into level 1. Do() sends command strings such as "gui", "wait", "move", "key", "click",
 * "slide" and "sound", or an object name followed by a method name. Printed() returns the console
 * text written since its last call and then clears it. Tests therefore often call it once before a
 * step so that the next call holds only that step's output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, through the example's scenes and commands.</summary>
public class GameTests : Play
{
    /// <summary>
    /// activeInHierarchy is true only when the object and all of its parents are active, so a panel
    /// under a hidden parent does not count as shown. The checks that use activeSelf look only at
    /// the object's own flag.
    /// </summary>
    static bool Shows(string panel) { return Obj(panel).activeInHierarchy; }

    [Fact]
    public void Main_menu()
    {
        Start();
        Assert.True(Shows("mainmenu"));
        Assert.Equal("Version 1.0", Get<Text>("version").text);
        // The promo icon is expected to follow the static flag, whichever value that flag has.
        Assert.Equal(GuiManager.promoIconBool, Obj("promo1").activeSelf);
        Do("wait 1");
        // Assert.Single fails if the video was shown twice in the first 1.1 seconds, as well as if
        // it was not shown at all.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed(), "Unity Ads: video shown"));
        // The order matters because each back tap returns from the panel opened just before it.
        // The tap name is passed as the assert message so that a failure names the step.
        foreach (var (tap, panel) in new[] { ("OnAboutUs", "aboutus"), ("OnAboutUsBack", "mainmenu"), ("Settings", "settings"),
            ("Info_spanish", "info_es"), ("Info_portoguies", "info_pt"), ("Info_French", "info_fr"), ("ExittoMainPanel", "mainmenu") })
        {
            Do("gui " + tap);
            Assert.True(Shows(panel), tap);
        }
        Do("gui InformationPanel", "gui InformationPanel11", "gui facebookShare");
        var links = Printed();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.melridex.furybullfight", links);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.chicken.shoot.play", links);
        Assert.Contains("Share \"Its Time for Wild Action | Play Now !\"", links);
        // The camera is first moved away from (0, 5, -10), so the next assert proves that
        // SkipVideo puts it back there.
        Do("move camera 3 3 3", "gui SkipVideo");
        Assert.Equal(new Vector3(0, 5, -10), Camera.main.transform.position);
        // The first Escape, from level select, returns to the main menu. The second, from the main
        // menu, is expected to set the stub's quitRequested flag.
        Do("gui OnPlay", "key Escape");
        Assert.True(Shows("mainmenu"));
        Do("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Intro_types_its_texts_then_reloads_the_menu()
    {
        Start();
        // The current GuiManager instance is kept so that a scene reload can be detected later,
        // because the reload produces a new instance.
        var menu = Gui;
        // After 14 seconds of the intro, the first line is expected to be fully typed. The second
        // line should still be shorter than its full text, which shows that it is typed out over
        // time.
        Do("gui SetUiPanels 7", "wait 14");
        Assert.True(Obj("image2").activeSelf);
        Assert.StartsWith("Where are", Get<Text>("text1").text);
        Assert.True(Get<Text>("text2").text.Length < "The animals are coming!".Length);
        Do("wait 5.4");
        while (Gui == menu) Do("wait 0.02");
        // The key spellings are used exactly as the game saves them.
        Assert.Equal(1, PlayerPrefs.GetInt("fisrtplay"));
        Assert.Equal(0, PlayerPrefs.GetInt("gamestart"));
        Do("wait 0.1");
        Assert.True(Shows("mainmenu"));
    }

    [Fact]
    public void Level_select_and_the_way_into_the_level()
    {
        // This is saved before Start so that level select reads it. The next checks expect a saved
        // 1 to open the level1 and level2 buttons but not level3.
        PlayerPrefs.SetInt("unlockedlevel", 1);
        Start();
        Do("gui OnPlay");
        Assert.True(Shows("levelselect"));
        Assert.Contains("Firebase event onplay", Printed());
        Assert.Equal(new[] { true, true, false }, new[] { "level1", "level2", "level3" }.Select(b => Get<Button>(b).interactable));
        Do("levels LoadLevel 2");
        Assert.True(Shows("leveldescription") && Shows("desc2") && !Shows("desc1"));
        Assert.Contains("native express native: shown", Printed());
        // The bullets appear one at a time: bullet1 at once, bullet2 by 0.2 seconds, and the scene
        // has changed by 0.6 seconds.
        Do("gui OnStartLevel");
        Assert.True(Obj("bullet1").activeSelf && !Obj("bullet2").activeSelf);
        Do("wait 0.2");
        Assert.True(Obj("bullet2").activeSelf && !Obj("bullet3").activeSelf);
        Do("wait 0.4");
        Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        Start();
        // loadScene is set directly instead of going through the menu. The bar is expected at 0.5
        // after 3 seconds and the scene loads by 6.1 seconds, so it fills at about one sixth per
        // second. The precision argument of 1 compares to one decimal place.
        Gui.loadScene = true;
        Do("wait 3");
        Assert.Equal(0.5f, Gui.fill_bar.fillAmount, 1);
        Do("wait 3.1");
        Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Game_start()
    {
        // The high score is saved before entering the level, so the label shows the stored 7.
        PlayerPrefs.SetInt("highscore", 7);
        ToGamePlay();
        Assert.True(Shows("gameplay") && Shows("killspanel") && Shows("hint"));
        Assert.Equal("7", Get<Text>("highscore").text);
        Assert.Contains("AdMob banner banner: loaded", Printed());
        Do("wait 10");
        Assert.False(Shows("hint"));
        // After 10 seconds the hint is hidden and the walk button is drawn at half alpha.
        Assert.Equal(0.5f, Get<CanvasRenderer>("walk").GetAlpha());
    }

    [Fact]
    public void Moving()
    {
        ToGamePlay();
        Do("gui Walk");
        // One Walk moves the player 1 unit along z. The next three taps (Run, Run, Walk) add 2.7
        // more, for a total of 3.7, checked to three decimals.
        Assert.Equal(1f, Obj("player").transform.position.z, 3);
        Do("gui Run", "gui Run");
        Assert.True(Get<AudioSource>("running").isPlaying);
        Do("gui Walk");
        Assert.Equal(3.7f, Obj("player").transform.position.z, 3);
        Do("gui Stop");
        Assert.False(Get<AudioSource>("running").isPlaying);
    }

    [Fact]
    public void Shooting_and_zoom()
    {
        ToGamePlay();
        // The drum is placed at (0, 1.5, 10) and shot once, which takes its strength to 50.
        Do("move drum 0 1.5 10", "gui Shoot");
        Assert.Equal(50, Get<OilDrum>("drum").drumStrength);
        Do("gui Zoom");
        Assert.True(Shows("zoomslider"));
        // In these checks the field of view is 40 minus 10 for each zoom step. ZoomIn goes to step
        // 1, giving 30. The slider sets step 3, giving 10. ZoomOut goes to step 2, giving 20.
        // Turning the zoom off restores 60.
        Assert.Equal(40f, Camera.main.fieldOfView);
        Do("gui ZoomIn");
        Assert.Equal(30f, Camera.main.fieldOfView);
        Do("slide zoomslider 3");
        Assert.Equal(10f, Camera.main.fieldOfView);
        Do("gui ZoomOut");
        Assert.Equal(20f, Camera.main.fieldOfView);
        Do("gui Zoom");
        Assert.False(Shows("zoomslider"));
        Assert.Equal(60f, Camera.main.fieldOfView);
    }

    [Fact]
    public void Each_animal_chases_and_attacks_again_and_again()
    {
        ToGamePlay();
        var pool = Get<OrcGenerator>("spawner").orcsPoll;
        string[] attacks = { "littleMove", "Attack", "biteHigh", "TuskComboAttack" };
        for (int i = 0; i < 4; i++)
        {
            // The four pool animals are placed at x = 20, with z values of -6, -2, 2 and 6, and
            // each is named so that it can be found again.
            var animal = Object.Instantiate(pool[i], new Vector3(20, 0, 4 * i - 6), Quaternion.identity, null);
            animal.name = "test" + i;
        }
        Do("wait 0.5");
        // Each kind plays its own chase animation by 0.5 seconds and its own attack animation 5
        // seconds later.
        Assert.Equal(new[] { "run", "Run", "run", "amble" }, Enumerable.Range(0, 4).Select(i => Get<Animation>("test" + i).playing));
        Do("wait 5");
        Assert.Equal(attacks, Enumerable.Range(0, 4).Select(i => Get<Animation>("test" + i).playing));
        Assert.True(Obj("blood").activeSelf);
        Assert.Contains(Gui.scarImage, s => s.activeSelf);
        Assert.True(Get<PlayerHealth>("player").playerHealth < 100);
        Assert.Contains("Vibrate", Printed());
        Do("wait 2.1");
        var again = Printed();
        // Each name followed by a newline appears again within 2.1 seconds, which shows that every
        // animal keeps attacking instead of stopping after one hit.
        Assert.All(Enumerable.Range(0, 4), i => Assert.Contains("test" + i + "\n", again));
        Assert.True(Get<AudioSource>("test3").isPlaying);
        // A forward x below -0.9 means the elephant faces almost straight along -x, back the way
        // it came in from x = 20.
        Assert.True(Obj("test3").transform.forward.x < -0.9f);

        Do("move test0 60 0 0");
        Assert.Equal("hop", Get<Animation>("test0").playing);
        Printed();
        Do("wait 2.1");
        Assert.DoesNotContain("test0\n", Printed());
        // With idle1 set, the same move close and then far away ends in "idle1" instead of "hop".
        Get<NavigationScript>("test0").idle1 = true;
        Do("move test0 15 0 0", "move test0 60 0 0");
        Assert.Equal("idle1", Get<Animation>("test0").playing);
        // After test0 is brought back close and the player is moved to z = -8, test0 reaches the
        // player within 4 seconds and attacks again.
        Do("move test0 15 0 0", "move player 0 0 -8", "wait 4");
        Assert.Equal("littleMove", Get<Animation>("test0").playing);

        // A hit still on its way is dropped when the animal dies or the player gets away.
        ToGamePlay();
        // The animals already in the level are sent 300 units away so that only the four new ones
        // can reach the player.
        foreach (var a in Animals()) Do("move " + a.name + " 0 0 300");
        pool = Get<OrcGenerator>("spawner").orcsPoll;
        for (int i = 0; i < 4; i++)
            Object.Instantiate(pool[i], new Vector3(2 * i - 3, 0, 3), Quaternion.identity, null).name = "near" + i;
        // Two animals die and two are moved away after their attacks have begun. Full health 3
        // seconds later shows that none of those pending hits landed.
        Do("wait 0.5", "near0 Death", "near2 Death", "move near1 0 0 -24", "move near3 24 0 0", "wait 3");
        Assert.Equal(100, Get<PlayerHealth>("player").playerHealth);
    }

    [Fact]
    public void Player_health_bar_eases_turns_red_and_ends_the_game()
    {
        ToGamePlay();
        var health = Get<PlayerHealth>("player");
        float before = health.playerHealth;
        // Each ReduceHealth takes 5. Starting from 100, the bar should be somewhere between 0.96
        // and 0.99 after 1 second, and exactly 0.95 after 3 seconds, because it eases toward the
        // new value.
        Do("player ReduceHealth", "wait 1");
        Assert.Equal(before - 5, health.playerHealth);
        float fill = Get<Image>("healthbar").fillAmount;
        Assert.InRange(fill, (before - 5) / 100f + 0.01f, before / 100f - 0.01f);
        Do("wait 2");
        Assert.Equal((before - 5) / 100f, Get<Image>("healthbar").fillAmount, 3);
        while (health.playerHealth > 25) Do("player ReduceHealth");
        Assert.Equal(Color.white, Get<Image>("healthbar").color);
        Do("player ReduceHealth");
        Assert.Equal(Color.red, Get<Image>("healthbar").color);
        while (health.playerHealth > -1) Do("player ReduceHealth");
        Assert.True(Shows("gameover"));
    }

    [Fact]
    public void Kills_and_a_high_score_that_survives_a_restart()
    {
        ToGamePlay();
        var animal = Animals()[0];
        Do("move " + animal.name + " 0 1.5 10");
        while (animal.GetComponent<DamageManager>().hp > 0) Do("gui Shoot");
        Do("wait 0.1");
        // The test lowercases the animation name, so only the spelling is checked.
        Assert.Equal("death", animal.GetComponent<Animation>().playing.ToLower());
        Assert.False(animal.GetComponent<MapMarker>().isActive);
        Assert.Equal("1", Get<Text>("kills").text);
        // PlayerPrefs were cleared, so the first kill also sets the high score to 1.
        Assert.Equal("1", Get<Text>("highscore").text);
        Do("wait 3");
        // The Unity-style bool conversion of a destroyed object is false, so this checks that the
        // body was removed within 3 seconds.
        Assert.False(animal);

        var ele = Object.Instantiate(Get<OrcGenerator>("spawner").orcsPoll[3], new Vector3(0, 0, 40), Quaternion.identity, null);
        ele.name = "testele";
        // The elephant is placed 40 units away and killed through ReduceHealth, not by shooting,
        // and it counts as the second kill.
        Do("wait 0.1", "testele ReduceHealth 100");
        Assert.Equal("death", Get<Animation>("testele").playing);
        Assert.Equal("2", Get<Text>("kills").text);

        // Entering the level again shows the saved high score of 2, while the kills label starts
        // out empty.
        ToGamePlay();
        Assert.Equal("2", Get<Text>("highscore").text);
        Assert.Equal("", Get<Text>("kills").text);
    }

    [Fact]
    public void Spawner_sizes_modes_limit_and_breakpoint()
    {
        ToGamePlay();
        var spawner = Get<OrcGenerator>("spawner");
        // The player is moved 1000 units back so that spawned animals stay where they are and can
        // be inspected.
        Do("move player 0 0 -1000", "wait 6");
        var first = spawner.transform.GetChild(0);
        var second = spawner.transform.GetChild(1);
        Assert.True(first.GetComponent<NavigationScript>().idle2 && second.GetComponent<NavigationScript>().idle1);
        // After 6 seconds the first animal is expected to be an idle2 animal at scale 2.25 and the
        // second an idle1 animal. After 12 seconds the third is expected to be neither, at scale
        // 4.
        Assert.Equal(2.25f, first.localScale.x);
        Do("wait 6");
        var third = spawner.transform.GetChild(2);
        Assert.False(third.GetComponent<NavigationScript>().idle1 || third.GetComponent<NavigationScript>().idle2);
        Assert.Equal(4f, third.localScale.x);
        Do("wait 60");
        // After 72 seconds in total, the spawner is expected to hold 11 children and to have
        // changed its regenerationTime to 3.5.
        Assert.Equal(11, spawner.transform.childCount);
        Assert.Equal(3.5f, spawner.regenerationTime);
    }

    [Fact]
    public void Animals_wear_the_gate_down_until_it_falls()
    {
        ToGamePlay();
        Do("wait 4");
        var animal = Animals()[0];
        var p = animal.transform.position;
        // The gate is moved onto the first animal 4 seconds into the level, so the animal reaches
        // it at once.
        Do($"move gate {p.x} 1 {p.z}");
        Do("wait 1");
        Assert.True(Get<GateHealth>("gate").gateHealthValue < 30);
        Assert.True(Get<AudioSource>("siren").isPlaying);
        Do("wait 5");
        Assert.True(Shows("gatebroken"));
        float y = Obj("gate").transform.position.y;
        Do("wait 3");
        Assert.True(Obj("explosion1").activeSelf);
        // The gate sinks lower once it is broken, and the game over panel follows 4.1 seconds
        // later.
        Assert.True(Obj("gate").transform.position.y < y);
        Do("wait 4.1");
        Assert.True(Shows("gameover"));
    }

    [Fact]
    public void Game_over_level_end_and_the_way_out()
    {
        ToGamePlay();
        // Game over hides the action camera, shows an interstitial and sets timeScale to 0.
        // Restart sets timeScale back to 1.
        Do("gui OnGameOver", "wait 0.2");
        Assert.True(Shows("gameover") && !Obj("actioncam").activeSelf);
        Assert.Contains("interstitial interstitial: shown", Printed());
        Assert.Equal(0f, Time.timeScale);
        Do("gui OnRestart", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shows("gameplay"));
        // The second tap must not unlock a further level: with PlayerPrefs cleared, unlockedlevel
        // reaches only 1.
        Do("gui OnLevelComplete", "gui OnLevelComplete");
        Assert.True(Shows("levelcomplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevel"));
        Do("gui OnNext", "wait 0.1");
        Assert.True(Shows("levelselect"));
        Assert.True(Get<Button>("level2").interactable);
        // nextlevel is expected to still be 0 after OnNext.
        Assert.Equal(0, PlayerPrefs.GetInt("nextlevel"));
        Do("levels StartLevel", "wait 0.1", "gui OnMainMenu", "wait 0.1");
        Assert.True(Shows("mainmenu"));
    }

    [Fact]
    public void Pause_resume_and_focus()
    {
        ToGamePlay();
        // Pause is expected to hide both the headshot and the scar images that were shown just
        // before it.
        Do("gui ShowHeadShot", "gui ShowScarOnHit", "gui OnPause");
        Assert.True(Shows("pause") && !Obj("headshot").activeSelf);
        Assert.DoesNotContain(Gui.scarImage, s => s.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Do("gui OnResume");
        Assert.True(Shows("gameplay"));
        Assert.Equal(1f, Time.timeScale);
        // Losing focus is expected to open the pause panel by itself.
        Do("focus off");
        Assert.True(Shows("pause"));
        // The buffer is cleared here so that the ad text found next must come from the pauseAd
        // tap.
        Printed();
        Do("gui pauseAd");
        Assert.Contains("Unity Ads: video shown", Printed());
    }

    [Fact]
    public void Sound_switches_and_is_remembered()
    {
        Start();
        Assert.True(Get<AudioSource>("music").isPlaying);
        Do("sound SoundOff");
        Assert.False(Get<AudioSource>("music").isPlaying);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Obj("soundon").activeSelf);
        // Start does not clear PlayerPrefs (only the constructor does), so the music staying off
        // shows that the setting was saved.
        Start();
        Assert.False(Get<AudioSource>("music").isPlaying);
        Do("sound SoundOn", "wait 0.1");
        Assert.True(Get<AudioSource>("music").isPlaying);

        ToGamePlay();
        Assert.True(Get<AudioSource>("zombie").isPlaying);
        Assert.StartsWith("growl", Get<AudioSource>("zombie").clip.name);
        var animal = Animals()[0].GetComponent<AudioSource>();
        Assert.Contains("Call", animal.clip.name);
        // The "<name> HitSound" command switches the animal's clip to one whose name ends in Hit
        // and plays it.
        Do(animal.name + " HitSound");
        Assert.EndsWith("Hit", animal.clip.name);
        Assert.True(animal.isPlaying);
    }

    [Fact]
    public void Oil_drum_and_truck()
    {
        ToGamePlay();
        // soldier3 stays still until the drum explodes.
        Assert.False(Get<FollowPath>("soldier3").enabled);
        // Two shots blow up the drum. This removes soldier1 and soldier2 and sets soldier3 moving.
        Do("move drum 0 1.5 10", "gui Shoot", "gui Shoot", "wait 0.1");
        Assert.True(Obj("drumfire").activeSelf);
        Assert.Null(Obj("soldier1"));
        Assert.Null(Obj("soldier2"));
        var start = Obj("soldier3").transform.position;
        Do("wait 1");
        Assert.NotEqual(start, Obj("soldier3").transform.position);
        Assert.True(Get<AudioSource>("sfx").isPlaying);

        Do("move truck 0 1.5 8", "gui Shoot", "gui Shoot", "wait 0.1");
        Assert.True(Obj("truckfire").activeSelf);
        // After the truck's explosion, the level's kill count is expected to be 9.
        Assert.Equal(9, LevelManager.instance.currentLevelKills);
        var stopped = Obj("truck").transform.position;
        Do("wait 1");
        // The truck's position 1 second later is unchanged, so the truck has stopped.
        Assert.Equal(stopped, Obj("truck").transform.position);

        ToGamePlay();
        // In a fresh level, shooting soldier3 starts the other four soldiers running on their
        // paths.
        Do("move soldier3 0 1.5 10", "gui Shoot", "wait 0.1");
        Assert.All(new[] { "soldier1", "soldier2", "soldier4", "soldier5" }, s => Assert.True(Get<FollowPath>(s).enabled));
        Assert.Equal("RunForwardFastNoGun", Get<Animation>("soldier1").playing);
        Do("move soldier4 0 1.5 10", "gui Shoot", "wait 0.1");
        Assert.Null(Obj("soldier4"));
        Do("move drum 0 1.5 10", "gui Shoot", "gui Shoot", "wait 0.1");
        Assert.True(Get<AudioSource>("sfx").isPlaying);
    }

    [Fact]
    public void The_spine_reaching_mission_failed_ends_the_game()
    {
        ToGamePlay();
        // Moving the spine to z = -10 is enough to end the game.
        Do("move spine 0 0 -10");
        Assert.True(Shows("gameover"));
    }

    [Fact]
    public void Effects()
    {
        ToGamePlay();
        // The shake object starts away from the origin and is back at zero after 1 second.
        Assert.NotEqual(Vector3.zero, Obj("shake").transform.position);
        Do("wait 1");
        Assert.Equal(Vector3.zero, Obj("shake").transform.position);
        var laser = Get<LineRenderer>("laser");
        Assert.Equal(18.5f, laser.positions[1].z, 2);
        float y = Obj("creditstext").transform.position.y;
        var wheel = Obj("wheel1").transform.rotation;
        Do("wait 0.1");
        // The credits text rises 2.5 units in 0.1 seconds, which is 25 units per second.
        Assert.Equal(y + 2.5f, Obj("creditstext").transform.position.y, 3);
        Assert.NotEqual(wheel, Obj("wheel1").transform.rotation);
        Assert.Equal(0.5f, Get<Animator>("bird").speed);
    }

    [Fact]
    public void A_click_logs_the_2d_collider_above_it()
    {
        ToGamePlay();
        // Earlier output is cleared so that each click's log can be checked by itself.
        Printed();
        Do("click 100 40");
        Assert.Contains("Button Activatedbutton2d", Printed());
        Do("click 300 40");
        Assert.Contains("Nothing hit", Printed());
    }

    [Fact]
    public void One_analytics_object_sends_a_hit_for_each_panel()
    {
        Start();
        var analytics = GameObject.FindGameObjectWithTag("analytics");
        Do("gui OnAboutUs");
        Assert.Contains("screen_view screen_name=aboutus", Printed());
        Enter();
        // Exactly one object with the analytics tag exists after the scene change, and it is the
        // same object as in the menu, so it carries over from the menu into the level.
        Assert.Single(Engine.Objects, g => g.tag == "analytics");
        Assert.Same(analytics, GameObject.FindGameObjectWithTag("analytics"));
        Assert.Contains("screen_view screen_name=gameplay", Printed());
    }
}
