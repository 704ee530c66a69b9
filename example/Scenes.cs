// The two build scenes, built from the game's real classes the way a scene file holds them.
// Art and sound are blank placeholders; the object names are the ones the commands take.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The index order matches GuiManager.uiPanels, since Common builds the panels from this list.
    /// Entry 10 is replaced by the name each scene passes.
    /// </summary>
    public static readonly string[] panelNames =
    {
        "mainmenu", "levelselect", "leveldescription", "gameplay", "pause", "gameover", "levelcomplete",
        "intro", "aboutus", "startup", "settings", "promo", "info_es", "info_pt", "info_fr",
    };

    /// <summary>
    /// Scenes are added in build order, so index 0 is MainMenu and index 1 is GamePlay. Both Load
    /// and LoadScene look them up here.
    /// </summary>
    public static void Register()
    {
        Engine.scenes.Clear();
        Engine.scenes.Add(("MainMenu", () => { Common("settings"); Camera("camera", null, 0, 5, -10); }));
        Engine.scenes.Add(("GamePlay", GamePlay));
    }

    /// <summary>
    /// Parents the object first and sets its position afterwards, so x, y and z are relative to the
    /// parent. Activation comes last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component { return Obj(name, parent, active: active).AddComponent<T>(); }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    static AudioClip[] Clips(params string[] names) { return System.Array.ConvertAll(names, Clip); }

    static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
    {
        var box = Add<BoxCollider>(go);
        box.size = new Vector3(sx, sy, sz);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Adds the Text children in argument order. GamePlay's kills panel relies on this to take
    /// "kills" as child 0 and "highscore" as child 1.
    /// </summary>
    static GameObject Texts(GameObject parent, params string[] names)
    {
        foreach (var n in names) Add<Text>(n, parent);
        return parent;
    }

    /// <summary>What both scenes hold; panel 10 is named for what it shows in that scene.</summary>
    static void Common(string panel10)
    {
        // The analytics object is built and then turned into a template with Engine.Prefab. That
        // takes it out of the scene list, so it gets no messages until something instantiates it;
        // DontDestroy only holds a reference.
        var analytics = new GameObject("analytics") { tag = "analytics" };
        Add<Admob_With_Analytics>(analytics);
        Add<AnalyticsManager>(analytics);
        Add<DontDestroy>("dontdestroy").AnalyticsObj = Engine.Prefab(analytics);
        Add<EventSystem>("eventsystem");

        var soundObj = Obj("sound");
        var sound = Add<SoundManager>(soundObj);
        sound.MusicAudioSource = Add<AudioSource>("music", soundObj);
        sound.MusicAudioSource.clip = Clip("menuMusic");
        sound.MusicAudioSource.loop = true;
        sound.SoundAudioSource = Add<AudioSource>("sfx", soundObj);
        sound.SoundAudioSource.clip = Clip("blast");
        sound.ButtonAudioSource = Add<AudioSource>("buttonsound", soundObj);
        sound.ButtonAudioSource.clip = Clip("click");
        sound.ZombieAudioSource = Add<AudioSource>("zombie", soundObj);
        sound.PlayerAudioSource = Add<AudioSource>("running", soundObj);
        sound.PlayerAudioSource.clip = Clip("footsteps");
        sound.zombieSounds = Clips("growl1", "growl2", "growl3");

        var canvas = Obj("canvas");
        // Fifteen panels, one for each panelNames entry, all created inactive. At index 10 the
        // scene's own name replaces "settings", which gives "gatebroken" in GamePlay.
        var panels = new GameObject[15];
        for (int i = 0; i < panels.Length; i++) panels[i] = Obj(i == 10 ? panel10 : panelNames[i], canvas, active: false);
        // The sound on and sound off buttons live on panel 10, whichever name that panel has in
        // the scene.
        sound.soundOn = Add<Button>("soundon", panels[10]).gameObject;
        sound.soundOff = Add<Button>("soundoff", panels[10]).gameObject;

        var levelsObj = Obj("levels");
        var levels = Add<LevelManager>(levelsObj);
        // Three kill targets, 10, 15 and 20, line up with the three level buttons on the
        // levelselect panel.
        levels.levelKills = new[] { 10, 15, 20 };
        levels.levelButtons = new[] { Add<Button>("level1", panels[1]), Add<Button>("level2", panels[1]), Add<Button>("level3", panels[1]) };

        var intro = Add<IntroAnimManager>(panels[7].gameObject);
        intro.image1 = Obj("image1", panels[7]);
        intro.image2 = Obj("image2", panels[7]);
        intro.message = Obj("message", panels[7]);
        intro.reply = Obj("reply", panels[7]);
        intro.phone = Obj("phone", panels[7]);
        intro.phoneRing = Obj("phonering", panels[7]);
        intro.text1 = Typed("text1", panels[7], "Where are you?");
        intro.text2 = Typed("text2", panels[7], "The animals are coming!");
        // musicAd is the object that carries the menu music source.
        intro.musicAd = sound.MusicAudioSource.gameObject;

        var gui = Add<GuiManager>("gui");
        gui.uiPanels = panels;
        gui.promoIcon = new[] { Obj("promo1", panels[0]), Obj("promo2", panels[0]) };
        gui.descriptionPanels = new[] { Obj("desc1", panels[2]), Obj("desc2", panels[2]), Obj("desc3", panels[2]) };
        gui.textDesc = Add<ScrollRect>("desctext", panels[2]);
        gui.bullet1 = Obj("bullet1", panels[2], active: false);
        gui.bullet2 = Obj("bullet2", panels[2], active: false);
        gui.bullet3 = Obj("bullet3", panels[2], active: false);
        gui.zoomSlider = Add<Slider>("zoomslider", panels[3]);
        gui.NextButton = Add<Button>("next", panels[6]);
        gui.aboutUsVersionText = Add<Text>("version", panels[8]);
        // The kills panel holds two Text children, which the next two lines pick by child index.
        gui.level6KillsPanel = Texts(Obj("killspanel", panels[3]), "kills", "highscore");
        gui.level6Kills = gui.level6KillsPanel.transform.GetChild(0).GetComponent<Text>();
        gui.highScore = gui.level6KillsPanel.transform.GetChild(1).GetComponent<Text>();
        gui.hintImage = Obj("hint", panels[3]);
        gui.textFox = Obj("textfox", panels[3]);
        // The order of these nine names fixes each index: 0 is walk and 8 is map, so
        // ButtonBackground[7] is the pause button.
        gui.ButtonBackground = new Image[9];
        string[] buttons = { "walk", "run", "stop", "shoot", "zoom", "zoomin", "zoomout", "pausebutton", "map" };
        for (int i = 0; i < 9; i++) gui.ButtonBackground[i] = Add<Image>(buttons[i], panels[3]);
        gui.bloodImage = Obj("blood", canvas, active: false);
        gui.headShot = Obj("headshot", canvas, active: false);
        gui.scarImage = new GameObject[4];
        for (int i = 0; i < 4; i++) gui.scarImage[i] = Obj("scar" + (i + 1), canvas, active: false);
        gui.crossPromoPanel = panels[11];
        gui.loadingPanel = Obj("loading", canvas, active: false);
        // The loading bar starts at 0. Screen reports a fill of 0.00 for it whenever the loading
        // panel is active.
        gui.fill_bar = Add<Image>("loadingbar", gui.loadingPanel);
        gui.fill_bar.fillAmount = 0;
    }

    /// <summary>
    /// Puts a TypeWriterEffect on a new Text and gives it the word, a delay of 0.1 and a "key"
    /// clip.
    /// </summary>
    static GameObject Typed(string name, GameObject parent, string word)
    {
        var typer = Add<TypeWriterEffect>(Add<Text>(name, parent).gameObject);
        typer.word = word;
        typer.delayTime = 0.1f;
        typer.typeSound = Clip("key");
        return typer.gameObject;
    }

    static GameObject Camera(string name, GameObject parent, float x, float y, float z)
    {
        var cam = Obj(name, parent, x, y, z);
        // The MainCamera tag is what makes Camera.main find this camera, which GunHanddle and
        // Screen both read.
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<Animator>(cam);
        return cam;
    }

    /// <summary>
    /// Builds one enemy template tagged Enemy. It gets a 1 by 1 by 1 collider so a shot's raycast
    /// can hit it, and a DamageManager with this hp that removes the object 3 s after death.
    /// Engine.Prefab then takes the template out of the scene, so only copies made from it ever
    /// run.
    /// </summary>
    static GameObject Animal<T>(string name, float hp) where T : MonoBehaviour
    {
        var a = new GameObject(name) { tag = "Enemy" };
        Add<Animation>(a);
        Add<AudioSource>(a).clip = Clip(name + "Roar");
        Add<NavMeshAgent>(a);
        Add<MapMarker>(a);
        Box(a, 1, 1, 1);
        var damage = Add<DamageManager>(a);
        damage.hp = hp;
        damage.destroyDelay = 3;
        var voice = Add<RandomlyActivate>(a);
        voice.zombieSounds = Clips(name + "Call1", name + "Call2");
        voice.hitSound = Clip(name + "Hit");
        Add<T>(a);
        // NavigationScript is the component Screen uses to pick out animals.
        Add<NavigationScript>(a);
        return Engine.Prefab(a);
    }

    /// <summary>
    /// FollowPath walks these points in order and stops at the last one.
    /// </summary>
    static FollowPath Walker(GameObject go, float speed, params GameObject[] points)
    {
        var path = Add<FollowPath>(go);
        path.speed = speed;
        path.waypoints = System.Array.ConvertAll(points, p => p.transform);
        return path;
    }

    static void GamePlay()
    {
        Common("gatebroken");
        // The panels are inactive, so Find misses on its two active searches and falls through to
        // its last search, which matches by name alone.
        var hud = Engine.Find("gameplay");

        var player = Obj("player");
        player.tag = "Player";
        Add<FPSController>(player);
        // The camera is a child of the player at eye height, 1.5 above the player's origin.
        Camera("camera", player, 0, 1.5f, 0);
        var gun = Add<Gun>("gun", player);
        Add<GunHanddle>(player).CurrentGun = gun;
        var health = Add<PlayerHealth>(player);
        health.playerHealth = 100;
        health.damageFactor = 5;
        health.healthIndicator = Add<Image>("healthbar", hud);
        Obj("actioncam").tag = "actioncam";

        var spawner = Add<OrcGenerator>("spawner");
        // Template hp values: bull 100, hen 50, croc 100, ele 150. The gun's default damage of 50
        // kills a hen in one shot and an ele in three.
        spawner.orcsPoll = new[] { Animal<BullAnimator>("bull", 100), Animal<HenAnimator>("hen", 50), Animal<Croc_Animator>("croc", 100), Animal<EleAnimator>("ele", 150) };
        spawner.orcsPoll[3].AddComponent<Health_Manager>().HealthValue = 100;
        spawner.genetationPoint = new[] { Obj("spawn1", null, -6, 0, 20).transform, Obj("spawn2", null, -2, 0, 22).transform };
        spawner.regenerationTime = 6;
        spawner.generateLimit = 10;

        // The gate's trigger box is 30 wide and centred at x 0, so it spans x -15 to 15. Its
        // rigidbody is kinematic and has no gravity, so physics never moves it.
        var gateObj = Obj("gate", null, 0, 1, 12);
        Box(gateObj, 30, 3, 1, true);
        var gate = Add<GateHealth>(gateObj);
        gate.gateHealthValue = 30;
        gate.gateObj = Add<Rigidbody>(gateObj);
        gate.gateObj.useGravity = false;
        gate.gateObj.isKinematic = true;
        gate.explosionParticles = new[] { Obj("explosion1", gateObj, active: false), Obj("explosion2", gateObj, active: false) };
        gate.syrenWarning = Obj("siren", gateObj);
        Add<Animator>(gate.syrenWarning);
        Add<AudioSource>(gate.syrenWarning).clip = Clip("siren");
        // The gate is the only target point given to the spawner.
        spawner.orcTargetPoints = new[] { gateObj };

        // The drum gets a collider so shots reach it. Shoot subtracts the int damage, so 100
        // strength at 50 a shot lasts two shots.
        var drumObj = Obj("drum", null, 8, 0.5f, 20);
        Box(drumObj, 1, 1, 1);
        Add<Rigidbody>(drumObj).useGravity = false;
        drumObj.GetComponent<Rigidbody>().isKinematic = true;
        var drum = Add<OilDrum>(drumObj);
        drum.drumStrength = 100;
        drum.fireParticles = Add<oilDrumBlast>("drumfire", drumObj).gameObject;
        var soldiers = new GameObject[5];
        var camp = Obj("camp", null, 0, 0.5f, 6);
        // Five soldiers stand at x 10 to 14 and each walks to the camp at speed 2. For soldier1
        // the distance is sqrt(10² + 17²) ≈ 19.7, which takes about 10 s.
        for (int i = 0; i < 5; i++)
        {
            soldiers[i] = Obj("soldier" + (i + 1), null, 10 + i, 0.5f, 23);
            Box(soldiers[i], 1, 2, 1);
            Add<Animation>(soldiers[i]);
            Add<DamageManager>(soldiers[i]).hp = 50;
            Walker(soldiers[i], 2, camp);
        }
        // The drum keeps the five soldiers as Enemy1 to Enemy5.
        drum.Enemy1 = soldiers[0]; drum.Enemy2 = soldiers[1]; drum.Enemy3 = soldiers[2]; drum.Enemy4 = soldiers[3]; drum.Enemy5 = soldiers[4];

        var truckObj = Obj("truck", null, -15, 1, 15);
        Box(truckObj, 2, 2, 4);
        var truck = Add<TruckHealth>(truckObj);
        truck.truckHealth = 100;
        truck.fireParticles = Obj("truckfire", truckObj);
        // The truck drives from (-15,1,15) to road1, 30 units in 15 s at speed 2, and then 30 more
        // units to road2. With 100 health it takes two 50-damage hits.
        Walker(truckObj, 2, Obj("road1", null, -15, 1, -15), Obj("road2", null, 15, 1, -15));
        Add<carWheelRotate>("wheel1", truckObj);
        Add<carWheelRotate>("wheel2", truckObj);

        // Box returns the collider. Its transform places the missionfailed object at world
        // (0,0,-10) with a 2 by 2 by 2 box.
        Box(Add<MissionFailed>("missionfailed").gameObject, 2, 2, 2).transform.position = new Vector3(0, 0, -10);
        var spine = Obj("spine", null, 0, 0, -30);
        // The spine object gets the "spine" tag and a 1 by 1 by 1 collider.
        spine.tag = "spine";
        Box(spine, 1, 1, 1);

        var laser = Add<LaserBeam>("laser");
        laser.lineMaterial = new Material { name = "laserMaterial" };
        laser.endPoint = Obj("laserend", null, 566.3f, 249.2f, 50);
        var shake = Add<CameraShake>("shake");
        shake.shakeDuration = 1;
        var slide = Add<TextSlide>("credits");
        slide.textDescription = Add<Text>("creditstext", hud);
        slide.movementSpeed = 0.5f;
        Add<AnimatorSpeed>(Add<Animator>("bird").gameObject).speedValue = 0.5f;
        Add<testRay2d>("ray2d");
        var button = Add<BoxCollider2D>("button2d");
        button.transform.position = new Vector3(100, 100, 0);
        // The box is 50 by 50 and centred at (100,100), so it spans 75 to 125 on each axis.
        button.size = new Vector2(50, 50);
    }
}
