/*
 * Checks the flight missions through the text commands given to Do. Mission saves the level under
 * the "Level" preference and then loads scene 3. Setup folds the loaded scene into one line: the
 * shown planes and their start points, the mission objects and weapon buttons, the throttle, the
 * hint and the clock. The table test can then compare a whole mission as one string, while the
 * other tests follow one mission over time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 28 to 31: the flight missions, set up from the saved "Level".</summary>
public class FlightTests : Play
{
    /// <summary>
    /// The preference is set before the load because the scene is set up from it. A level number
    /// outside the table still loads.
    /// </summary>
    static void Mission(int level) => Do($"pref Level {level}", "load 3");

    static string TimeLeft => Get<Text>("TimeText").text;

    /// <summary>What PlayUI set up, in one line, with the clock one second in.</summary>
    static string Setup()
    {
        // Only shown planes are listed, in this array's order. A plane gets "@StartPositionN" only
        // when both its position and its Euler angles equal that start point's exactly, and
        // otherwise shows its bare name. For example, mission 3 gives plain "AirPlane2", but
        // mission 4 gives "AirPlane2@StartPosition1".
        var planes = new[] { "AirPlane", "AirPlane2", "AirPlane3" }.Where(Shown).Select(p =>
        {
            var start = Enumerable.Range(0, 3).Select(i => "StartPosition" + i)
                .FirstOrDefault(s => Obj(s).transform.position.Equals(Obj(p).transform.position) && Obj(s).transform.localEulerAngles.Equals(Obj(p).transform.localEulerAngles));
            return start == null ? p : $"{p}@{start}";
        });
        var hint = Get<Text>("Text");
        string shown = ShownOf(Enumerable.Range(0, 15).Select(i => $"Level[{i}]").Concat(new[] { "Bullets", "Bullets2", "FireButton", "BombButton" }).ToArray());
        string hands = ShownOf("HandUpAnimated", "HandDownAnimated");
        // The hint text and font size are read only while InstructionImage is shown; otherwise
        // this part is "-". TrimEnd drops the space left over when neither hand is shown.
        string text = Shown("InstructionImage") ? $"\"{hint.text}\" {hint.fontSize} {hands}".TrimEnd() : "-";
        // Planes, objects and hint are read before this wait, but the throttle and the clock after
        // it. So the clock has already counted down once, as the 119 in mission 1's line shows.
        Do("wait 1");
        return $"{string.Join(" ", planes)} {shown} throttle {Get<Slider>("SpeedSlider").value} | hint {text} | clock {TimeLeft}";
    }

    [Fact]
    public void Each_mission_sets_up_its_level_plane_buttons_hint_and_clock()
    {
        var expected = new[]
        {
            "AirPlane Level[0] throttle 0 | hint \"Move the throttle full up\" 14 HandUpAnimated | clock 119",
            "AirPlane Level[1] throttle 0 | hint - | clock 119",
            "AirPlane2 Level[5] Bullets Bullets2 FireButton throttle 0 | hint \"Enemy base found, Move fast and destroy it\" 25 | clock 179",
            "AirPlane2@StartPosition1 Level[6] Bullets Bullets2 FireButton throttle 0.3 | hint \"Multiple Enemy bases found, Destroy them immediately\" 20 | clock 199",
            "AirPlane Level[3] throttle 0 | hint - | clock 129",
            "AirPlane Level[4] throttle 0 | hint - | clock 179",
            "AirPlane3 Level[10] throttle 0 | hint - | clock 119",
            "AirPlane3 Level[11] throttle 0 | hint - | clock 129",
            "AirPlane2 Level[8] Bullets Bullets2 FireButton throttle 0 | hint \"Multiple Enemy bases found, Destroy them immediately\" 20 | clock 179",
            "AirPlane2@StartPosition2 Level[7] throttle 0.3 | hint - | clock 129",
            "AirPlane2@StartPosition1 Level[9] Bullets Bullets2 FireButton throttle 0.3 | hint \"Multiple Enemy bases found, Destroy them immediately\" 20 | clock 199",
            "AirPlane@StartPosition0 Level[2] throttle 0.3 | hint - | clock 109",
            "AirPlane3 Level[12] BombButton throttle 0 | hint \"Enemy's Submarine is in your waters, Destroy immediately\" 18 | clock 129",
            "AirPlane2 Level[13] Bullets Bullets2 FireButton throttle 0 | hint \"Enemy's Ships is in your waters, Destroy them\" 22 | clock 179",
            "AirPlane Level[14] throttle 0 | hint - | clock 199",
        };
        // Mission numbers and Level objects do not run in step: mission 3 shows Level[5] and
        // mission 12 shows Level[2]. Each expected line is therefore tied to its mission only by
        // index level - 1.
        for (int level = 1; level <= 15; level++)
        {
            Host.Begin();
            Mission(level);
            // Comparing (level, line) pairs makes a failure name the mission that differed.
            Assert.Equal((level, expected[level - 1]), (level, Setup()));
        }
    }

    [Fact]
    public void Hint_hides_after_five_seconds_with_its_hand()
    {
        Mission(1);
        // Waiting 4.9 and then 0.2 seconds brackets the five-second mark. The image and its hand
        // are up just before it and both gone just after.
        Do("wait 4.9");
        Assert.Equal("InstructionImage HandUpAnimated", ShownOf("InstructionImage", "HandUpAnimated"));
        Do("wait 0.2");
        Assert.Equal("", ShownOf("InstructionImage", "HandUpAnimated"));
    }

    [Fact]
    public void Clock_counts_down_to_zero_then_fails_once_and_mutes()
    {
        Mission(12);
        // Mission 12's clock reads 109 one second in. After 109.9 seconds it shows 1 with time
        // still running, and 0.2 seconds more take it to 0, stop time and mute the audio.
        Do("wait 109.9");
        Assert.Equal(("1", 1f), (TimeLeft, Time.timeScale));
        Do("wait 0.2");
        Assert.Equal(("0", 0f, 0f), (TimeLeft, Time.timeScale, AudioListener.volume));
        Assert.True(Shown("LevelFail"));
        // Two seconds later the clock still reads 0 rather than going below it.
        Do("wait 2");
        Assert.Equal("0", TimeLeft);
    }

    [Fact]
    public void A_level_that_matches_no_mission_still_counts_down()
    {
        // Level 16 is past the fifteen missions of the table test, yet the clock still reads 119
        // after one second, as in mission 1.
        Mission(16);
        Do("wait 1");
        Assert.Equal("119", TimeLeft);
    }

    [Fact]
    public void Gear_button_toggles_the_wheels()
    {
        Mission(2);
        // Each click flips the Animator's WheelClose flag, so a second click brings it back to
        // false.
        Do("click Gear");
        Assert.True(Get<Animator>("AirPlane").GetBool("WheelClose"));
        Do("click Gear");
        Assert.False(Get<Animator>("AirPlane").GetBool("WheelClose"));
    }

    [Fact]
    public void Bomb_button_drops_the_bomb_and_its_camera()
    {
        Mission(13);
        Do("click DropBomb");
        // Only active objects with no parent and a name starting with Bomb are listed. So both the
        // bomb and its camera must be detached and active, and the plane must no longer have a
        // child named Bomb.
        Assert.Equal(new[] { "Bomb", "BombViewCam" },
            Engine.Objects.Where(o => o.transform.parent == null && o.name.StartsWith("Bomb") && o.activeSelf).Select(o => o.name));
        Assert.Null(Obj("AirPlane3").transform.Find("Bomb"));
    }
}
