// The host's scenes: Unity's build list, each scene built in code with only what its scripts look
// up (objects found by name or tag, their components, the values Unity's inspector would give
// public fields, and uGUI buttons wired to the methods they name). There is no art: textures and
// clips are blank placeholders. GUITextures sit at a place (0..1 of the screen) with a pixel size.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the host's build list in code and registers what Resources.Load should
/// find. The level scenes read the earlierHud flag when they are built, so which HUD a level gets
/// depends on the scenes played before it.
/// </summary>
public static class Scenes
{
    /// <summary>The scene that stands for the earlier in-game HUD: its bus carries BusCollide.</summary>
    public const string OldHud = "oldhud_lvl";

    // Once the earlier HUD's scene is played, the level scenes it loads (its replay) have that HUD too,
    // as every level had in the earlier game.
    static bool earlierHud;

    /// <summary>
    /// Index 0, "menu", is the scene the host loads first. Seven menu scenes are followed by the
    /// sixty level scenes, from dub_lvl1 to lon_lvl20, and the OldHud scene is last: 68 entries in
    /// all.
    /// </summary>
    public static List<(string name, Action build)> List()
    {
        // Host.Run calls this on every run, so clearing the flag here makes each run start with
        // the newer HUD in every level.
        earlierHud = false;
        var list = new List<(string, Action)>
        {
            ("menu", Menu), ("bussel", Bussel), ("modesel", Modesel), ("levelsel", Levelsel),
            ("options", Options), ("help", Help), ("shop", Shop),
        };
        foreach (string mode in new[] { "dub", "chi", "lon" })
            for (int i = 1; i <= 20; i++) list.Add((mode + "_lvl" + i, () => Level(earlierHud)));
        // The assignment inside the argument sets the flag and then passes true, so this scene and
        // every level loaded after it build the earlier HUD.
        list.Add((OldHud, () => Level(earlierHud = true)));
        return list;
    }

    /// <summary>What Resources.Load finds: the buses (level scenes register their own kind again),
    /// the "innerbox" bar that flightsel copies and the art the scripts load by name.</summary>
    public static void Resources()
    {
        // Registers the buses with the newer HUD script. Level calls RegisterBuses again with its
        // own HUD kind.
        RegisterBuses(false);
        // Registers the GameObject of a 10x20-pixel GUITexture at (0, 0), not a texture, under
        // "innerbox".
        UnityEngine.Resources.Register("innerbox", Tex("innerbox", 0, 0, 10, 20).gameObject);
        foreach (string art in new[] { "steering", "Timer", "mover", "Up" }) UnityEngine.Resources.Register(art, Blank(art));
    }

    static void RegisterBuses(bool oldHud)
    {
        // Registers five buses, named BUS1_N to BUS5_N, and all of them are built the same way.
        for (int i = 1; i <= 5; i++) UnityEngine.Resources.Register("BUS" + i + "_N", Bus("BUS" + i + "_N", oldHud));
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent. The object
    /// is made active or inactive only after its tag is set.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        // uGUI elements get a RectTransform and no position, unlike Obj. Callers that need a place
        // set anchoredPosition or position afterwards.
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static Texture2D Blank(string name) => new Texture2D { name = name };

    /// <summary>
    /// x and y are the object's position as a fraction of the screen, and w and h are the pixel
    /// size from that point. For example, 1.5 puts the texture off screen to the right.
    /// </summary>
    static GUITexture Tex(string name, float x, float y, float w, float h, Transform parent = null, bool enabled = true)
    {
        var t = Obj(name, parent, x: x, y: y).AddComponent<GUITexture>();
        t.texture = Blank(name);
        t.pixelInset = new Rect(0, 0, w, h);
        t.enabled = enabled;
        return t;
    }

    /// <summary>
    /// Every button gets an Image. The host's press command treats a button whose Image is disabled
    /// as unhittable, and show reports it as disabled. The enabled argument is applied to the
    /// Button alone.
    /// </summary>
    static Button Btn(string name, Transform parent, Action click = null, bool active = true, bool enabled = true)
    {
        GameObject go = Ui(name, parent, active);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        b.enabled = enabled;
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    static Image Img(string name, Transform parent, bool enabled = true)
    {
        var i = Ui(name, parent).AddComponent<Image>();
        i.enabled = enabled;
        return i;
    }

    static Text Label(string name, Transform parent, string text = "", bool enabled = true)
    {
        var t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        t.enabled = enabled;
        return t;
    }

    /// <summary>
    /// Clips default to one second long. Only the bus clips use a different length.
    /// </summary>
    static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };

    /// <summary>
    /// Each sound is a separate object that scripts find by name. Its AudioSource clip has the same
    /// name, which the show command prints while the clip plays.
    /// </summary>
    static GameObject Sound(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<AudioSource>().clip = Clip(name);
        return go;
    }

    static void Sounds(params string[] names) { foreach (string n in names) Sound(n); }

    static RectTransform Target(string name, Transform parent, float x, float y)
    {
        // The cast holds because Ui always gives the object a RectTransform.
        var r = (RectTransform)Ui(name, parent).transform;
        r.anchoredPosition = new Vector2(x, y);
        return r;
    }

    // ---- menu (scene 0): menu, FlightSelection, LevelSelection_UI, ModelSelection, rotateaeroplane

    static void Menu()
    {
        // The sounds are made first, so the GameObject.Find calls for the menu sounds later in
        // this method can find them.
        Sounds("BGMusic_Menu", "ButtonSound", "BackButtonSound", "TapSound", "UnlockedSound");
        Transform canvas = Ui("Canvas", null).transform;
        var m = Obj("Menu").AddComponent<menu>();
        // Each button's click is wired straight to the menu method that shares its name.
        m.playBtn_ui = (RectTransform)Btn("Play", canvas, m.Play).transform;
        m.optionsBtn_ui = (RectTransform)Btn("Option", canvas, m.Option).transform;
        m.helpBtn_ui = (RectTransform)Btn("Help", canvas, m.Help).transform;
        // The three main buttons share x = 900 as their exit point and keep their own heights of
        // 200, 0 and -200.
        m.playbut_exit = new Vector2(900, 200);
        m.optionbut_Exit = new Vector2(900, 0);
        m.helpbut_Exit = new Vector2(900, -200);
        Btn("Settings", canvas, m.Settings);
        Btn("MoreGames", canvas, m.MoreGames);

        // The panel starts inactive, and its buttons are built under it so they show only when the
        // panel is activated.
        Transform settings = Ui("SettingPanel", canvas, false).transform;
        m._settingPanel = settings.gameObject;
        Btn("CloseButton", settings, m.CloseButton);
        m.musicOn = Btn("MusicOn", settings, m.MusicOn);
        // Each Off button of a pair starts inactive while its On button is active.
        m.musicOff = Btn("MusicOff", settings, m.MusicOff, false);
        m.soundOn = Btn("SoundOn", settings, m.SoundOn);
        m.soundOff = Btn("SoundOff", settings, m.SoundOff, false);
        m.steerOn = Btn("SteerOn", settings, m.SteerOn);
        m.steerOff = Btn("SteerOff", settings, m.SteerOff, false);
        m.tiltOn = Btn("TiltOn", settings, m.TiltOn);
        m.tiltOff = Btn("TiltOff", settings, m.TiltOff);

        Transform exit = Ui("ExitPanel", canvas, false).transform;
        m.exitBtn_ui = exit.gameObject;
        Btn("Yes", exit, m.Yes);
        Btn("NO", exit, m.NO);

        Transform hud = Ui("HudBar", canvas, false).transform;
        m._hudbarObj = hud.gameObject;
        Text coins = Label("CoinsCount", hud);

        // the five bus models, turning slowly, and the bus selection panel
        Transform models = Obj("BusSelection", null, false).transform;
        m._busSelection = models.gameObject;
        var buses = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Bus1 sits at x = 2, in view. Buses 2 to 5 wait at x = 30, the same place as
            // TargetRight.
            buses[i] = Obj("Bus" + (i + 1), models, x: i == 0 ? 2 : 30, y: -0.5f, z: 10);
            buses[i].AddComponent<rotateaeroplane>();
        }

        Transform panel = Ui("BusSelectionPanel", canvas, false).transform;
        m._busSelectionPanel = panel.gameObject;
        var fs = panel.gameObject.AddComponent<FlightSelection>();
        fs._buses = buses;
        fs._coinsCount = coins;
        fs._rightArrow = Btn("RightArrow", panel, fs.RightArrow);
        fs._leftArrow = Btn("LeftArrow", panel, fs.LeftArrow);
        // The buttons Buy2 to Buy5 call BuyBus with 0 to 3. For example, Buy3 calls BuyBus(1).
        fs._Buy = Enumerable.Range(0, 4).Select(i => { int n = i; return Btn("Buy" + (i + 2), panel, () => fs.BuyBus(n)).gameObject; }).ToArray();
        fs._selectionBut = Btn("Select", panel, fs.BusSelected).gameObject;
        Img("Lock", panel, false);
        fs._busDescrp = Label("BusDescrp", panel);
        fs._coinsImage = Img("CoinImage", panel, false);
        fs._acceler = Img("AccelBar", panel);
        fs._steering = Img("SteerBar", panel);
        fs._healthbar = Img("HealthBar", panel);
        fs._accel = new[] { Img("AccelMark", panel).gameObject };
        fs._steer = new[] { Img("SteerMark", panel).gameObject };
        fs._health = new[] { Img("HealthMark", panel).gameObject };
        fs._targetPos_Left = Obj("TargetLeft", null, x: -30, y: -0.5f, z: 10);
        fs._targetPos_Right = Obj("TargetRight", null, x: 30, y: -0.5f, z: 10);
        Btn("BusSelectionPanel_Close", panel, m.BusSelectionPanel_Close);

        // the level selection panel: two boards of ten levels, with the mode selection on it
        Transform levels = Ui("LevelSelectionPanel", canvas, false).transform;
        m._levelSelection = levels.gameObject;
        var ls = levels.gameObject.AddComponent<LevelSelection_UI>();
        var ms = levels.gameObject.AddComponent<ModelSelection>();
        ls._loading = Img("Loading", levels);
        ls._ArrowLeft = Btn("BoardLeft", levels, ls.LeftArrow).GetComponent<Image>();
        ls._ArrowRight = Btn("BoardRight", levels, ls.RightArrow).GetComponent<Image>();
        ls.board1_Target = Target("Board1Target", levels, 0, 0);
        // The three board positions are 1280 apart, one screen width, with the centre at 0.
        ls.board2_Target = Target("Board2Target", levels, -1280, 0);
        ls.board3_Target = Target("Board3Target", levels, 1280, 0);
        ls._board1 = (RectTransform)Ui("Board1", levels).transform;
        ls._board2 = (RectTransform)Ui("Board2", levels).transform;
        // Board 2 starts one screen width to the right, where its off-screen target lies.
        ls._board2.position = new Vector3(1280, 0, 0);
        for (int i = 0; i < 20; i++)
        {
            // The copy is needed because the lambda would otherwise capture the single loop
            // variable i, and every button would then call levelSelect(20).
            int n = i;
            // Levels 1 to 10 go on board 1 and levels 11 to 20 on board 2. Each starts disabled
            // and has three hidden stars and a number label.
            Button level = Btn("Level" + (i + 1), i < 10 ? ls._board1 : ls._board2, () => ls.levelSelect(n), enabled: false);
            for (int s = 1; s <= 3; s++) Img("Star" + s, level.transform, false);
            Label("Number", level.transform, (i + 1).ToString());
        }
        // Lock1 to Lock10 and Lock11 to Lock20 are children of the panel itself, not of the
        // boards.
        ls.lockgrp1 = Enumerable.Range(1, 10).Select(i => Img("Lock" + i, levels)).ToArray();
        ls.lockgrp2 = Enumerable.Range(11, 10).Select(i => Img("Lock" + i, levels)).ToArray();
        ms.bgmusic = GameObject.Find("BGMusic_Menu");
        ms.btnsound = GameObject.Find("ButtonSound");
        ms.tapbtnsound = GameObject.Find("TapSound");
        ms._arrowLeft = Btn("ModeLeft", levels, ms.LeftArrow).gameObject;
        ms._arrowRight = Btn("ModeRight", levels, ms.RightArrow).gameObject;
        ms._easyMode = Btn("Easymode", levels, ms.Easymode).GetComponent<Image>();
        ms._mediumMode = Btn("Mediummode", levels, ms.Mediummode).GetComponent<Image>();
        ms._hardMode = Btn("Hardmode", levels, ms.Hardmode).GetComponent<Image>();
        Btn("LevelSelection_Close", levels, m.LevelSelection_Close);
    }

    // ---- the older GUITexture screens

    static void Bussel()
    {
        Sounds("BGMusic_flightsel", "ButtonSound", "BackButtonSound", "TapSound", "UnlockedSound");
        for (int i = 1; i <= 5; i++)
        {
            Obj(i.ToString(), x: i == 1 ? 120 : -80, y: 2);
            Tex(i + "lock", 1.5f, 0.4f, 100, 100);
            Tex(i + "Buy", 1.5f, 0.65f, 150, 60);
        }
        Tex("back_bussel", 0.02f, 0.88f, 100, 60);
        Tex("arrowleft", 0.05f, 0.45f, 80, 80);
        Tex("arrowright", 0.88f, 0.45f, 80, 80);
        Tex("accelbox", 0.6f, 0.55f, 200, 20);
        Tex("steerbox", 0.6f, 0.45f, 200, 20);
        Tex("healthbox", 0.6f, 0.35f, 200, 20);
        Tex("alpha", 0.2f, 0.15f, 500, 200);
        // At x = -1 the panel starts one screen to the left.
        Tex("panel", -1, 0, 1000, 600);
        Obj("panelgrp", x: -1, z: 3);
        Obj("Flightsel").AddComponent<flightsel>();
    }

    static void Modesel()
    {
        Sounds("BGMusic", "ButtonSound", "TapSound");
        Tex("bg", 0, 0, 1280, 720);
        // All three mode textures share one place, so the screen shows them one at a time.
        foreach (string mode in new[] { "easymode", "mediummode", "hardmode" }) Tex(mode, 0.35f, 0.3f, 300, 200);
        Tex("back", 0.02f, 0.88f, 100, 60);
        Tex("lock", 0.45f, 0.4f, 80, 80);
        Tex("arrowleft", 0.05f, 0.45f, 80, 80);
        Tex("arrowright", 0.88f, 0.45f, 80, 80);
        Obj("Modesel").AddComponent<modesel>();
    }

    static void Levelsel()
    {
        Sounds("BGMusic_lvlSel", "ButtonSound", "BackButtonSound");
        Tex("dot1", 0.46f, 0.095f, 20, 20);
        Tex("dot2", 0.51f, 0.095f, 20, 20);
        Tex("highlight", 0.46f, 0.095f, 20, 20);
        Tex("back", 0.02f, 0.88f, 100, 60);
        Tex("panel", 0.1f, 0.1f, 1000, 560);
        Tex("arrowleft", 0.03f, 0.4f, 80, 80);
        Tex("arrowright", 0.9f, 0.4f, 80, 80);
        // page one starts on screen, page two one screen to the right
        Transform[] board = { Obj("board1", y: 1, z: 2).transform, Obj("board2", x: 1, y: 1, z: 2).transform };
        Transform[] locks = { Obj("locks1", y: 1, z: 2).transform, Obj("locks2", x: 1, y: 1, z: 2).transform };
        Transform[] full = { Obj("starsfullboard1", z: 5).transform, Obj("starsfullboard2", x: 1, z: 5).transform };
        Transform[] half = { Obj("starshalfboard1", z: 5).transform, Obj("starshalfboard2", x: 1, z: 5).transform };
        for (int i = 0; i < 20; i++)
        {
            // The ten levels of a page form two rows of five. For i = 13: page 1, x = 0.12 + 0.16
            // * 3 = 0.60, and 3 < 5 gives the top row y = 0.55. For i = 17: x = 0.44, y = 0.3.
            int page = i / 10;
            float x = 0.12f + 0.16f * (i % 5), y = i % 10 < 5 ? 0.55f : 0.3f;
            // The local y is y - 1 because the parent sits at y = 1, so the texture lands at
            // screen y. Level 11 lands at x = 1.12, off screen until the page moves.
            Tex("level" + (i + 1), x, y - 1, 120, 100, board[page]);
            Tex("lock" + (i + 1), x, y - 1, 120, 100, locks[page]);
            Transform f = Obj("starsfull" + (i + 1), full[page]).transform, h = Obj("starshalf" + (i + 1), half[page]).transform;
            for (int s = 0; s < 3; s++)
            {
                // The stars step 0.03 to the right each and sit 0.03 below the level box, in a
                // full set and a half set.
                Tex("full" + s, x + 0.03f * s, y - 0.03f, 30, 30, f);
                Tex("half" + s, x + 0.03f * s, y - 0.03f, 30, 30, h);
            }
        }
        Obj("panelgrp", x: -1, z: 3);
        var l = Obj("Levelsel").AddComponent<levelsel>();
        // The loading image is put on a Canvas of its own and starts hidden.
        l._loading = Img("Loading", Ui("Canvas", null).transform, false);
    }

    static void Options()
    {
        Sounds("BGMusic", "ButtonSound", "BackButtonSound");
        // the two boxes of a pair sit side by side, so one tap never lands on both
        string[] rows = { "music", "sound", "steer", "tilt" };
        for (int r = 0; r < 4; r++)
        {
            // The rows sit at y = 0.6, 0.45, 0.3 and 0.15.
            float y = 0.6f - 0.15f * r;
            Tex(rows[r], 0.3f, y, 150, 60);
            // The names are musicboxon, soundboxon, steeron and tilton, with the matching off
            // names. The boxes start at x = 0.55 and 0.7.
            Tex(rows[r] + (r < 2 ? "boxon" : "on"), 0.55f, y, 100, 60);
            Tex(rows[r] + (r < 2 ? "boxoff" : "off"), 0.7f, y, 100, 60);
        }
        Tex("strip", 0.25f, 0.05f, 700, 20);
        Tex("textcontrol", 0.3f, 0.75f, 200, 40);
        Tex("back", 0.02f, 0.88f, 100, 60);
        Obj("Options").AddComponent<options>();
    }

    static void Help()
    {
        Sounds("BGMusic_Menu", "BackButtonSound");
        Tex("back", 0.02f, 0.88f, 100, 60);
        Tex("help", 0.2f, 0.15f, 800, 500);
        Obj("Help").AddComponent<help>();
    }

    static void Shop()
    {
        Sounds("BGMusic", "ButtonSound", "BackButtonSound");
        Tex("back", 0.02f, 0.88f, 100, 60);
        Obj("Shop").AddComponent<shop>();
    }

    // ---- the level scenes (one layout) and the buses they load from Resources

    // The bus's pivot is at its front, by the driver: flightcamera circles the pivot while it aims at
    // Driverposition, so the two sit together.
    static GameObject Bus(string name, bool oldHud)
    {
        // The "Player" tag is how the host's collide and trigger commands find the bus.
        GameObject bus = Obj(name, tag: "Player");
        bus.AddComponent<Collider>();
        bus.AddComponent<Rigidbody>();
        var bm = bus.AddComponent<BusMovement>();
        // The centre of mass at z = -4.5 is halfway between the front axle at -1 and the rear axle
        // at -8.
        bm.centerOfMass = new Vector3(0, -0.5f, -4.5f);
        var wheels = new List<WheelCollider>();
        var meshes = new List<Transform>();
        // The wheel colliders and their mesh transforms are built in the order FL, FR, RL, RR,
        // which the tuple assignments below rely on.
        foreach (var (w, x, z) in new[] { ("FL", -1.2f, -1), ("FR", 1.2f, -1), ("RL", -1.2f, -8), ("RR", 1.2f, -8) })
        {
            wheels.Add(Obj("Wheel" + w, bus.transform, x: x, y: 0.5f, z: z).AddComponent<WheelCollider>());
            meshes.Add(Obj("Wheel" + w + "Mesh", bus.transform, x: x, y: 0.5f, z: z).transform);
        }
        (bm.wheelFL, bm.wheelFR, bm.wheelRL, bm.wheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        (bm.wheelFLTrans, bm.wheelFRTrans, bm.wheelRLTrans, bm.wheelRRTrans) = (meshes[0], meshes[1], meshes[2], meshes[3]);
        bm.backLightObjectLeft = Obj("BackLightLeft", bus.transform, false, x: -1, y: 1, z: -9.5f);
        bm.backLightObjectRight = Obj("BackLightRight", bus.transform, false, x: 1, y: 1, z: -9.5f);
        bm.backLightObjectLeft.AddComponent<Light>();
        bm.backLightObjectRight.AddComponent<Light>();
        bm.busEngineSound = Clip("busEngine", 2);
        bm.busrevEngineSound = Clip("busReverseEngine", 2);
        bm.busbrakeSound = Clip("busBrake", 1);
        // The earlier HUD's bus carries BusCollide and the newer one BusCollideSlider, never both.
        if (oldHud) bus.AddComponent<BusCollide>();
        else bus.AddComponent<BusCollideSlider>();
        // These are the parts the trigger command looks up by name: a bumper at the pivot and one
        // at z = -9.
        foreach (var (part, z) in new[] { ("FrontCollider", 0f), ("BackCollider", -9f) })
        {
            GameObject p = Obj(part, bus.transform, y: 0.5f, z: z);
            p.transform.localScale = new Vector3(2, 1, 1);
            p.AddComponent<Collider>();
        }
        // With a length of 10 centred at -4.5, the body box spans from z = -9.5 to 0.5.
        GameObject body = Obj("bus_boby", bus.transform, y: 1.5f, z: -4.5f);
        body.transform.localScale = new Vector3(3, 3, 10);
        body.AddComponent<Collider>();
        Obj("man", bus.transform, y: 1.5f, z: -1);
        Obj("chair", bus.transform, tag: "chair", y: 1, z: -1);
        Obj("steer", bus.transform, tag: "steer", y: 2, z: -0.5f);
        // the dashboard camera's points: the driver's eye and, ahead of it, where the driver looks
        Obj("CamPos", bus.transform, y: 2.5f, z: -1);
        Obj("Driverposition", bus.transform, y: 2.2f);
        return bus;
    }

    static GameObject Trigger(string name, float z)
    {
        GameObject go = Obj(name, z: z);
        go.transform.localScale = new Vector3(10, 4, 12);
        go.AddComponent<Collider>();
        return go;
    }

    static void Level(bool oldHud)
    {
        // Re-registers the buses so that a bus loaded from Resources in this scene carries the
        // collide script of this HUD.
        RegisterBuses(oldHud);
        Sounds("BGMusic", "lvlfailsound", "lvlCmpMusic", "ButtonSound", "lvlmusic", "Brakes");

        // The start position matches the flightcamera values set below: height 16, 22 behind.
        GameObject cam = Obj("Main Camera", tag: "MainCamera", y: 16, z: -22);
        cam.AddComponent<Camera>();
        var fc = cam.AddComponent<flightcamera>();
        (fc.distance, fc.height, fc.rotationDamping, fc.heightDamping) = (22, 16, 3, 2);
        cam.AddComponent<steerworking>().wheelTexture = Blank("steering");
        cam.AddComponent<resize>();
        // The 180-degree turn makes the spawn face toward -z, where the cube at z = 45 sits.
        Obj("SpawnPoint", x: 30, z: 60).transform.rotation = Quaternion.Euler(0, 180, 0);
        GameObject cube = Obj("Cube", tag: "cube", x: 30, y: 2, z: 45);
        cube.transform.localScale = new Vector3(4, 4, 4);
        cube.AddComponent<Collider>();
        GameObject cubeCam = Obj("CubeCamera", y: 5, z: -10);
        cubeCam.AddComponent<Camera>();
        cubeCam.AddComponent<CameraFollow>();

        // the driving controls: two pedals and the gear slot
        GameObject controls = Obj("controls");
        var mt = controls.AddComponent<multitouch>();
        mt.GDrivee = Tex("GDrivee", 0.88f, 0.1f, 120, 150, controls.transform);
        mt.Gbrake = Tex("Gbrake", 0.76f, 0.1f, 120, 150, controls.transform);
        // changetexture drives the GUITexture on its own object, and the knob is a plain object at
        // the slot's place.
        var gear = Tex("GearSlot", 0.62f, 0.1f, 70, 210, controls.transform).gameObject.AddComponent<changetexture>();
        gear.gearset = gear.GetComponent<GUITexture>();
        gear.gear = Obj("GearKnob", controls.transform, x: 0.62f, y: 0.1f);

        Transform canvas = Ui("Canvas", null).transform;
        Label("TimerText", canvas);
        Transform intro = Ui("intro", canvas).transform;
        intro.gameObject.AddComponent<loading>();
        Label("LvlNo", intro);
        Btn("LvlStart", intro);
        Label("LvlCmptdTime", intro);
        Label("LvlDescription", intro);
        // The slider runs from 0 to 100 and starts full.
        var slider = Ui("Slider", canvas).AddComponent<Slider>();
        (slider.minValue, slider.maxValue, slider.value) = (0, 100, 100);

        Transform hud = Ui("GameBtns", canvas).transform;
        hud.gameObject.AddComponent<PauseScreen_UI>();
        // InGameBtns is looked up at click time, not when the scene is built.
        Btn("PauseBtn", hud, () => GameObject.Find("InGameBtns").SendMessage("showPauseScreen"));

        GameObject pause = Obj("InGameBtns");
        pause.AddComponent<PauseScreen>();
        pause.AddComponent<exitcon>();
        Tex("panel_exit", 0.25f, 0.3f, 600, 300, pause.transform);
        Tex("yes", 0.35f, 0.4f, 100, 80, pause.transform);
        Tex("no", 0.55f, 0.4f, 100, 80, pause.transform);
        Tex("home_exit", 0.3f, 0.55f, 100, 80, pause.transform);
        Tex("resume_exit", 0.45f, 0.55f, 100, 80, pause.transform);
        Tex("restart_exit", 0.6f, 0.55f, 100, 80, pause.transform);

        Transform fail = Ui("LvlFail", canvas).transform;
        fail.gameObject.AddComponent<Animator>();
        var lf = fail.gameObject.AddComponent<LevelFailBus>();
        // Only the newer HUD gets uGUI "BusCrashed" and "TimeUp" labels. The earlier HUD builds
        // GUITextures with the same names, so each scene has just one object of each name.
        if (!oldHud)
        {
            Label("BusCrashed", fail, "Bus Crashed", false);
            Label("TimeUp", fail, "Time Up", false);
        }
        lf._Home = Btn("Home", fail);
        lf._Replay = Btn("Replay", fail);

        Transform done = Ui("LvlComplete", canvas).transform;
        done.gameObject.AddComponent<Animator>();
        // LevelCmptd starts disabled.
        done.gameObject.AddComponent<LevelCmptd>().enabled = false;
        foreach (string b in new[] { "BtnHome", "BtnNext", "BtnReplay" }) Btn(b, done);
        foreach (string t in new[] { "CmpTime", "CoinsEarned", "TotalCoins" }) Label(t, done);
        for (int s = 1; s <= 3; s++) Img("fullStar" + s + "_Bg", done);
        for (int s = 1; s <= 3; s++) Img("Star" + s, done, false);

        var dl = Ui("DisplayLevelNo", canvas).AddComponent<DisplayLevelNo>();
        dl.Lvlno = Label("Lvlno", dl.transform);
        dl.displayText = Label("DisplayText", dl.transform, "Park the bus").gameObject;

        // The level's end box sits 100 ahead of the origin along z.
        GameObject end = Trigger("levelend", 100);
        end.AddComponent<levelend>();
        end.AddComponent<recheck>();
        Trigger("bridgetrigger", 40).AddComponent<BridgeCam>();
        Trigger("lonbridgetrigger", 60).AddComponent<BridgeCam>();
        GameObject ai = Obj("AICar", tag: "AI", x: 8, z: 30);
        ai.AddComponent<Collider>();
        ai.AddComponent<aimovement>();
        // The aitrigger's moveai gets the AI car built just above.
        Trigger("aitrigger", 20).AddComponent<moveai>().ai1 = ai;
        Obj("Obstacle", tag: "Obstacle", x: 20, z: 50).AddComponent<Collider>();
        Obj("Terrain", tag: "terraincol", x: -20, z: 50).AddComponent<Collider>();

        GameObject map = Obj("MapCamera", y: 100);
        map.AddComponent<Camera>();
        map.AddComponent<TouchCamera>();
        var vd = Obj("ViewDrag", x: 5, y: 5, z: 5).AddComponent<viewDrag>();
        (vd.target, vd.speed) = (GameObject.Find("SpawnPoint").transform, 1);
        Obj("MousePos").AddComponent<mousePOs>();

        if (oldHud)
        {
            // PauseScreen looks up "healthbar" by name, so only earlier-HUD levels have a bar.
            Tex("healthbar", 0.02f, 0.8f, 210, 20, pause.transform);
            GameObject lvlfail = Obj("levelfail", y: -1, z: 5);
            // The levelfail script starts disabled, and its panel textures are children of its
            // object.
            lvlfail.AddComponent<levelfail>().enabled = false;
            Tex("panel_lvlf", 0.25f, 0.05f, 640, 400, lvlfail.transform);
            Tex("title_lvlf", 0.35f, 0.45f, 300, 60, lvlfail.transform);
            Tex("BusCrashed", 0.35f, 0.35f, 300, 60, lvlfail.transform);
            Tex("TimeUp", 0.35f, 0.35f, 300, 60, lvlfail.transform);
            Tex("home_lvlf", 0.35f, 0.15f, 100, 80, lvlfail.transform);
            Tex("replay_lvlf", 0.55f, 0.15f, 100, 80, lvlfail.transform);
        }
    }
}
