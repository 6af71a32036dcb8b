using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes afresh and plays them with the example's commands.</summary>
public abstract class Play
{
    protected const string Fire = "tap 1180 580", HoldFire = "hold 1180 580", Zoom = "tap 1220 330";

    /// <summary>Clears the engine and the game's static state, so each test starts as the program does.</summary>
    protected static void Fresh()
    {
        FrameLoop.Reset();
        MenuController.isMainMenu = true;
        MenuController.isModeSelection = MenuController.isLevelSelection = false;
        MenuController.pageNo = 1;
        typeof(MenuController).GetField("IsMenuAd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        MenuController.bannerView = null;
        GameManagerNew.isSnipper = GameManager.isSnipper = RocketSoldierAI.isRocketFire = false;
        Scenes.Register();
    }

    protected static void Open(string scene)
    {
        FrameLoop.Load(scene);
        FrameLoop.Step();
    }

    protected static void Start(string scene)
    {
        Fresh();
        Open(scene);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Execute(command);
        Assert.DoesNotContain(FrameLoop.log, line => line != null && line.Contains("Exception"));
    }

    /// <summary>Whether the last frame drew this text, texture or style.</summary>
    protected static bool Shows(string what) => GUI.drawn.Any(d => d.text == what || d.texture == what || d.style == what);

    protected static int Logged(string line) => FrameLoop.log.Count(l => l == line);

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
