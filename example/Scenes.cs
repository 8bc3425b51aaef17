// The scenes the game opens, built in code: each builder creates the objects and sets the script
// fields that a scene file would. Objects are named after the field that holds them, or after
// their script's class; README.md lists the others.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder runs inside Engine.Open, after the previous scene's objects are cleared and while
/// Engine.building is set. Objects join GameObject.all in creation order, which is the order
/// Engine.Find and Camera.main search.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Coordinates are local: relative to the parent's transform when a parent is given, and world
    /// coordinates otherwise.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Returns the added component, not the object; callers reach the object through its
    /// gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Make(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>
    /// Hiding during a build sends no messages, and Engine.Open wakes only scripts that are live
    /// when the build ends. Scripts on or under a hidden object therefore get no Awake until it is
    /// shown.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// The Collider makes the object a target for Physics.Raycast and gives Engine.Touch a collider
    /// to pass in OnTrigger messages.
    /// </summary>
    static GameObject Solid(GameObject o, string tag = "Untagged")
    {
        o.tag = tag;
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>A GUI texture at viewport (x, y), its blank texture centred there.</summary>
    static GUITexture Gui(string name, GameObject parent, float x, float y, int size)
    {
        GUITexture gui = Make<GUITexture>(name, parent, x, y);
        gui.texture = new Texture(name, size, size);
        // The inset centres the square on the object's point, using integer division: size 100
        // gives Rect(-50, -50, 100, 100), and an odd 25 gives -12.
        gui.pixelInset = new Rect(-size / 2, -size / 2, size, size);
        return gui;
    }

    static Texture[] Blanks(string name, int count)
    {
        Texture[] textures = new Texture[count];
        for (int i = 0; i < count; i++)
        {
            // Numbered from 1: Blanks("Loading", 3) names Loading1, Loading2 and Loading3, each
            // 100 by 100.
            textures[i] = new Texture(name + (i + 1), 100, 100);
        }
        return textures;
    }

    static GameObject MainCamera(GameObject o)
    {
        // The tag plus a Camera is what Camera.main looks for: the first active object tagged
        // MainCamera.
        o.tag = "MainCamera";
        o.AddComponent<Camera>();
        return o;
    }

    public static void Menu()
    {
        CameraEffect effect = Make<CameraEffect>("CameraEffect");
        // The three markers sit at the origin and 20 units to either side on x.
        effect._initialPosi = Make("_initialPosi").transform;
        effect._storePosi = Make("_storePosi", null, 20, 0, 0).transform;
        effect._themePosi = Make("_themePosi", null, -20, 0, 0).transform;
        // The flight moves the camera inside the rig that CameraEffect moves.
        CameraMenu flight = MainCamera(Make("CameraMenu", effect.gameObject, 0, 10, -40)).AddComponent<CameraMenu>();
        // A loose transform, not parented to the rig, that only carries the end angles (10, 20,
        // 0).
        flight._endCameraRotation = Make("_endCameraRotation").transform;
        flight._endCameraRotation.localEulerAngles = new Vector3(10, 20, 0);
        iTweenPath path = flight.gameObject.AddComponent<iTweenPath>();
        path.pathName = "MenuCamIn";
        // The first node matches the camera's starting local position, (0, 10, -40).
        path.nodes.AddRange(new[] { new Vector3(0, 10, -40), new Vector3(10, 6, -25), new Vector3(0, 3, -10) });

        MenuManager manager = Make<MenuManager>("MenuManager");
        manager.MenuButtons = Make("MenuButtons");
        ThemeSelect theme = Make<ThemeSelect>("ThemeSelectionObj");
        manager.ThemeSelectionObj = theme.gameObject;
        theme.TotalCash = Make<Text>("TotalCash", theme.gameObject);
        theme.LevelSelectionObj = Hidden(Make("LevelSelectionObj"));
        manager.sharkselectionScript = Hidden(Make("sharkselectionScript"));
        manager.SharksUi = Hidden(Make("SharksUi"));
        manager.SharksParent = Hidden(Make("SharksParent"));
        // Five models, Shark1 to Shark5 in order, under SharksParent. This matches
        // MenuManager.SharkCheck, which turns on only the child whose position equals
        // StaticVariables._sharkSelected.
        for (int i = 1; i <= 5; i++)
        {
            Make("Shark" + i, manager.SharksParent);
        }
        // Hidden last, after its children exist, so ThemeSelect gets no Awake until the object is
        // shown.
        Hidden(theme.gameObject);

        StoreHandler store = Make<StoreHandler>("StoreHandler");
        // The store shares the manager's MenuButtons object rather than having its own.
        store.MenuButtons = manager.MenuButtons;
        store.NoAds = Make<Text>("NoAds", store.gameObject);
        store.AllSharks = Make<Text>("AllSharks", store.gameObject);
        store.UnlockAll = Make<Text>("UnlockAll", store.gameObject);
        // StoreHandler also starts hidden and wakes only when shown.
        Hidden(store.gameObject);
    }

    public static void LevelSelection()
    {
        CamLevelSelection map = MainCamera(Make("CamLevelSelection")).AddComponent<CamLevelSelection>();
        // Island bearings in degrees around the origin. With a radius of 50, island 1 sits at (0,
        // 0, 50), and island 2, at 73 degrees, near (47.8, 0, 14.6).
        float[] angles = { 0, 73, 145, 217.5f, 289.5f };
        for (int i = 0; i < 5; i++)
        {
            double a = angles[i] * Math.PI / 180;
            // Scale 10 makes each island a 10-unit box for Physics.Raycast, which sizes colliders
            // by scale.
            Solid(Make("Level_" + (i + 1), null, 50 * (float)Math.Sin(a), 0, 50 * (float)Math.Cos(a))).transform.localScale = new Vector3(10, 10, 10);
        }
        // The UI starts below the screen and slides up into view.
        map._levelSelectUI = Make<UIparent>("_levelSelectUI", null, 0, -1);
        GameObject ui = map._levelSelectUI.gameObject;
        // The lock sits in the centre and the next and previous buttons at the right and left
        // edges; the previous button starts disabled.
        map._lock = Gui("_lock", ui, 0.5f, 0.5f, 100);
        map.btn_nextLvl = Gui("btn_nextLvl", ui, 0.9f, 0.5f, 100);
        map.btn_prevLvl = Gui("btn_prevLvl", ui, 0.1f, 0.5f, 100);
        map.btn_prevLvl.enabled = false;
        map._cashText = Make<Text>("_cashText", ui);
        map.mg_levelPop = Make("mg_levelPop");
        map.mscript_Levels = Make<HideWhenUnlocked>("mscript_Levels");
        // Four marks, Lock2 to Lock5, for islands 2 to 5, in the order HideWhenUnlocked expects.
        map.mscript_Levels._lockMarks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            map.mscript_Levels._lockMarks[i] = Make("Lock" + (i + 2), map.mscript_Levels.gameObject);
        }

        // The sailing boat is a child of its float and points back to it through _boatFloat. Its
        // route markers all lie on x = -10: A at z 60, B at z 74, and the look-at point at z 80.
        GameObject boatFloat = Make("_boatFloat", null, -30, 0, 60);
        BoatMove sailing = Make<BoatMove>("SailingBoat", boatFloat);
        sailing._boatFloat = boatFloat;
        sailing._speed = 10;
        sailing._goToPntB = true;
        sailing._pointA = Make("_pointA", null, -10, 0, 60).transform;
        sailing._lookAt = Make("_lookAt", null, -10, 0, 80).transform;
        sailing._pointB = Make("_pointB", null, -10, 0, 74).transform;
        BoatMove waves = Make<BoatMove>("WaveBoat", null, 30, 0, 60);
        // This boat gets no route; it only makes the water effect with side waves.
        waves._waterEffectOnly = true;
        waves._sideWave = true;
        Make<BlockadeScript>("BlockadeScript", null, 0, 0, 70);
    }

    public static void LoadingScene()
    {
        Make<GUITexture>("FullScreenGui").gameObject.AddComponent<FullScreenGui>();
        GUITexture frames = Make<GUITexture>("GuiTextureAnimation", null, 0.5f, 0.5f);
        GuiTextureAnimation loading = frames.gameObject.AddComponent<GuiTextureAnimation>();
        // The animation targets its own object and loops over Loading1 to Loading3.
        loading._target = frames.gameObject;
        loading.loopAnim = true;
        loading._loading = Blanks("Loading", 3);
    }

    public static void UnderWaterScene()
    {
        GameManagerUW game = Make<GameManagerUW>("GameManagerUW");
        // The play area holds the in-game readouts and controls. The starved page holds both
        // GUIText and UI Text versions of the cash and score readouts.
        game._playArea = Make("_playArea");
        game._scoreCount = Make<GUIText>("_scoreCount", game._playArea);
        game._inCashDisplay = Make<GUIText>("_inCashDisplay", game._playArea);
        game._healthBar = Gui("_healthBar", game._playArea, 0.05f, 0.6f, 30);
        // Replaces the centred inset from Gui with a 30 by 200 one placed at offset zero from the
        // object's point.
        game._healthBar.pixelInset = new Rect(0, 0, 30, 200);
        game._joystick = Gui("_joystick", game._playArea, 0.1f, 0.1f, 200);
        game._starvedPage = Make("_starvedPage");
        game._cashDisplay = Make<GUIText>("_cashDisplay", game._starvedPage);
        game._HighestScore = Make<GUIText>("_HighestScore", game._starvedPage);
        game._presentScore = Make<GUIText>("_presentScore", game._starvedPage);
        game.CashText = Make<Text>("CashText", game._starvedPage);
        game.HighScoreTxt = Make<Text>("HighScoreTxt", game._starvedPage);
        game.PresentScore = Make<Text>("PresentScore", game._starvedPage);
        game._pausePage = Make("_pausePage");
        game._bubbleMenu = Make("_bubbleMenu");
        game._ray = Make("_ray");
        game.Btn_Video = Make("Btn_Video");
        // These three start at zero scale while their objects stay active.
        foreach (GameObject shown in new[] { game._bubbleMenu, game._ray, game.Btn_Video })
        {
            shown.transform.localScale = new Vector3(0, 0, 0);
        }
        game.unlockall = Make("unlockall");
        game._winMusic = Make<AudioSource>("_winMusic");
        game._eatingSound = Make<AudioSource>("_eatingSound");
        game._BombSound = Make<AudioSource>("_BombSound");
        // Five blank textures, SharkTexture1 to SharkTexture5; the body starts with the first.
        game._sharkTextures = Blanks("SharkTexture", 5);

        // Tagged Player, the tag WaterMine checks, and given a collider so triggers can pass it.
        SharkController shark = Solid(Make("_sharkPlayer"), "Player").AddComponent<SharkController>();
        game._sharkPlayer = shark.gameObject;
        // The shark steers by the same joystick GameManagerUW holds: pointer positions inside its
        // screen rect set the swim direction.
        shark._joystick = game._joystick;
        shark._speed = 5;
        // Points per fish, passed to GameManagerUW.ScoreCount by KillFishEffect.
        shark._fishPoints = 100;
        // Stays hidden until KillFishEffect turns it on; StopKillFish turns it off again.
        shark._bloodEffect = Hidden(Make("_bloodEffect", shark.gameObject));
        game._sharkBody = Make("_sharkBody", shark.gameObject);
        game._sharkBody.tag = "PlayerBody";
        game._sharkBody.AddComponent<Renderer>().material.mainTexture = game._sharkTextures[0];
        // Five hidden shark models, SharksUW1 to SharksUW5, under the player.
        game.SharksUW = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            game.SharksUW[i] = Hidden(Make("SharksUW" + (i + 1), shark.gameObject));
        }
        // EatFishEffect sits one unit ahead on z and GroundDetection one unit below. Both have
        // colliders, and each points back at the shark.
        Solid(Make("EatFishEffect", shark.gameObject, 0, 0, 1)).AddComponent<EatFishEffect>()._sharkCall = shark;
        Solid(Make("GroundDetection", shark.gameObject, 0, -1, 0)).AddComponent<GroundDetection>()._sharkScript = shark;

        // The school starts on _iniPosi at x = -20 and moves toward _endPosi at x = 20. Its fish
        // sit 1 to 3 units along x from it, tagged SmallFish.
        FishGroupMovement school = Solid(Make("FishGroupMovement", null, -20, 0, 0)).AddComponent<FishGroupMovement>();
        school._iniPosi = Make("_iniPosi", null, -20, 0, 0).transform;
        school._endPosi = Make("_endPosi", null, 20, 0, 0).transform;
        school._speed = 5;
        for (int i = 1; i <= 3; i++)
        {
            Solid(Make("Fish" + i, school.gameObject, i, 0, 0), "SmallFish").AddComponent<SkinnedMeshRenderer>();
        }
        // Ten units below the origin, tagged Ground.
        Solid(Make("Ground", null, 0, -10, 0), "Ground");
        // A touch by an object tagged Player reports 50 damage to GameManagerUW.
        Solid(Make("WaterMine", null, 10, 0, 0)).AddComponent<WaterMine>()._damage = 50;
        PopUpScript popUp = Make<PopUpScript>("PopUpScript");
        // PopUpScript.Awake hides this panel when the scene wakes.
        popUp._popUpPanel = Make("_popUpPanel", popUp.gameObject);
        bubbleRandom bubbles = Make<bubbleRandom>("bubbleRandom");
        bubbles._bubbleEffect = new[] { Make("_bubble1", bubbles.gameObject), Make("_bubble2", bubbles.gameObject) };
        // Each bubble has a ParticleEmitter, whose particle count Host.Show prints.
        bubbles._bubbleEffect[0].AddComponent<ParticleEmitter>();
        bubbles._bubbleEffect[1].AddComponent<ParticleEmitter>();

        // The underwater camera sits 20 units back on z, with up and down buttons at the right
        // edge.
        CameraShift shift = MainCamera(Make("CameraShift", null, 0, 0, -20)).AddComponent<CameraShift>();
        shift.btn_Up = Gui("btn_Up", null, 0.95f, 0.6f, 80);
        shift.btn_Down = Gui("btn_Down", null, 0.95f, 0.4f, 80);
        GUITexture splash = Make<GUITexture>("GuiTextureAnimation", null, 0.5f, 0.5f);
        // Not centred: a 200 by 100 inset at offset zero. loopAnim is not set here, unlike the
        // loading animation, which sets it true.
        splash.pixelInset = new Rect(0, 0, 200, 100);
        GuiTextureAnimation splashFrames = splash.gameObject.AddComponent<GuiTextureAnimation>();
        splashFrames._target = splash.gameObject;
        splashFrames._loading = Blanks("Splash", 3);
    }
}
