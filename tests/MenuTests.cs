/*
 * Checks the splash and menu scenes, 0 and 1, through the text commands given to Do. The tests
 * read the shown panels, the audio, the ad requests and links written to Out, and the static
 * MainMenu fields. Most tests start with ToMenu, click buttons by name and then compare which of a
 * set of panels are shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 12: the splash and the menu.</summary>
public class MenuTests : Play
{
    static MainMenu Menu => Get<MainMenu>("Menu");

    [Fact]
    public void Splash_loads_the_menu_after_three_seconds_at_normal_speed()
    {
        // Time is stopped before the splash loads, yet the splash still moves on between 2.9 and
        // 3.1 seconds and leaves timeScale at 1.
        Time.timeScale = 0;
        Do("load 0", "wait 2.9");
        Assert.Equal(0, Scene);
        Do("wait 0.2");
        Assert.Equal(1, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Menu_opens_on_the_main_panel_with_large_banners_hidden_and_sound_from_volume()
    {
        // Muting the listener before the menu opens leaves soundNo at 0.
        AudioListener.volume = 0;
        ToMenu();
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("LevelPanel"));
        Assert.Contains("ad: HideAdmobLargeBannerAtBottomLeft\nad: HideAdmobLargeBannerAtBottomRight", Out);
        Assert.Equal(0, MainMenu.soundNo);
    }

    [Fact]
    public void Menu_buttons_move_between_panels()
    {
        ToMenu();
        Do("click Play");
        Assert.Equal("LevelPanel", ShownOf("MainPanel", "LevelPanel"));
        Assert.True(Get<AudioSource>("Menu").isPlaying);
        Do("click BackFromLevel");
        Assert.Equal("MainPanel", ShownOf("MainPanel", "LevelPanel"));
        Assert.EndsWith("ad: ShowUnityVungleFB_IntersitialAds\n", Out);
        Do("click Missions");
        Assert.True(Shown("MissionsPanel"));
        // Challenging sets night mode and opens QuitDialog in place of MissionsPanel. Checkpoint,
        // reached again through Missions, sets day mode.
        Do("click Challenging");
        Assert.Equal(MainMenu.mode.night, MainMenu.myMode);
        Assert.Equal("QuitDialog", ShownOf("QuitDialog", "MissionsPanel"));
        Do("click BackFromWeapon", "click Missions", "click Checkpoint");
        Assert.Equal(MainMenu.mode.day, MainMenu.myMode);
        Do("click No", "click Cars");
        Assert.Equal("CarPanel", ShownOf("MainPanel", "QuitDialog", "CarPanel"));
        Do("click BackFromCar");
        Assert.Equal("MainPanel", ShownOf("MainPanel", "CarPanel"));
    }

    [Fact]
    public void Menu_strings_are_matched_trimmed_and_lowercased_and_others_only_click()
    {
        ToMenu();
        // "garage" matches no menu entry, so only the menu sound plays and the five panels stay as
        // they were.
        Menu.MenuSelection("garage");
        Assert.True(Get<AudioSource>("Menu").isPlaying);
        Assert.Equal("MainPanel", ShownOf("MainPanel", "LevelPanel", "QuitDialog", "CarPanel", "MissionsPanel"));
        // Surrounding spaces and upper case are ignored, so this acts as the Play button.
        Menu.MenuSelection("  PLAY ");
        Assert.Equal("LevelPanel", ShownOf("MainPanel", "LevelPanel"));
    }

    [Fact]
    public void Choosing_a_level_shows_the_loading_screen_and_activates_gameplay_after_three_seconds()
    {
        ToMenu();
        Do("click Play", "click Level2");
        // Choosing Level2 stores 2 in levelNo and shows the loading screen. Scene 2 follows
        // between 2.9 and 3.1 seconds later.
        Assert.Equal(2, MainMenu.levelNo);
        Assert.Equal("LoadingScreen", ShownOf("LoadingScreen", "LevelPanel"));
        Assert.Contains("ad: ShowAdmobLargeBannerAtBottomRight\nad: ShowAdmobLargeBannerAtBottomLeft", Out);
        Do("wait 2.9");
        Assert.Equal(1, Scene);
        Do("wait 0.2");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void Sound_on_mutes_and_sound_off_unmutes()
    {
        ToMenu();
        Do("click SoundOn");
        Assert.Equal((0f, 0), (AudioListener.volume, MainMenu.soundNo));
        Do("click SoundOff");
        Assert.Equal((1f, 1), (AudioListener.volume, MainMenu.soundNo));
    }

    [Fact]
    public void Links_open_their_addresses()
    {
        ToMenu();
        Do("click RateUs", "click More", "click Policy");
        // Only output lines starting with "open: " are compared, in click order.
        Assert.Equal(new[]
        {
            "open: https://play.google.com/store/apps/details?id=com.example.real.car.parking.master.games",
            "open: https://play.google.com/store/apps/developer?id=ValviVia",
            "open: http://valvivia.blogspot.com/2018/09/policy-content-guidelines.html",
        }, Out.Split('\n').Where(l => l.StartsWith("open: ")));
    }

    [Fact]
    public void Escape_or_quit_on_the_main_panel_opens_the_quit_dialog_and_yes_quits()
    {
        ToMenu();
        Do("key Escape");
        Assert.True(Shown("QuitDialog"));
        Do("click No");
        Assert.False(Shown("QuitDialog"));
        Do("click Quit", "click Yes");
        // Yes sets Engine.quit and writes "quit" as the last output line.
        Assert.True(Engine.quit);
        Assert.EndsWith("quit\n", Out);
    }

    [Fact]
    public void Escape_on_another_panel_does_nothing()
    {
        ToMenu();
        Do("click Play", "key Escape");
        Assert.False(Shown("QuitDialog"));
    }

    [Fact]
    public void Saved_levels_unlock_their_lock_overlays()
    {
        Do("pref levels 4");
        ToMenu();
        Do("click Play");
        // Range(2, 10) names Lock2 to Lock11. With levels at 4, Lock2 to Lock4 are hidden and
        // Lock5 onward stay shown.
        Assert.Equal("Lock5 Lock6 Lock7 Lock8 Lock9 Lock10 Lock11",
            ShownOf(Enumerable.Range(2, 10).Select(i => "Lock" + i).ToArray()));
    }

    [Fact]
    public void Small_banners_show_with_the_main_panel_and_hide_without_it()
    {
        ToMenu();
        Assert.Contains("ad: ShowAdmobSmallBannerTopLeft\nad: ShowAdmobSmallBannerTopRight", Out);
        Do("click Play");
        Assert.EndsWith("ad: HideAdmobSmallBannerAtTopRight\nad: HideAdmobSmallBannerAtTopLeft\n", Out);
    }

    [Fact]
    public void Loading_screen_restarts_time()
    {
        ToMenu();
        Do("click Play");
        // Time is stopped after Play, and choosing a level starts it again.
        Time.timeScale = 0;
        Do("click Level1");
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(2, "quad2", "biker2")]
    [InlineData(7, null, null)]
    public void Car_panel_puts_the_chosen_textures_on_quad_and_biker(int car, string quad, string biker)
    {
        ToMenu();
        Get<CarSelection>("CarPanel").carNumber = car;
        Do("click Cars");
        Assert.Equal(quad, Get<Renderer>("Quad").material.mainTexture?.name);
        Assert.Equal(biker, Get<Renderer>("Biker").material.mainTexture?.name);
    }

    [Fact]
    public void Colour_follows_the_sliders()
    {
        ToMenu();
        Do("click Cars", "slide RedSlider 0.25", "slide GreenSlider 0.5", "slide BlueSlider 0");
        var color = Get<ColorPickerBySliders>("CarPanel").color;
        // Slider values become the r, g and b channels as they are, and alpha stays 1.
        Assert.Equal((0.25f, 0.5f, 0f, 1f), (color.r, color.g, color.b, color.a));
    }
}
