/*
 * Checks the gameplay scene, scene 2, through the text commands given to Do. The table test starts
 * each of levels 1 to 10 and folds what the level set up into one line with Setup. Four seconds
 * later it looks again at the cameras and at which shown vehicles have kinematic bodies. The other
 * tests cover the story intro and its Skip button, the countdown, pause and the end panels, the
 * parking and water triggers, weather, riders and passengers, turning scenery and the mouse-driven
 * interior camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 13 to 27: the gameplay scene.</summary>
public class GameplayTests : Play
{
    /// <summary>
    /// This order is the order in which vehicles appear in every per-vehicle list Setup builds,
    /// such as kinematic, bodiless, driven and at.
    /// </summary>
    static readonly string[] Vehicles = { "Car1", "QuadBike", "Biker", "LoaderTruck", "Trailer2", "Jahaaz" };
    static readonly string[] Cameras = { "MainCam", "BikeCam", "PlaneCam", "TruckInnerCam" };

    /// <summary>
    /// Gives "-" instead of an empty string when no vehicle matches, so an empty part still shows
    /// in the line.
    /// </summary>
    static string Names(System.Func<string, bool> which)
    {
        var names = Vehicles.Where(which).ToList();
        return names.Count == 0 ? "-" : string.Join(" ", names);
    }

    /// <summary>
    /// The Rigidbody is tested as a condition before isKinematic is read. A vehicle with no body,
    /// or a destroyed one, is therefore skipped rather than read.
    /// </summary>
    static string Kinematic() => Names(v => Shown(v) && Get<Rigidbody>(v) && Get<Rigidbody>(v).isKinematic);

    /// <summary>What PlayerSpawnsPoint set up, in one line.</summary>
    static string Setup()
    {
        var spawn = Get<PlayerSpawnsPoint>("PlayerSpawnsPoint");
        var points = Obj("CarryPoints").transform;
        // Finds the first child of CarryPoints whose position and Euler angles both exactly equal
        // the vehicle's, and names it as vehicle@point. A vehicle at no carry point gives null,
        // which is filtered out below. In level 4, for example, Car1, QuadBike and Biker all sit
        // on their truck points.
        string At(string v) => Enumerable.Range(0, points.childCount).Select(points.GetChild)
            .Where(p => Obj(v).transform.position.Equals(p.position) && Obj(v).transform.localEulerAngles.Equals(p.localEulerAngles))
            .Select(p => $"{v}@{p.name}").FirstOrDefault();
        var trailer = Obj("Trailer").transform;
        var at = Vehicles.Select(At).Where(a => a != null).ToList();
        // A checkpoint is listed only while its obj1 or obj2 behaviour is enabled: level 5 lists
        // obj1 and level 10 lists obj2.
        var checkpoints = new[] { spawn.obj1.enabled ? "obj1" : null, spawn.obj2.enabled ? "obj2" : null }.Where(c => c != null);
        // Every part is read live. Target is the camera's player car, or "-" when it has none.
        // Slide and door are the "slide" and "planeDoor" integers of Slider_of_Truck and
        // Door_Of_Plane. Bodiless lists shown vehicles with no Rigidbody, driven lists those whose
        // car controller is enabled, and on trailer lists the Trailer's children in child order.
        return $"{ShownOf(Cameras.Concat(new[] { "RccCanvas", "BikeCanvas", "PlaneCanvas", "Car1", "QuadBike", "Biker", "LoaderTruck", "Jahaaz", "PlaneGate", "CarLights", "QuadLight", "BikeLights", "TruckLights", "PlaneRain" }).ToArray())}"
            + $" | target {spawn.myRccCam.playerCar?.name ?? "-"} | slide {spawn.Slider_of_Truck.GetInteger("slide")} door {spawn.Door_Of_Plane.GetInteger("planeDoor")}"
            + $" | kinematic {Kinematic()} | bodiless {Names(v => Shown(v) && !Get<Rigidbody>(v))}"
            + $" | driven {Names(v => Shown(v) && Get<RCC_CarControllerV3>(v) && Get<RCC_CarControllerV3>(v).enabled)}"
            + $" | on trailer {(trailer.childCount == 0 ? "-" : string.Join(" ", Enumerable.Range(0, trailer.childCount).Select(i => trailer.GetChild(i).name)))}"
            + $" | at {(at.Count == 0 ? "-" : string.Join(" ", at))} | checkpoints {string.Join(" ", checkpoints.DefaultIfEmpty("-"))}"
            + $" | time {Get<UnityEngine.UI.Text>("TimeLabel").text}";
    }

    [Fact]
    public void Each_level_sets_up_its_vehicles_cameras_and_timer()
    {
        // Each entry pairs the Setup line right after loading with the cameras and kinematic
        // vehicles four seconds later. Levels 7 to 9 start in TruckInnerCam and have moved to
        // BikeCam or MainCam by then.
        var expected = new (string start, string after4s)[]
        {
            ("MainCam RccCanvas Car1 LoaderTruck Jahaaz PlaneGate CarLights | target Car1 | slide 1 door 0 | kinematic Jahaaz | bodiless - | driven Car1 | on trailer - | at - | checkpoints - | time 60",
             "MainCam | Jahaaz"),
            ("MainCam RccCanvas Car1 QuadBike LoaderTruck Jahaaz PlaneGate QuadLight | target QuadBike | slide 1 door 0 | kinematic Car1 Jahaaz | bodiless - | driven QuadBike | on trailer - | at Car1@Car1OnTruck | checkpoints - | time 45",
             "MainCam | Car1 Jahaaz"),
            ("BikeCam BikeCanvas Car1 QuadBike Biker LoaderTruck Jahaaz PlaneGate BikeLights | target - | slide 1 door 0 | kinematic Car1 QuadBike Jahaaz | bodiless - | driven - | on trailer - | at Car1@Car1OnTruck QuadBike@QuadOnTruck | checkpoints - | time 60",
             "BikeCam | Car1 QuadBike Jahaaz"),
            ("MainCam RccCanvas Car1 QuadBike Biker LoaderTruck Jahaaz PlaneGate TruckLights | target LoaderTruck | slide 2 door 1 | kinematic Jahaaz | bodiless Car1 QuadBike Biker | driven LoaderTruck | on trailer Biker Car1 QuadBike | at Car1@Car1OnTruck QuadBike@QuadOnTruck Biker@BikerOnTruck | checkpoints - | time 100",
             "MainCam | Jahaaz"),
            ("PlaneCam PlaneCanvas LoaderTruck Jahaaz PlaneGate PlaneRain | target - | slide 0 door 2 | kinematic - | bodiless - | driven - | on trailer - | at - | checkpoints obj1 | time 95",
             "PlaneCam | -"),
            ("MainCam RccCanvas Car1 QuadBike Biker LoaderTruck Jahaaz | target LoaderTruck | slide 0 door 1 | kinematic Jahaaz | bodiless Car1 QuadBike Biker | driven LoaderTruck | on trailer Biker Car1 QuadBike | at Car1@Car1OnTruck QuadBike@QuadOnTruck Biker@BikerOnTruck LoaderTruck@TruckOnPlane Jahaaz@PlaneParking | checkpoints - | time 133",
             "MainCam | Jahaaz"),
            ("TruckInnerCam BikeCanvas Car1 QuadBike Biker LoaderTruck PlaneGate | target - | slide 1 door 0 | kinematic LoaderTruck Trailer2 | bodiless Car1 QuadBike | driven - | on trailer Car1 QuadBike | at Car1@Car1OnTruck QuadBike@QuadOnTruck Biker@BikerOnTruck LoaderTruck@TruckIn2ndCity | checkpoints - | time 58",
             "BikeCam | LoaderTruck Trailer2"),
            ("TruckInnerCam RccCanvas Car1 QuadBike LoaderTruck PlaneGate | target QuadBike | slide 1 door 0 | kinematic LoaderTruck Trailer2 | bodiless Car1 | driven QuadBike | on trailer Car1 | at Car1@Car1OnTruck QuadBike@QuadOnTruck LoaderTruck@TruckIn2ndCity | checkpoints - | time 63",
             "MainCam | LoaderTruck Trailer2"),
            ("TruckInnerCam RccCanvas Car1 LoaderTruck PlaneGate | target Car1 | slide 1 door 0 | kinematic LoaderTruck Trailer2 | bodiless - | driven Car1 | on trailer - | at Car1@Car1OnTruck LoaderTruck@TruckIn2ndCity | checkpoints - | time 60",
             "MainCam | LoaderTruck Trailer2"),
            ("PlaneCam PlaneCanvas LoaderTruck Jahaaz PlaneGate | target - | slide 0 door 2 | kinematic Jahaaz | bodiless - | driven - | on trailer - | at Jahaaz@Plane2ndTo1st | checkpoints obj2 | time 100",
             "PlaneCam | -"),
        };
        // Host.Begin runs before every level so all ten load within one test, and the level number
        // in each pair names the one that failed.
        for (int level = 1; level <= 10; level++)
        {
            Host.Begin();
            ToLevel(level);
            Assert.Equal((level, expected[level - 1].start), (level, Setup()));
            Do("wait 4");
            Assert.Equal((level, expected[level - 1].after4s), (level, $"{ShownOf(Cameras)} | {Kinematic()}"));
        }
    }

    static string Story => Get<UnityEngine.UI.Text>("Story").text;
    static string TimeLeft => Get<UnityEngine.UI.Text>("TimeLabel").text;

    [Fact]
    public void Story_types_out_then_starts_the_level_two_seconds_later()
    {
        // levelNo is set directly instead of through the menu, and scene 2 is then loaded with it.
        MainMenu.levelNo = 3;
        Do("load 2", "wait 1");
        // xUnit's StartsWith takes the expected start first. So this checks that the full story
        // begins with what has been typed after one second, and InRange checks that 8 to 11
        // characters are out by then.
        Assert.StartsWith(Story, "Level 3: placeholder story.");
        Assert.InRange(Story.Length, 8, 11);
        Do("wait 2.1");
        Assert.Equal("Level 3: placeholder story.", Story);
        // At 4.6 seconds after loading, the story panel is still the only one of the three shown.
        // By 5.2 it is gone, the music and Level3 are on, and the level's Timer is enabled.
        Do("wait 1.5");
        Assert.Equal("TextPanel", ShownOf("TextPanel", "Music", "Level3"));
        Do("wait 0.6");
        Assert.Equal("Music Level3", ShownOf("TextPanel", "Music", "Level3"));
        // Of Level1 to Level10, only the chosen level's object is active.
        Assert.Equal("Level3", ShownOf(Enumerable.Range(1, 10).Select(i => "Level" + i).ToArray()));
        Assert.True(Get<TimerTest>("Timer").enabled);
    }

    [Fact]
    public void Skip_starts_the_level_at_once_and_only_once()
    {
        MainMenu.levelNo = 2;
        // Skip is clicked at 3.5 seconds, before the story would start the level by itself, and
        // the clock then holds level 2's full 45 seconds.
        Do("load 2", "wait 3.5", "click Skip");
        Assert.Equal("Music Level2", ShownOf("TextPanel", "Music", "Level2"));
        Assert.Equal("45", TimeLeft);
        // Two seconds later the clock reads 43, so the level started only once. The second click
        // finds no Skip button, which the host writes to Out.
        Do("wait 2", "click Skip");
        Assert.Equal("43", TimeLeft);
        Assert.EndsWith("no button Skip\n", Out);
    }

    [Fact]
    public void Timer_counts_down_and_fails_the_level_once_at_00()
    {
        ToLevel(2);
        Do("wait 1");
        Assert.Equal("44", TimeLeft);
        // After 44.4 seconds time still runs. Another 0.2 seconds pass the end: the label shows 00
        // and time stops.
        Do("wait 43.4");
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal("00", TimeLeft);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("LevelFailPanel"));
        // Time is restarted so the next second runs frames, and the failed-level ad must still
        // appear only once in the whole output.
        Time.timeScale = 1;
        Do("wait 1");
        Assert.Single(Out.Split('\n'), l => l == "ad: ShowLevelFailedAds");
    }

    [Fact]
    public void Pause_stops_time_and_audio_and_resume_undoes_it()
    {
        ToLevel(1);
        Do("click Pause");
        Assert.True(Shown("PausePanel"));
        // Pausing sets timeScale to 0 and pauses the listener, yet the GamePlay source still
        // reports isPlaying.
        Assert.Equal((0f, true, true), (Time.timeScale, AudioListener.pause, Get<AudioSource>("GamePlay").isPlaying));
        Assert.EndsWith("ad: ShowLevelPauseCompleteQuitAds Pause\n", Out);
        Do("click Resume");
        Assert.False(Shown("PausePanel"));
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
    }

    [Fact]
    public void Restart_menu_and_next_leave_the_level_at_normal_speed()
    {
        ToLevel(1);
        Do("click Pause", "click Restart");
        // The two "scene 2" lines are the load by ToLevel and the one by Restart, and time is back
        // at 1.
        Assert.Equal(2, Out.Split('\n').Count(l => l == "scene 2"));
        Assert.Equal(1, Time.timeScale);
        Do("click Pause", "click Menu", "wait 0.1");
        // Menu goes to scene 1 with Loading1.isAds set. Next, after parking, also goes to scene 1,
        // but opens on LevelPanel rather than MainPanel.
        Assert.Equal((1, true, 1f), (Scene, Loading1.isAds, Time.timeScale));
        Assert.True(Shown("MainPanel"));
        ToLevel(1);
        Do("touch Car1 park", "click Next", "wait 0.1");
        Assert.Equal((1, 1f), (Scene, Time.timeScale));
        Assert.Equal("LevelPanel", ShownOf("MainPanel", "LevelPanel"));
    }

    [Fact]
    public void Parking_completes_the_level_and_unlocks_the_next_never_lowering_it()
    {
        ToLevel(1);
        Do("touch Car1 park");
        // Parking stops time, shows the complete panel and requests the ad with "levelcomplete".
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("LevelCompletePanel"));
        Assert.EndsWith("ad: ShowLevelPauseCompleteQuitAds levelcomplete\n", Out);
        // Finishing level 1 saves 2 as the unlocked level. Finishing level 4 while 7 is already
        // saved leaves 7, so the value only ever rises.
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Do("pref levels 7");
        ToLevel(4);
        Do("touch LoaderTruck park");
        Assert.True(Shown("LevelCompletePanel"));
        Assert.Equal(7, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void Truck_or_plane_in_the_water_fails_the_level()
    {
        ToLevel(4);
        Do("touch LoaderTruck water");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("LevelFailPanel"));
        Assert.EndsWith("ad: ShowLevelFailedAds\n", Out);
        ToLevel(5);
        Do("touch Jahaaz water");
        Assert.True(Shown("LevelFailPanel"));
    }

    [Fact]
    public void Truck_at_the_cam_trigger_switches_to_the_plane_interior_camera()
    {
        ToLevel(6);
        Do("touch LoaderTruck cam");
        Assert.Equal("InnerPlaneCam", ShownOf("MainCam", "InnerPlaneCam"));
    }

    [Fact]
    public void Hints_hide_three_seconds_after_the_start()
    {
        MainMenu.levelNo = 1;
        Do("load 2", "wait 2.9");
        Assert.Equal("Arrows Hand", ShownOf("Arrows", "Hand"));
        Do("wait 0.2");
        Assert.Equal("", ShownOf("Arrows", "Hand"));
    }

    [Fact]
    public void Night_levels_flash_lightning_and_day_levels_do_not()
    {
        ToLevel(1);
        Assert.Equal("NightLight Bg1 CarRain", ShownOf("NightLight", "DayLight", "Bg1", "Bg2", "CarRain", "QuadRain", "BikeRain", "TruckRain"));
        Assert.Equal("NightSky", RenderSettings.skybox.name);
        bool flashed = false;
        // Up to 9 * 64 steps of 1/64 second, nine seconds in all, stopping at the first frame
        // SkyLight is shown. Level 7 then gets the same nine seconds with no thunder.
        for (int frame = 0; frame < 9 * 64 && !flashed; frame++)
        {
            Do("wait 0.015625");
            flashed = Shown("SkyLight");
        }
        Assert.True(flashed);
        Assert.True(Get<AudioSource>("Thunder").isPlaying);
        ToLevel(7);
        Assert.Equal("DayLight Bg2", ShownOf("NightLight", "DayLight", "Bg1", "Bg2", "CarRain", "QuadRain", "BikeRain", "TruckRain"));
        Assert.Equal("DaySky", RenderSettings.skybox.name);
        Do("wait 9");
        Assert.False(Get<AudioSource>("Thunder").isPlaying);
    }

    [Fact]
    public void Quad_rider_sits_on_levels_2_and_8_and_follows_the_buttons()
    {
        ToLevel(2);
        var rider = Get<Animation>("QuadRider");
        Assert.True(rider.IsPlaying("Sitting"));
        foreach (var move in new[] { "LeftTurn", "RightTurn", "LeftBack", "RightBack" })
        {
            Do("click " + move);
            Assert.True(rider.IsPlaying(move), move);
        }
        Get<AnimControler>("QuadControls").pointerDownMethod("LeftBack");
        Assert.True(rider.IsPlaying("RightBack"));
        Do("click Release");
        Assert.True(rider.IsPlaying("Idle"));
        ToLevel(3);
        // Level 3 is neither 2 nor 8, so its rider starts in Idle rather than Sitting.
        Assert.True(Get<Animation>("QuadRider").IsPlaying("Idle"));
    }

    [Fact]
    public void Passenger_walks_then_boards_the_nearer_door_and_is_hidden_nine_seconds_later()
    {
        ToLevel(6);
        // At 0.5 units a second, one second of walking moves the passenger 0.5 along z, checked to
        // three decimals.
        Get<Move>("Passenger").speedMoving = 0.5f;
        float z = Obj("Passenger").transform.position.z;
        Do("wait 1");
        Assert.Equal(0.5, Obj("Passenger").transform.position.z - z, 3);
        Assert.True(Get<Animation>("Passenger").IsPlaying("climbdown"));
        Do("touch Passenger down", "wait 4");
        var boarding = Get<PassengerScript>("Passenger");
        // Four seconds after the down trigger, the boarding script has taken over from Move with
        // moveToward 0, and the passenger is parented to Bus.
        Assert.Equal((true, false, 0, "Bus"), (boarding.enabled, Get<Move>("Passenger").enabled, boarding.moveToward, Obj("Passenger").transform.parent?.name));
        Assert.True(Get<Animation>("Passenger").IsPlaying("walk"));
        // 4 + 4.9 = 8.9 and then 9.1 seconds after the trigger bracket the nine-second hide.
        Do("wait 4.9");
        Assert.True(Shown("Passenger"));
        Do("wait 0.2");
        Assert.False(Shown("Passenger"));
    }

    [Fact]
    public void Releasing_R_reloads_the_scene()
    {
        ToLevel(1);
        // Releasing R reloads scene 2, which gives a second "scene 2" line and shows the story
        // panel again.
        Do("key R");
        Assert.Equal(2, Out.Split('\n').Count(l => l == "scene 2"));
        Assert.True(Shown("TextPanel"));
    }

    [Fact]
    public void Scenery_turns_and_particles_hide()
    {
        ToLevel(1);
        Assert.False(Shown("Particles"));
        float fan = Obj("Fan").transform.localEulerAngles.y;
        Do("wait 0.015625");
        // The fan turns 30 degrees in one 1/64-second frame, which is 1920 degrees a second. The %
        // 360 matches the 0 to 360 range of localEulerAngles.
        Assert.Equal((fan + 30) % 360, Obj("Fan").transform.localEulerAngles.y);
        ToLevel(5);
        float ring = Obj("Ring").transform.localEulerAngles.y;
        Do("wait 0.5");
        // The ring turns 64 degrees in half a second, 128 degrees a second, about y only.
        Assert.Equal(new Vector3(0, ring + 64, 0), Obj("Ring").transform.localEulerAngles);
    }

    [Fact]
    public void Mouse_turns_the_interior_camera_with_pitch_clamped()
    {
        ToLevel(6);
        Do("touch LoaderTruck cam", "mouse 1 2");
        // One mouse unit turns 15 degrees: 1 across gives yaw 15, and 2 up gives pitch -30, stored
        // wrapped as 330.
        Assert.Equal(new Vector3(330, 15, 0), Obj("InnerPlaneCam").transform.localEulerAngles);
        Do("mouse 0 10");
        // Ten more units would reach -180, but pitch stops at -60, shown as 300, and the yaw stays
        // at 15.
        Assert.Equal(new Vector3(300, 15, 0), Obj("InnerPlaneCam").transform.localEulerAngles);
    }
}
