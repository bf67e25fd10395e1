/*
 * Builds every scene in code. Register maps each scene name to a builder in Engine.Scenes, which
 * the engine runs when it switches to that name. A builder makes objects with Make, adds
 * components and fills their public fields so each component can reach its partners; the engine
 * holds back Awake and OnEnable until the builder returns, so these fields are set before any
 * component wakes. Level1 is the largest: the player on a straight shared track, the HUD, the
 * revive and level-failed screens, and six inactive opponent groups from OpponentGroup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes as the Unity editor would have saved them: the objects, their components
/// and the public fields that wire them together. The start and the tests both load these.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Names of Level1's six shared materials; material i, named Colours[i], goes into field
    /// Mat(i+1) of each colour manager.
    /// </summary>
    static readonly string[] Colours = { "Red", "Blue", "Green", "Yellow", "Black", "White" };

    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["Level_Tutorial"] = LevelTutorial;
        // An empty builder: loading LevelSelection succeeds and leaves a scene with no objects.
        Engine.Scenes["LevelSelection"] = () => { };
        Engine.Scenes["InappScene"] = InappScene;
        Engine.Scenes["Level1"] = Level1;
    }

    /// <summary>
    /// Parents before setting the active flag; a child made active under an inactive parent still
    /// stays off in the hierarchy until the parent is shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void Splash()
    {
        MenuLoaderAfterSplash loader = Make("Splash").AddComponent<MenuLoaderAfterSplash>();
        // The target must be a name added in Register; Application logs any other and does not
        // load it.
        loader.SceneName = "Level_Tutorial";
        loader.LoadingDelay = 1;
    }

    static void LevelTutorial()
    {
        GameObject manager = Make("TutorialManager");
        TutorialManagerNew tutorial = manager.AddComponent<TutorialManagerNew>();
        tutorial.PlayScreenObjects = Make("PlayScreen", manager);
        // Only the play screen starts active; pause, complete and loading screens are built off
        // under the manager.
        tutorial.PauseScreenObjects = Make("PauseScreen", manager, false);
        tutorial.TutorialCompleteObjects = Make("TutorialCompleteScreen", manager, false);
        tutorial.LoadingObjects = Make("Loading", manager, false);
        tutorial.LoadingText = MakeText("LoadingText", tutorial.LoadingObjects);

        SwipeCS_Tutorial swipe = Make("Swipe").AddComponent<SwipeCS_Tutorial>();
        swipe.TMN = tutorial;
        // The two components point at each other; SwipeCS_Tutorial reads TMN in every Update, so
        // the link must exist before the first frame.
        tutorial.SCST = swipe;

        Make("adMob").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void InappScene()
    {
        Make("Store").AddComponent<InappPurchases>();
        GameObject panel = Make("Panel");
        panel.AddComponent<InappSceneFirstTimeAnim>().PanelRect = panel.AddComponent<ScrollRect>();
        Make("Hand").AddComponent<InappHandManager>();
    }

    static void Level1()
    {
        Game_Manager_CS manager = Make("GameManager").AddComponent<Game_Manager_CS>();
        manager.explosion = Make("Explosion", null, false);
        // An inactive template rocket, tagged Rocket, with a gravity-free body and a box; every
        // racer's WeaponController gets it as projectile.
        GameObject rocket = Make("Rocket", null, false);
        rocket.tag = "Rocket";
        rocket.AddComponent<Rigidbody>().useGravity = false;
        rocket.AddComponent<BoxCollider>();
        Material[] paints = new Material[6];
        // Six materials, each created once and shared by every colour manager of every group.
        for (int i = 0; i < 6; i++) paints[i] = new Material { name = Colours[i] };

        Vector3[] track = new Vector3[101];
        // Point i is (0, 0, 10i): 101 points from z 0 to z 1000 in one straight line, and the
        // player's mover and each opponent mover get this same array.
        for (int i = 0; i < track.Length; i++) track[i] = new Vector3(0, 0, 10 * i);

        GameObject playerMover = Make("PlayerMover");
        hoMove mover = playerMover.AddComponent<hoMove>();
        mover.waypoints = track;
        mover.speed = 80;
        // The player is a child of its mover, so LaneChanger's sideways localPosition adds to
        // wherever the mover has taken it.
        GameObject player = Make("Player", playerMover);
        player.tag = "Player";
        CollisionDetectorCS detector = player.AddComponent<CollisionDetectorCS>();
        // The detector calls manager.ShowReviveObjects three seconds after the hit that wrecks the
        // player.
        detector.GMCS = manager;
        player.AddComponent<LaneChanger>();
        LaneChangeAnimSpeedManager laneSpeed = player.AddComponent<LaneChangeAnimSpeedManager>();
        Box(player);
        player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        Make("Exhaust", playerMover).AddComponent<DestroyOnFuelEndedCS>();
        Make("Headlights", playerMover).AddComponent<DestroyOnLevelFail>().GMCS = manager;
        LapCountManager laps = Make("LapCounter").AddComponent<LapCountManager>();
        laps.PlayerMover = mover;
        // With 2 laps CurrentLap starts at 1; the first drop in the mover's point makes it 2 and
        // sets FINAL_LAP, the second makes it 3 and sets RACE_COMPLETED.
        laps.TotalLaps = 2;
        laneSpeed.LCM = laps;

        GameObject hud = Make("HUD");
        // The HUD is the manager's play screen: Game_Manager_CS.Start turns it on and the revive
        // and failed screens off, so all three must be assigned here.
        manager.PlayScreenObjects = hud;
        Text speedText = MakeText("SpeedText", hud);
        DisplaySpeedCS speed = speedText.gameObject.AddComponent<DisplaySpeedCS>();
        speed.ParentIMove = mover;
        speed.MyText = speedText;
        Text healthText = MakeText("HealthText", hud);
        HealthPercDisp health = healthText.gameObject.AddComponent<HealthPercDisp>();
        health.HealtText = healthText;
        health.CDCS = detector;
        GameObject fuelBar = Make("FuelBar", hud);
        fuelBar.AddComponent<Image>();
        PlayerFuelManagerCS fuel = fuelBar.AddComponent<PlayerFuelManagerCS>();
        fuel.GMCS = manager;
        fuel.FuelPercText = MakeText("FuelText", hud);
        GameObject tintObject = Make("Tint", hud);
        HealthPickUpAndRiviveAnimCS tint = tintObject.AddComponent<HealthPickUpAndRiviveAnimCS>();
        tint.MyImage = tintObject.AddComponent<Image>();
        tint.GMCS = manager;
        // Red at alpha 0, so invisible, as the normal tint, and fully opaque red as the faint one.
        tint.NormalColor = new Color(1, 0, 0, 0);
        tint.FaintColor = new Color(1, 0, 0, 1);
        GameObject beepObject = Make("Beep", hud);
        beepObject.AddComponent<LowHealthBeepManager>().MyAudio = beepObject.AddComponent<AudioSource>();

        // Built inactive; ShowReviveObjects turns it on, and ReviveTimerClip's OnEnable then
        // refills the timer to 1.
        GameObject revive = Make("ReviveScreen", null, false);
        manager.ReviveObjects = revive;
        ReviveCancelManagerCS cancel = revive.AddComponent<ReviveCancelManagerCS>();
        cancel.GMCS = manager;
        cancel.CDCS = detector;
        GameObject timer = Make("ReviveTimer", revive);
        ReviveTimerClip clip = timer.AddComponent<ReviveTimerClip>();
        cancel.MyImage = clip.Timer = timer.AddComponent<Image>();
        // One Image and one Animator serve both the cancel manager and ReviveTimerClip; the clip
        // runs on unscaled time only when this Animator's updateMode is UnscaledTime, and
        // otherwise stands still while the revive screen holds timeScale at 0.
        cancel.MyAnimator = clip.Clock = timer.AddComponent<Animator>();
        cancel.RevInappdialog = Make("Shop", revive, false);
        cancel.RevInappdialog.AddComponent<InappPurchases_Multiple>();
        GameObject shopPanel = Make("ShopPanel", cancel.RevInappdialog);
        shopPanel.AddComponent<InappGamePlayScene>().PanelRect = shopPanel.AddComponent<ScrollRect>();

        GameObject failed = Make("LevelFailedScreen", null, false);
        manager.LevelFailedObjects = failed;
        Make("CrashCamera", failed).AddComponent<CrashCameraManagerCS>().Position = new Vector3(0, 10, -20);

        GameObject opponents = Make("Opponents");
        GameObject[] groups = new GameObject[6];
        // Six groups from the same builder, handed to OpponentChooser in order; all start
        // inactive.
        for (int i = 0; i < 6; i++) groups[i] = OpponentGroup("Group" + (i + 1), opponents, manager, mover, track, paints, rocket);
        OpponentChooser chooser = opponents.AddComponent<OpponentChooser>();
        chooser.OpponentGroup1 = groups[0];
        chooser.OpponentGroup2 = groups[1];
        chooser.OpponentGroup3 = groups[2];
        chooser.OpponentGroup4 = groups[3];
        chooser.OpponentGroup5 = groups[4];
        chooser.OpponentGroup6 = groups[5];
    }

    /// <summary>A box tall enough for the ray that Racer casts 2 units above its nose.</summary>
    static BoxCollider Box(GameObject go)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        // Centred on the object, half of the height 6 is 3, so the box spans from 3 below to 3
        // above and covers a point 2 units up.
        box.size = new Vector3(2, 6, 4);
        return box;
    }

    /// <summary>An opponent's body: tagged, frozen, without gravity, with a box.</summary>
    static GameObject OpponentBody(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.tag = "Opponent";
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        // FreezeAll keeps physics from moving or turning the body, so it goes only where its
        // driver takes it.
        body.constraints = RigidbodyConstraints.FreezeAll;
        Box(go);
        return go;
    }

    /// <summary>An opponent's driver, on that point of the track, following its mover.</summary>
    static T Driver<T>(string name, GameObject group, iMove mover, Vector3[] track, int point) where T : MonoBehaviour, new()
    {
        GameObject go = Make(name, group);
        // Starts on that track point, e.g. point 3 at z 30; ObjectFollowCS then eases it towards
        // the mover each frame and copies the mover's rotation.
        go.transform.position = track[point];
        T driver = go.AddComponent<T>();
        go.AddComponent<ObjectFollowCS>().Target = mover.transform;
        return driver;
    }

    static iMove OpponentMover(string name, GameObject group, Vector3[] track)
    {
        iMove mover = Make(name, group).AddComponent<iMove>();
        mover.waypoints = track;
        return mover;
    }

    static void Paint(MonoBehaviour colours, Material[] paints)
    {
        // Each class given must have public fields Mat1 to Mat6; with any of them absent GetField
        // gives null and SetValue throws.
        for (int i = 0; i < 6; i++) colours.GetType().GetField("Mat" + (i + 1)).SetValue(colours, paints[i]);
    }

    static GameObject OpponentGroup(string name, GameObject parent, Game_Manager_CS manager, hoMove player, Vector3[] track, Material[] paints, GameObject rocket)
    {
        // The group starts inactive, so none of its components wake until it is activated.
        GameObject group = Make(name, parent, false);

        iMove racerMover = OpponentMover("RacerMover", group, track);
        Opponent_AI_New racerAI = Driver<Opponent_AI_New>("Racer", group, racerMover, track, 3);
        racerAI.Mover = racerMover;
        racerAI.PlayerMover = player;
        racerAI.MyMoverTransform = racerMover.transform;
        racerAI.StartingPoint = 3;
        GameObject racerBody = OpponentBody("RacerBody", racerAI.gameObject);
        racerAI.MyInnerBody = racerBody.transform;
        OppOnCrashNew racerCrash = racerBody.AddComponent<OppOnCrashNew>();
        racerCrash.gmCS = manager;
        racerCrash.ParentAI = racerAI;
        // The crash handler gets the ObjectFollowCS that moves the driver, not the iMove that
        // moves the mover.
        racerCrash.ParentMover = racerAI.GetComponent<ObjectFollowCS>();
        racerCrash.DeactivateTyreDirt = true;
        racerBody.AddComponent<Animation>();
        racerCrash.TyreDirt = Make("TyreDirt", racerBody);
        GameObject car = Make("RacerCar", racerBody);
        car.AddComponent<MeshRenderer>();
        Paint(car.AddComponent<OppCarColorManagerCS>(), paints);
        GameObject bike = Make("RacerBike", racerBody);
        // Repeat puts the same Chrome material instance in all seven slots.
        bike.AddComponent<MeshRenderer>().materials = Enumerable.Repeat(new Material { name = "Chrome" }, 7).ToArray();
        Paint(bike.AddComponent<OppQuadBikeColorManagerCS>(), paints);
        Paint(bike.AddComponent<OppQuadBikeColorManagerCS2>(), paints);
        racerAI.OppCar1 = car;
        racerAI.OppCar2 = bike;
        racerAI.raycastObject = Make("RacerNose", racerBody);
        // 2.5 units ahead of the body's centre, just past the front face of its box at 2.
        racerAI.raycastObject.transform.localPosition = new Vector3(0, 0, 2.5f);
        GameObject mount = Make("RacerWeaponMount", racerBody);
        racerAI.weaponController = Make("RacerWeapon", mount).AddComponent<WeaponController>();
        racerAI.weaponController.transform.localPosition = new Vector3(0, 0, 2.5f);
        racerAI.weaponController.projectile = rocket;

        iMove cruiserMover = OpponentMover("CruiserMover", group, track);
        Opponent_AI_CS cruiserAI = Driver<Opponent_AI_CS>("Cruiser", group, cruiserMover, track, 5);
        cruiserAI.Mover = cruiserMover;
        cruiserAI.PlayerMover = player;
        cruiserAI.MyMoverTransform = cruiserMover.transform;
        cruiserAI.StartingPoint = 5;
        GameObject cruiserBody = OpponentBody("CruiserBody", cruiserAI.gameObject);
        cruiserAI.MyInnerBody = cruiserBody.transform;
        OppOnCrashCS cruiserCrash = cruiserBody.AddComponent<OppOnCrashCS>();
        cruiserCrash.ParentAI = cruiserAI;
        cruiserCrash.ParentMover = cruiserAI.GetComponent<ObjectFollowCS>();
        GameObject[] cars = new GameObject[5];
        OppCarColorManagerCS[] colours = new OppCarColorManagerCS[5];
        for (int i = 0; i < 5; i++)
        {
            cars[i] = Make("CruiserCar" + (i + 1), cruiserBody);
            cars[i].AddComponent<MeshRenderer>();
            colours[i] = cars[i].AddComponent<OppCarColorManagerCS>();
            Paint(colours[i], paints);
        }
        cruiserAI.OppCar1 = cars[0];
        cruiserAI.OppCar2 = cars[1];
        cruiserAI.OppCar3 = cars[2];
        cruiserAI.OppCar4 = cars[3];
        cruiserAI.OppCar5 = cars[4];
        cruiserAI.ColManCar1 = colours[0];
        cruiserAI.ColManCar2 = colours[1];
        cruiserAI.ColManCar3 = colours[2];
        cruiserAI.ColManCar4 = colours[3];
        cruiserAI.ColManCar5 = colours[4];
        return group;
    }
}
