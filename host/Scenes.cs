/*
 * Builds each scene's objects in code for Engine, which calls Build with a build index while
 * loading. Make creates an object with an optional parent, tag and active state. Button also
 * records an Action in the buttons dictionary, which Host's click command runs. Each scene method
 * wires script fields directly to the objects it creates, and in Menu the order in which children
 * are created matters. Build clears the old scene's button actions first and returns false for an
 * index it does not know.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

/// <summary>
/// The scenes of the build, made in code as the editor's scene files would hold them: the objects
/// each script looks up, named and tagged as the code reads them, with every inspector field
/// wired. Art and sound are empty placeholders. A button is an object given the one action that
/// the inspector would give it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys are the button objects themselves, so several buttons can share a name; Host picks
    /// among the active ones by name.
    /// </summary>
    public static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

    public static bool Build(int index)
    {
        // The previous scene's actions are dropped before anything new is registered, so a click
        // can only reach the current scene.
        buttons.Clear();
        switch (index)
        {
            case 0: Splash(); return true;
            case 1: Menu(); return true;
            case 2: Gameplay(); return true;
            case 3: Flight(); return true;
            // A false result makes Engine.Load log that the index couldn't be loaded.
            default: return false;
        }
    }

    /// <summary>
    /// Without a parent the object is a scene root, and Engine.Load later activates the roots that
    /// are active.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        // While Engine is building, SetActive raises no Awake or OnEnable. Those come once Load
        // switches the active roots on after Build returns.
        go.SetActive(active);
        return go;
    }

    static GameObject Button(string name, GameObject parent, Action action)
    {
        var button = Make(name, parent);
        // Every call makes a new object, so each button object holds exactly one action.
        buttons[button] = action;
        return button;
    }

    /// <summary>
    /// The splash scene is a single root that holds Loading1.
    /// </summary>
    static void Splash() => Make("Splash").AddComponent<Loading1>();

    /// <summary>MainMenu addresses its children by index, so their order is kept.</summary>
    static void Menu()
    {
        var root = Make("Menu");
        var menu = root.AddComponent<MainMenu>();
        root.AddComponent<AudioSource>();
        // The action passes the lowercased name, so "RateUs" calls MenuSelection("rateus") and
        // "BackFromLevel" calls MenuSelection("backfromlevel").
        void Choice(string name, GameObject parent) => Button(name, parent, () => menu.MenuSelection(name.ToLowerInvariant()));

        // The creation order fixes the child indices: LoadingScreen 0, MainPanel 1, LevelPanel 2,
        // QuitDialog 3, CarPanel 4, MissionsPanel 5. Every panel except MainPanel starts hidden.
        Make("LoadingScreen", root, false).AddComponent<Loading2>();
        var main = Make("MainPanel", root);
        var levelPanel = Make("LevelPanel", root, false);
        var quitDialog = Make("QuitDialog", root, false);
        var carPanel = Make("CarPanel", root, false);
        var missions = Make("MissionsPanel", root, false);

        main.AddComponent<BannerAds>();
        foreach (var name in new[] { "Play", "Missions", "RateUs", "More", "Policy", "SoundOn", "SoundOff", "Quit" })
            Choice(name, main);
        // Cars bypasses MenuSelection and swaps MainPanel for CarPanel directly.
        Button("Cars", main, () => { carPanel.SetActive(true); main.SetActive(false); });

        // Levels holds the ten level buttons and the back button, then at child i+10 the lock of level i.
        var levels = Make("Levels", levelPanel);
        levelPanel.AddComponent<LevelLockImages>().levels = levels;
        // Level1 to Level10 take children 0 to 9, BackFromLevel takes 10, Frame takes 11 and Lock2
        // to Lock11 take 12 to 21. Level 1 therefore has no lock: its slot at 1 + 10 = 11 is
        // Frame.
        for (int i = 1; i <= 10; i++) Choice("Level" + i, levels);
        Choice("BackFromLevel", levels);
        Make("Frame", levels);
        for (int i = 2; i <= 11; i++) Make("Lock" + i, levels);

        foreach (var name in new[] { "Yes", "No", "BackFromWeapon" }) Choice(name, quitDialog);

        var cars = carPanel.AddComponent<CarSelection>();
        // The car choice starts at 1.
        cars.carNumber = 1;
        cars.quad = Make("Quad", carPanel);
        // Each Renderer starts with its own default material; Look shows the name of that
        // material's mainTexture.
        cars.quad.AddComponent<Renderer>();
        cars.biker = Make("Biker", carPanel);
        cars.biker.AddComponent<Renderer>();
        (cars.quad1, cars.quad2, cars.quad3) = (new Texture { name = "quad1" }, new Texture { name = "quad2" }, new Texture { name = "quad3" });
        (cars.biker1, cars.biker2, cars.biker3) = (new Texture { name = "biker1" }, new Texture { name = "biker2" }, new Texture { name = "biker3" });
        var picker = carPanel.AddComponent<ColorPickerBySliders>();
        // All three colour sliders start at 1 through the Slider helper.
        picker.redSlider = Slider("RedSlider", carPanel);
        picker.greenSlider = Slider("GreenSlider", carPanel);
        picker.blueSlider = Slider("BlueSlider", carPanel);
        Choice("BackFromCar", carPanel);

        Choice("Checkpoint", missions);
        Choice("Challenging", missions);
    }

    /// <summary>The gameplay scene with its ten transport levels; PlayerSpawnsPoint picks what each level shows.</summary>
    static void Gameplay()
    {
        var game = Make("GamePlay");
        var play = game.AddComponent<GamePlay>();
        game.AddComponent<AudioSource>();
        game.AddComponent<RCC_ResetScene>();
        // The three result and pause panels start hidden, so their Restart and Menu buttons are
        // clickable only once a panel is shown.
        play.pausePanel = Make("PausePanel", game, false);
        play.pausePanel.AddComponent<SoundController>();
        play.levelFailPanel = Make("LevelFailPanel", game, false);
        play.levelFailPanel.AddComponent<LevelFailADs>();
        play.levelCompletePanel = Make("LevelCompletePanel", game, false);
        play.levelCompletePanel.AddComponent<LevelCompleteAds>();
        play.levelCompletePanel.AddComponent<LevelLock>();
        play.arrows = Make("Arrows", game);
        play.hand = Make("Hand", game);
        play.reason = Make("Reason", game).AddComponent<Text>();
        Button("Pause", game, play.Pause);
        Button("Resume", play.pausePanel, play.Resume);
        foreach (var panel in new[] { play.pausePanel, play.levelFailPanel, play.levelCompletePanel })
        {
            // Each panel gets its own Restart and Menu objects with the same names and the same
            // GamePlay actions.
            Button("Restart", panel, play.Restart);
            Button("Menu", panel, play.Menu);
        }
        Button("Next", play.levelCompletePanel, play.Next);

        var select = Make("LevelSeletion").AddComponent<LevelSeletion>();
        select.environ = Make("Environment", select.gameObject, false);
        select.levels = new GameObject[10];
        // The level roots are Level1 to Level10 at array indices 0 to 9, all inactive.
        for (int i = 0; i < 10; i++) select.levels[i] = Make("Level" + (i + 1), select.gameObject, false);
        Make("Fan", select.levels[0]).AddComponent<Fans>();
        var sparks = Make("Sparks", select.levels[0]).AddComponent<ControlParticals>();
        sparks.myParticals = Make("Particles", sparks.gameObject);
        // Indices 4 and 9 are Level5 and Level10, and each gets a Ring that turns on Y and Z.
        foreach (int i in new[] { 4, 9 })
        {
            var ring = Make("Ring", select.levels[i]).AddComponent<RotateCheckpoint>();
            ring.rotateY = ring.rotateZ = true;
        }
        // Index 5 is Level6.
        Passenger(select.levels[5]);

        var writer = Make("WriteText").AddComponent<WriteText>();
        writer.TextPanel = Make("TextPanel");
        writer.textArea = Make("Story", writer.TextPanel).AddComponent<Text>();
        Button("Skip", writer.TextPanel, writer.ClosePanel);
        writer.strings = new string[10];
        // One story line for each of the ten levels, in level order.
        for (int i = 0; i < 10; i++) writer.strings[i] = $"Level {i + 1}: placeholder story.";
        writer.mysound = Make("Music", null, false);
        writer.mysound.AddComponent<AudioSource>();
        writer.typeWriterSoud = Make("TypeWriterSound", null, false);
        writer.typeWriterSoud.AddComponent<AudioSource>();
        writer.myTimer = Make("Timer").AddComponent<TimerTest>();
        // A disabled behaviour gets neither Start nor Update from Engine, so the timer stays idle
        // until something enables it.
        writer.myTimer.enabled = false;
        writer.myTimer.levelTime = Make("TimeLabel", writer.myTimer.gameObject).AddComponent<Text>();
        writer.myTimer.LevelFailPanel = play.levelFailPanel;

        var spawn = Make("PlayerSpawnsPoint").AddComponent<PlayerSpawnsPoint>();
        // The Vehicle arguments are the name, whether the vehicle starts active and whether it
        // gets an RCC controller. Car1 starts inactive with a controller.
        spawn.Car1 = Vehicle("Car1", false, true);
        spawn.Car1.AddComponent<PlayerScript_2>();
        spawn.quadBike = Vehicle("QuadBike", false, true);
        spawn.quadBike.AddComponent<PlayerScript_2>();
        var rider = Make("QuadRider", spawn.quadBike).AddComponent<Animation>();
        spawn.Biker = Vehicle("Biker", false, false);
        spawn.Biker.AddComponent<PlayerScript_2>();
        spawn.LoaderTruck = Vehicle("LoaderTruck", true, true);
        // LoaderTruck starts active, but its controller is disabled.
        spawn.LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = false;
        var truck = spawn.LoaderTruck.AddComponent<Truck_PlayerScript>();
        spawn.Trailer = Make("Trailer", spawn.LoaderTruck);
        spawn.Slider_of_Truck = spawn.Trailer.AddComponent<Animator>();
        spawn.Trailer2 = Vehicle("Trailer2", true, false);
        spawn.Jahaaz = Vehicle("Jahaaz", true, false);
        // The plane's body starts kinematic.
        spawn.Jahaaz.GetComponent<Rigidbody>().isKinematic = true;
        spawn.Jahaaz.AddComponent<JahazPlayer>();
        spawn.Door_Of_Plane = Make("PlaneDoor", spawn.Jahaaz).AddComponent<Animator>();
        // An empty array rather than null, so code that loops over spawn points finds none.
        spawn.spawnPoints = new GameObject[0];

        spawn.MainCam = Make("MainCam");
        spawn.myRccCam = spawn.MainCam.AddComponent<RCC_Camera>();
        spawn.BikeCam = Make("BikeCam");
        spawn.PlaneCam = Make("PlaneCam");
        spawn.truckInnerCam = Make("TruckInnerCam", null, false);
        truck.mainCam = spawn.MainCam;
        truck.InnerPlaneCam = Make("InnerPlaneCam", null, false);
        truck.InnerPlaneCam.AddComponent<MouseLook>();
        spawn.RccCanvas = Make("RccCanvas");
        spawn.BikeCanvas = Make("BikeCanvas");
        spawn.PlaneCanvas = Make("PlaneCanvas");

        var points = Make("CarryPoints");
        int place = 0;
        // Each call places the next point one step further along: Car1OnTruck sits at (10,0,0)
        // turned 30°, QuadOnTruck at (20,0,0) turned 60°, and Plane2ndTo1st, the seventh, at
        // (70,0,0) turned 210°.
        GameObject Point(string name)
        {
            var point = Make(name, points);
            place++;
            point.transform.position = new Vector3(place * 10, 0, 0);
            point.transform.localEulerAngles = new Vector3(0, place * 30, 0);
            return point;
        }
        spawn.posCar1_onTruck = Point("Car1OnTruck");
        spawn.QuadPos_onTruck = Point("QuadOnTruck");
        spawn.BikerPoint_OnTruck = Point("BikerOnTruck");
        spawn.truckPointOnPlane = Point("TruckOnPlane");
        spawn.jahaazPoint = Point("PlaneParking");
        spawn.truckPoint_2ndCity = Point("TruckIn2ndCity");
        spawn.planePoint2ndTo1st = Point("Plane2ndTo1st");
        spawn.planeGateCollider = Make("PlaneGate");
        spawn.planeGateCollider.AddComponent<BoxCollider>();
        spawn.obj1 = Make("CheckPoints1").AddComponent<CheckPointController>();
        // Both checkpoint controllers start disabled.
        spawn.obj1.enabled = false;
        spawn.obj2 = Make("CheckPoints2").AddComponent<CheckPointController1>();
        spawn.obj2.enabled = false;
        spawn.carLights = Make("CarLights", null, false);
        spawn.quadLight = Make("QuadLight", null, false);
        spawn.bikeLights = Make("BikeLights", null, false);
        spawn.truckLights = Make("TruckLights", null, false);
        spawn.jahaz_Barish = Make("PlaneRain", null, false);

        // The quad controls drive the rider's object. Their buttons sit under RccCanvas, so they
        // are clickable while that canvas is active.
        var quad = Make("QuadControls").AddComponent<AnimControler>();
        quad.QuadBike = rider.gameObject;
        Button("LeftTurn", spawn.RccCanvas, () => quad.pointerDownMethod(" LeftTurn"));
        Button("RightTurn", spawn.RccCanvas, () => quad.pointerDownMethod("RightTurn"));
        Button("LeftBack", spawn.RccCanvas, quad.leftBack);
        Button("RightBack", spawn.RccCanvas, quad.rightBack);
        Button("Release", spawn.RccCanvas, quad.pointerUpMetod);

        var weather = Make("Weather").AddComponent<ElectricityEffect>();
        weather.skyLight = Make("SkyLight", weather.gameObject, false);
        weather.nightLight = Make("NightLight", weather.gameObject);
        weather.dayLight = Make("DayLight", weather.gameObject);
        weather.bg1 = Make("Bg1", weather.gameObject);
        weather.bg2 = Make("Bg2", weather.gameObject);
        weather.badalSound = Make("Thunder", weather.gameObject).AddComponent<AudioSource>();
        (weather.sky1, weather.sky2) = (new Material { name = "NightSky" }, new Material { name = "DaySky" });
        var rain = Make("Rain").AddComponent<EnableRain>();
        rain.car_Rain = Make("CarRain", rain.gameObject, false);
        rain.quad_Rain = Make("QuadRain", rain.gameObject, false);
        rain.bike_Rain = Make("BikeRain", rain.gameObject, false);
        rain.truck_Rain = Make("TruckRain", rain.gameObject, false);

        // This creates ParkTrigger tagged "park", WaterTrigger tagged "water" and CamTrigger
        // tagged "cam". Each has a BoxCollider, so Host's touch command can find it by tag and
        // pass that collider.
        foreach (var tag in new[] { "park", "water", "cam" })
            Make(char.ToUpperInvariant(tag[0]) + tag.Substring(1) + "Trigger", null, true, tag).AddComponent<BoxCollider>();
    }

    static GameObject Vehicle(string name, bool active, bool controller)
    {
        // Every vehicle gets a Rigidbody, and an RCC controller only when asked for.
        var vehicle = Make(name, null, active);
        vehicle.AddComponent<Rigidbody>();
        if (controller) vehicle.AddComponent<RCC_CarControllerV3>();
        return vehicle;
    }

    /// <summary>Level 6: a passenger walks its waypoints to a "down" trigger, then boards the nearer door of the bus.</summary>
    static void Passenger(GameObject level)
    {
        // The bus is tagged Player and sits at x = 10, with Door1 at x = 6 and Door2 at x = 14, so
        // the two doors are 4 units to either side.
        var bus = Make("Bus", level, true, "Player");
        bus.transform.position = new Vector3(10, 0, 5);
        bus.AddComponent<Rigidbody>();
        Make("Door1", bus).transform.position = new Vector3(6, 0, 5);
        Make("Door2", bus).transform.position = new Vector3(14, 0, 5);
        // The "down" trigger is a separate object in the level with its own BoxCollider.
        Make("DownTrigger", level, true, "down").AddComponent<BoxCollider>();

        var passenger = Make("Passenger", level);
        var move = passenger.AddComponent<Move>();
        move.waypoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            move.waypoints[i] = Make("Waypoint" + (i + 1), level);
            // The waypoints lie at z = 1, 2 and 3 along one line.
            move.waypoints[i].transform.position = new Vector3(0, 0, i + 1);
        }
        passenger.AddComponent<ClimbDown>();
        passenger.AddComponent<Animation>();
        passenger.AddComponent<Rigidbody>();
        passenger.AddComponent<BoxCollider>();
        var boarding = passenger.AddComponent<PassengerScript>();
        // Boarding starts disabled, so it does not run alongside the walk until it is enabled.
        boarding.enabled = false;
        boarding.busDoor = new Transform[2];
        boarding.speedMoving = 2;
        boarding.disappearAfter = 5;
        boarding.stopDistance = 2;
    }

    /// <summary>The flight missions: PlayUI sets one up from the saved "Level".</summary>
    static void Flight()
    {
        var ui = Make("PlayUI").AddComponent<PlayUI>();
        ui.Level = new GameObject[15];
        // Fifteen level roots, named Level[0] to Level[14], all inactive.
        for (int i = 0; i < 15; i++) ui.Level[i] = Make($"Level[{i}]", null, false);
        ui.AirPlane = Plane("AirPlane");
        ui.AirPlane2 = Plane("AirPlane2");
        Make("Bullets", ui.AirPlane2);
        Make("Bullets2", ui.AirPlane2);
        ui.AirPlane3 = Plane("AirPlane3");
        ui.LevelStartPosition = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.LevelStartPosition[i] = Make("StartPosition" + i);
            // Start positions sit at heights 100, 200 and 300, facing 0°, 90° and 180°.
            ui.LevelStartPosition[i].transform.position = new Vector3(0, 100 * (i + 1), 0);
            ui.LevelStartPosition[i].transform.localEulerAngles = new Vector3(0, 90 * i, 0);
        }
        ui.PlayPanel = Make("PlayPanel");
        ui.FireButton = Make("FireButton", ui.PlayPanel, false);
        ui.BombButton = Make("BombButton", ui.PlayPanel, false);
        Button("Gear", ui.PlayPanel, ui.OnWheelsOpenClose);
        Button("DropBomb", ui.PlayPanel, ui.OnBombClick);
        ui.SpeedSlider = Make("SpeedSlider", ui.PlayPanel).AddComponent<Slider>();
        Make("HandUpAnimated", ui.SpeedSlider.gameObject, false);
        Make("HandDownAnimated", ui.SpeedSlider.gameObject, false);
        ui.InstructionImage = Make("InstructionImage", ui.PlayPanel, false);
        Make("Text", ui.InstructionImage).AddComponent<Text>();
        ui.TimeText = Make("TimeText", ui.PlayPanel).AddComponent<Text>();
        ui.PausePanel = Make("PausePanel", null, false);
        ui.LevelFail = Make("LevelFail", null, false);
        ui.LevelCompletePanel = Make("LevelCompletePanel", null, false);
    }

    static GameObject Plane(string name)
    {
        // Each plane starts inactive, tagged Player, with an Animator and hidden Bomb and
        // BombViewCam children.
        var plane = Make(name, null, false, "Player");
        plane.AddComponent<Animator>();
        Make("Bomb", plane, false);
        Make("BombViewCam", plane, false);
        return plane;
    }

    static Slider Slider(string name, GameObject parent)
    {
        var slider = Make(name, parent).AddComponent<Slider>();
        // New sliders start at 1.
        slider.value = 1;
        return slider;
    }
}
