/*
 * Drives the menu scene with scripted taps and waits, then checks what the last frame drew, what
 * was logged and which level loaded. Each test begins with Start, which resets static menu state
 * and loads the scene. Do then runs commands and fails if any log line mentions an exception.
 * Ground and Mission1 share one tap point because they are pressed on different pages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    const string Play = "tap 1100 370", Ground = "tap 300 250", Vehicle = "tap 800 250", Heli = "tap 600 500",
        BackToMenu = "tap 100 640", Back = "tap 50 350", NextPage = "tap 1230 350", Mission1 = "tap 300 250", Mission2 = "tap 660 250";

    /// <summary>
    /// Looks for a "Lock"-styled element covering the point in the last drawn frame, so it reflects
    /// the overlay as shown rather than saved progress.
    /// </summary>
    static bool Locked(float x, float y) => GUI.drawn.Any(d => d.style == "Lock" && d.rect.Contains(new Vector2(x, y)));

    [Fact]
    public void MainMenuOpensBattlefieldsAndStoreAndShowsAds()
    {
        Start("Menu");
        Assert.Equal(1, Logged("ad display YOUR_AD_SECTION_ID loaded"));
        Assert.Contains("ad banner YOUR_ADMOB_BANNER_UNIT_ID loaded (Banner, Bottom)", FrameLoop.log);

        Do("tap 1100 460", "tap 1100 560");
        Assert.Contains(FrameLoop.log, l => l.StartsWith("open market://details?id="));
        Assert.Contains(FrameLoop.log, l => l.StartsWith("open https://play.google.com/store/apps/developer?id="));

        Do(Play, "wait 0.1");
        Assert.True(Shows("Select Battlefield"));
        Assert.False(Shows("Play"));
        Assert.True(AudioListener.pause);

        Do(Ground, Mission1, "wait 0.1");
        // Open skips Fresh, so static menu state survives the return and the banner line must
        // still be logged only once.
        Open("Menu");
        Assert.Equal(1, Logged("ad banner YOUR_ADMOB_BANNER_UNIT_ID loaded (Banner, Bottom)"));
    }

    [Fact]
    public void BattlefieldsOpenTheirPagesAndBackReturnsToTheMainMenu()
    {
        foreach (var (mode, page) in new[] { (Ground, "Ground Mode"), (Vehicle, "Vehicle Mode"), (Heli, "Heli Mode") })
        {
            Start("Menu");
            Do(Play, mode, "wait 0.1");
            Assert.True(Shows(page));
            Assert.False(Shows("Select Battlefield"));
        }

        Start("Menu");
        Do(Play, BackToMenu, "wait 0.1");
        Assert.True(Shows("Play"));
        Assert.False(Shows("Select Battlefield"));
    }

    [Fact]
    public void LevelPagesTurnAndOpenMissionsLoadTheirLevelThroughLoading()
    {
        Start("Menu");
        Do(Play, Ground, NextPage, "wait 0.1");
        Assert.True(Shows("Vehicle Mode"));
        Do(NextPage, NextPage, "wait 0.1");
        Assert.True(Shows("Heli Mode"));
        Do(Back, Back, "wait 0.1");
        Assert.True(Shows("Ground Mode"));

        Assert.True(Locked(660, 250));
        // Setting the pref and waiting one frame is enough to clear the lock, so the lock is read
        // from prefs while the page is drawn.
        PlayerPrefs.SetInt("level2", 1);
        Do("wait 0.1");
        Assert.False(Locked(660, 250));
        Do(Mission2, "wait 0.1");
        // Skip(1) drops the menu's own load from Start, leaving the Loading scene followed by
        // Level3.
        Assert.Equal(new[] { "load scene 1 Loading", "load scene 3 Level3" }, FrameLoop.log.Where(l => l.StartsWith("load")).Skip(1));
        Assert.True(Shows("Killed:0/8"));

        Start("Menu");
        Do(Play, Heli, Mission1, "wait 0.1");
        Assert.Equal(10, Application.loadedLevel);

        Start("Menu");
        Do(Play, Ground, Back, "wait 0.1");
        Assert.True(Shows("Select Battlefield"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void LockedMissionsShowTheLockAndIgnorePresses()
    {
        Start("Menu");
        Do(Play, Vehicle, "wait 0.1");
        Assert.True(Locked(660, 250));

        Do(Mission2, "tap 660 500", "wait 0.1");
        // Level 0 is still loaded, so neither tap on the locked page started a load.
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shows("Vehicle Mode"));
    }
}
