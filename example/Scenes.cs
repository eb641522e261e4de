// The scenes that the engine would load from scene files, built from the scripts' own names and fields,
// by build index: 0 main menu, 1 level selection, 2 shop (empty: its scripts are not part of the game's
// code), 7 gameplay. The art is blank placeholders: named textures and sprites.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while building is set, so Engine.Awake returns early during
/// it. Every script's Awake waits until the whole scene exists and its fields are wired, and then
/// Load wakes each root and its active children.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, MainMenuScene);
        Engine.Register(1, LevelSelectionScene);
        // Index 2 builds nothing, so loading it leaves only the root objects marked by
        // DontDestroyOnLoad.
        Engine.Register(2, () => { });
        Engine.Register(7, GameplayScene);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // The tag is set in the initializer, before the object is placed or switched off, so tag
        // checks and Camera.main see it from the start.
        GameObject o = new GameObject(name) { tag = tag };
        // A null parent makes a root object, which the next Engine.Load destroys with all its
        // children unless the root is kept.
        o.transform.parent = parent?.transform;
        // Every GameObject starts active, so only false changes anything here, and during a build
        // this call runs no Awake.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each component gets a new object of its own with that name; the returned component reaches
    /// that object through gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>A trigger object: a Collider and the script that reacts to it.</summary>
    static T Trigger<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject o = Make(name, parent);
        // The Collider goes on first because Engine.Touch hands this object's Collider to the
        // scripts of the other object in a contact. Those scripts include the CarCollider's side,
        // which LevelEnd and the other triggers receive.
        o.AddComponent<Collider>();
        return o.AddComponent<T>();
    }

    /// <summary>A tween placed in a scene is placed disabled.</summary>
    static T Tween<T>(GameObject o, Vector3 from, Vector3 to) where T : UITweener, new()
    {
        T tween = o.AddComponent<T>();
        tween.from = from;
        tween.to = to;
        tween.duration = 0.3f;
        // Disabled, the tween is neither started nor updated by Engine.Frame until PlayForward or
        // PlayReverse enables it. It then runs 0.3 s of unscaled time at 0.02 s a frame, which is
        // about 15 frames.
        tween.enabled = false;
        return tween;
    }

    /// <summary>
    /// Names count from 1: Art("Count", 3) gives Count 1, Count 2 and Count 3, and the default
    /// count gives five textures.
    /// </summary>
    static Texture[] Art(string name, int count = 5) =>
        Enumerable.Range(1, count).Select(i => new Texture { name = name + " " + i }).ToArray();

    static void MainMenuScene()
    {
        MainMenu menu = Add<MainMenu>("MainMenu");
        menu.Logo = Make("Logo", menu.gameObject);
        menu.PlayBtn = Make("PlayBtn", menu.gameObject);
        menu.RateBtn = Make("RateBtn", menu.gameObject);
        menu.MoreBtn = Make("MoreBtn", menu.gameObject);
        menu.soundBtn = Add<Image>("SoundBtn", menu.gameObject).gameObject;
        menu.On = new Sprite { name = "SoundOn" };
        menu.Off = new Sprite { name = "SoundOff" };
        menu.btnTap = Add<AudioSource>("BtnTap");
        // MenuMusic starts inactive, so the Awake of its SoundsOnAwake is held back until
        // something activates the object.
        menu.SoundObj = Make("MenuMusic", active: false);
        menu.SoundObj.AddComponent<AudioSource>();
        menu.SoundObj.AddComponent<SoundsOnAwake>();

        AudioSource bgSound = Add<AudioSource>("BGsound", Make("Music"));
        Object.DontDestroyOnLoad(bgSound.gameObject);

        GameObject car = Make("SplashCar");
        car.AddComponent<Collider>();
        car.AddComponent<coll>();
        SplashCarCol splash = car.AddComponent<SplashCarCol>();
        splash.Car = car;
        splash.MainMenu = menu.gameObject;
        splash.BGSound = bgSound;
        splash.blackImage = Add<Image>("BlackImage", active: false).gameObject;
        // ColliderTop and ColliderDown hold only a Collider. In a touch with the splash car, the
        // car's scripts get their Collider, and nothing is called on them.
        Add<Collider>("ColliderTop");
        Add<Collider>("ColliderDown");
        Add<RotorScript>("Rotor").axis = Axis.Y;
        // Component.tag writes through to the object, so Camera.main can find this Main Camera.
        Add<Camera>("Main Camera").tag = "MainCamera";
    }

    static void LevelSelectionScene()
    {
        LevelSelection selection = Add<LevelSelection>("LevelSelection");
        selection.levelselectLogo = Add<RawImage>("LevelSelectLogo").gameObject;
        GameObject background = Make("Background");
        selection.BG1 = Add<RawImage>("BG1", background).gameObject;
        selection.BG2 = Add<RawImage>("BG2", background).gameObject;
        selection.BGS = Art("Background");

        // Scene tiles: a lock, then a marker for each cleared level; one tween to the centre, one out of view.
        selection.Levels = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject tile = Add<Image>("Scene" + (i + 1)).gameObject;
            // Tiles sit at x = i * 200 - 400, which is -400, -200, 0, 200 and 400 for i from 0 to
            // 4.
            tile.transform.position = new Vector3(i * 200 - 400, 0, 0);
            // Both tweens are TweenPosition on one object. GetComponent<TweenPosition> returns the
            // first, the one to the centre, because components keep the order in which they were
            // added; the second drops the tile 1000 below its start.
            Tween<TweenPosition>(tile, tile.transform.position, new Vector3(0, 0, 0));
            Tween<TweenPosition>(tile, tile.transform.position, new Vector3(i * 200 - 400, -1000, 0));
            // Lock becomes child 0 of the tile, so Cleared j is child j for j from 1 to 5. The
            // markers start inactive.
            Make("Lock", tile);
            for (int j = 1; j <= 5; j++)
                Make("Cleared" + j, tile, false);
            selection.Levels[i] = tile;
        }

        selection.StuntLogo = Add<RawImage>("StuntLogo").gameObject;
        selection.StuntBG = Add<RawImage>("StuntBG").gameObject;
        selection.StuntBG.transform.position = new Vector3(-811, 4, 0);
        selection.StuntLevelImage = Add<RawImage>("StuntLevelImage", selection.StuntBG).gameObject;
        selection.StungBGTextures = Art("Stunt background");
        selection.TunnelLevelTextures = Art("Tunnel level");
        selection.LeapLevelTexture = Art("Leap level");
        selection.JumpLevelTextures = Art("Jump level");
        selection._360LeveTextures = Art("360 level");
        selection.TimeLevelTextures = Art("Time level");
        selection.StuntLockImage = Make("StuntLock", selection.StuntBG, false);
        selection.StuntBtnLeft = Make("StuntBtnLeft", selection.StuntBG, false);
        selection.StuntBtnRight = Make("StuntBtnRight", selection.StuntBG);
        Make("GoNextScene");
        // LoadingBG starts inactive, so LoadingTimer.iterator goes up when the panel is switched
        // on, not when the scene is built.
        selection.LoadingBG = Add<RawImage>("LoadingBG", active: false).gameObject;
        selection.LoadingBG.AddComponent<LoadingTimer>();
        selection.btnTap = Add<AudioSource>("BtnTap");
        Add<Camera>("Main Camera").tag = "MainCamera";
    }

    static void GameplayScene()
    {
        GameObject canvas = Make("Canvas");
        // LevelType is read from PlayerPrefs while the scene is built, so CurrentScene must be set
        // before the load. A value of 4 gives 1; any other value, or a missing key, gives 0.
        GameManager gm = Add<GameManager>("GameManager");
        // The time scene (4) is raced; the others are stunts.
        gm.LevelType = PlayerPrefs.GetInt("CurrentScene") == 4 ? 1 : 0;
        // GameplayUI starts inactive, so its Timer and AverageSpeed children are inactive in the
        // hierarchy too, and GameObject.Find cannot reach them until the panel is switched on.
        gm.InGameUI = Make("GameplayUI", canvas, false);
        gm.timer = Add<Text>("Timer", gm.InGameUI).gameObject;
        gm.averageSpeed = Add<Text>("AverageSpeed", gm.InGameUI).gameObject;
        gm.AVGBar = Make("AVGBar", gm.InGameUI, false);
        gm.NOSButton = Make("NOS", canvas);
        gm.LevelPassPanel = Make("LevelPassPanel", canvas, false);
        gm.LevelFailPanel = Make("LevelFailPanel", canvas, false);
        gm.Briefpanel = Make("BriefPanel", canvas);
        Add<Text>("BriefText", gm.Briefpanel);
        // There is one brief per level: index 0 to 4 goes with level 1 to level 5 as built below.
        gm.BriefText = new[] { "Drive through both tunnels", "Hold 60 km/h on average over the jump", "Loop both road rings", "Finish within 0:30", "Reach the finish without NOS" };
        gm.Three2OneText = Add<Text>("Three2One", canvas).gameObject;
        Tween<TweenScale>(gm.Three2OneText, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
        gm._321Images = Art("Count", 3);

        // Each level's goals are carried by its direct children's names.
        GameObject level = Make("level 1");
        // The two tunnels share one name, and the host reaches the second one as tunnel#2.
        Trigger<TunnelCollision>("tunnel", level);
        Trigger<TunnelCollision>("tunnel", level);
        Trigger<LevelEnd>("Finish", level);
        level = Make("level 2");
        Make("AVG:60", level);
        Trigger<JumpAvgEnd>("JumpEnd", level);
        Trigger<LevelEnd>("Finish", level);
        level = Make("level 3");
        for (int i = 0; i < 2; i++)
        {
            GameObject ring = Make("road ring", level);
            // The left side is evaluated first, so RingEnd is the ring's first child and RingTop
            // its second, and each RingEnd points at the RingTop of its own ring.
            Trigger<RingEnd>("RingEnd", ring).RingtopObject = Trigger<RingTop>("RingTop", ring).gameObject;
        }
        Trigger<LevelEnd>("Finish", level);
        level = Make("level 4");
        Make("Lap:0.30", level);
        Trigger<LevelEnd>("Finish", level);
        level = Make("level 5");
        Make("Boost", level);
        Trigger<LevelFailException>("FailZone", level);
        Trigger<LevelEnd>("Finish", level);

        GameObject start = Make("START");
        start.transform.position = new Vector3(10, 0, 0);
        // Rotated 90 degrees about y, START faces (1, 0, 0) by Transform.forward: sin 90 times cos
        // 0, -sin 0, and cos 90 times cos 0.
        start.transform.rotation = Quaternion.Euler(0, 90, 0);
        for (int i = 1; i <= 3; i++)
        {
            GameObject car = Make("Car" + i);
            car.AddComponent<VehicleControl>();
            // The engine sound plays on awake.
            car.AddComponent<AudioSource>().Play();
            // The child is tagged so that LevelEnd accepts it, because a Collider's tag reads its
            // object's tag. The host names the second car's child CarCollider#2.
            Make("CarCollider", car, tag: "CarCollider").AddComponent<Collider>();
        }
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        // VehicleCamera reads GameManager in its Start, which runs on the first frame after the
        // load, once every object of the scene is in place.
        camera.AddComponent<VehicleCamera>();
        Add<AutoCam>("RaceCamera");

        UIManager ui = Add<UIManager>("UIManager");
        ui.Loading = Add<RawImage>("Loading", canvas, false).gameObject;
        ui.Loading.AddComponent<LoadingTimer>();
        // GameObject.Find runs during the build and sees only active objects that already exist,
        // so this call must stay after the car loop.
        ui.carrr = GameObject.Find("Car1");
        // UIManager gets the same panel objects that GameManager holds, so a change made through
        // either one shows in both.
        ui.gameplayUIPanel = gm.InGameUI;
        ui.PauseUIPanel = Make("PausePanel", canvas, false);
        ui.LevelPassPanel = gm.LevelPassPanel;
        ui.LevelFailPanel = gm.LevelFailPanel;
        // A confirm panel rotates in; its go button slides in and fades up.
        GameObject[] panels = { ui.PauseUIPanel, ui.PauseUIPanel, ui.PauseUIPanel, gm.LevelPassPanel, gm.LevelPassPanel, gm.LevelFailPanel, gm.LevelFailPanel };
        string[] tags = { "volume", "homePause", "restartPause", "homePass", "NextPass", "homeFail", "restartFail" };
        string[] buttons = { "VolumeBtn", "HomeBtn", "RestartBtn", "HomePassBtn", "NextBtn", "HomeFailBtn", "RetryFailBtn" };
        GameObject[] confirms = new GameObject[7], goButtons = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // For i = 1 this makes HomeBtn, tagged homePause, in PausePanel, with SureHomeBtn
            // under it and GoHomeBtn under that.
            Make(buttons[i], panels[i], tag: tags[i]);
            confirms[i] = Make("Sure" + buttons[i], panels[i]);
            Tween<TweenRotation>(confirms[i], new Vector3(0, 0, 90), new Vector3(0, 0, 0));
            goButtons[i] = Make("Go" + buttons[i], confirms[i]);
            // The go button moves from y = -300 to 0 over 0.3 s. Alpha 0 keeps it invisible until
            // a CrossFadeAlpha raises it.
            Tween<TweenPosition>(goButtons[i], new Vector3(0, -300, 0), new Vector3(0, 0, 0));
            goButtons[i].AddComponent<Image>().alpha = 0;
        }
        // Indices follow the three arrays above: 0 is volume, 1 and 2 are pause, 3 and 4 are pass,
        // and 5 and 6 are fail.
        ui.Volrotatepanel = confirms[0];
        ui.SureHomeRotatePanel = confirms[1];
        ui.RestartRotatePanel = confirms[2];
        ui.SureHomeSuccessRotatePanel = confirms[3];
        ui.SureNextSuccessRotatePanel = confirms[4];
        ui.SureHomeFailRotatePanel = confirms[5];
        ui.SureRetryFailRotatePanel = confirms[6];
        ui.GoHomeBtn = goButtons[1];
        ui.GoRestartBtn = goButtons[2];
        ui.GoHomeSuccessBtn = goButtons[3];
        ui.GoNextLevelSuccessBtn = goButtons[4];
        ui.GoHomeFailBtn = goButtons[5];
        ui.GoRetryFailBtn = goButtons[6];
        Add<UnityAdsVideo>("UnityAds");
    }
}
