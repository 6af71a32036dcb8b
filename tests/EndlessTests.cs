/*
 * Plays the Endless scene through the Play helpers' scripted steps ("tap x y", "aim name", "drag",
 * "wait seconds", plus Fire, HoldFire and Zoom) and checks the results in the scene, the drawn GUI
 * and the FrameLoop log. The checks cover spawn points, respawn timing, scoring, magazine sizes,
 * zoom, the pause menu, rockets draining health and the game-over screen. Tests that set
 * PlayerPrefs call Fresh and then Open so that the scene starts from those values.
 */
using UnityEngine;
using Xunit;

public class EndlessTests : Play
{
    /// <summary>
    /// Screen points of the Endless pause button and its dialog buttons; the game-over dialog's
    /// restart is pressed at 870 instead of 940.
    /// </summary>
    const string Pause = "tap 1230 50", Menu = "tap 360 340", Resume = "tap 620 340", Restart = "tap 940 340", RestartAfterGameOver = "tap 870 340";
    /// <summary>
    /// Each spawned clone is expected at Enemy_Origin_pt as soon as the scene starts.
    /// </summary>
    static readonly string[] spawned = { "Enemy1(Clone)", "Enemy2(Clone)", "Enemy3(Clone)", "EnemyMarine(Clone)", "HeliStandingEnemy(Clone)" };

    [Fact]
    public void SpawnerKeepsFiveEnemiesAndTheRocketSoldierOnTop()
    {
        Start("Endless");
        foreach (var name in spawned)
            Assert.Equal(GameObject.Find("Enemy_Origin_pt").transform.position, GameObject.Find(name).transform.position);
        // The rocket soldier must first appear between 2.9 and 3.1 seconds.
        Do("wait 2.9");
        Assert.False(GameObject.Find("TopEnemy(Clone)"));
        Do("wait 0.2");
        Assert.Equal(GameObject.Find("E_RG Top Position_1").transform.position, GameObject.Find("TopEnemy(Clone)").transform.position);

        var enemy = GameObject.Find("Enemy1(Clone)");
        // The kept reference turns false once its object is destroyed, even though a new clone
        // with the same name appears. Destruction falls between 2.43 and 2.48 s after the shot,
        // and the replacement follows within 0.02 s.
        Do("aim Enemy1(Clone)", Fire, "wait 2.43");
        Assert.True(enemy);
        Do("wait 0.05");
        Assert.False(enemy);
        Assert.False(GameObject.Find("Enemy1(Clone)"));
        Do("wait 0.02");
        Assert.True(GameObject.Find("Enemy1(Clone)"));

        Do("aim TopEnemy(Clone)", Fire, "wait 1.55");
        // The top enemy is gone 1.55 s after the shot and returns between 5.45 s (1.55 + 3.9) and
        // 5.65 s.
        Assert.False(GameObject.Find("TopEnemy(Clone)"));
        Do("wait 3.9");
        Assert.False(GameObject.Find("TopEnemy(Clone)"));
        Do("wait 0.2");
        Assert.True(GameObject.Find("TopEnemy(Clone)"));
    }

    [Fact]
    public void GunnerScoresReloadsThirtyZoomsAndPauses()
    {
        Fresh();
        PlayerPrefs.SetInt("bestScore", 7);
        Open("Endless");
        Assert.True(Shows("Score : 0") && Shows("Best : 7"));
        Do("aim Enemy1(Clone)", Fire, "wait 0.1");
        Assert.True(Shows("Score : 10"));

        var view = Find<Transform>("Main Camera");
        float pitch = view.forward.y;
        // Dragging 20 pixels up must tilt the view up by more than 0.5 in forward.y.
        Do("drag 0 20");
        Assert.True(view.forward.y > pitch + 0.5f);
        Do(HoldFire + " 12");
        Assert.Equal(2, Logged("sound Reload"));
        // Counts start at the head of the log, so the first ten include any shots already logged.
        // Thirty more fall between the first and second reload.
        int reload = FrameLoop.log.IndexOf("sound Reload"), next = FrameLoop.log.LastIndexOf("sound Reload");
        Assert.Equal(10, FrameLoop.log.GetRange(0, reload).FindAll(l => l == "sound Fire").Count);
        Assert.Equal(30, FrameLoop.log.GetRange(reload, next - reload).FindAll(l => l == "sound Fire").Count);

        // The 4-second wait lets the reload end before zooming; Endless unzooms to 40, not 35 as
        // in the levels.
        Do("wait 4", Zoom);
        Assert.Equal(10f, view.camera.fieldOfView);
        Do(Zoom);
        Assert.Equal(40f, view.camera.fieldOfView);

        Do(Pause, "wait 0.1");
        Assert.True(Shows("Paused") && Shows("texMenu") && Shows("texResume") && Shows("texRestart"));
        Assert.Equal(0f, AudioListener.volume);
        Do(Resume, "wait 0.1");
        Assert.False(Shows("Paused"));
        Assert.Equal(1f, AudioListener.volume);
        Do(Pause, Restart, "wait 0.1");
        // Two logged loads: the one from opening the scene and the one from Restart.
        Assert.Equal(2, Logged("load scene -1 Endless"));
        Do(Pause, Menu);
        Assert.Equal(0, Application.loadedLevel);

        Fresh();
        PlayerPrefs.SetString("SoundOn", "False");
        Open("Endless");
        // With SoundOn "False", resuming leaves the volume at 0 instead of restoring 1.
        Do(Pause, Resume, "wait 0.1");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void HeliEnemyDiesOnTheFifthHit()
    {
        Start("Endless");
        var heli = GameObject.Find("HeliStandingEnemy(Clone)");
        // Four hits leave the heli enemy alive and unscored; the fifth scores 30, and a sixth adds
        // nothing.
        for (int hit = 1; hit <= 4; hit++)
            Do("aim HeliStandingEnemy(Clone)", Fire, "wait 0.2");
        Assert.True(Shows("Score : 0"));
        Assert.False(heli.animation.isPlaying);

        Do(Fire, "wait 0.2");
        Assert.True(Shows("Score : 30"));
        Assert.True(heli.animation.IsPlaying("Daying_on_belt"));
        Do(Fire, "wait 0.2");
        Assert.True(Shows("Score : 30"));
    }

    [Fact]
    public void RocketsShakeAndDrainHealthUntilGameOver()
    {
        Fresh();
        PlayerPrefs.SetInt("bestScore", 5);
        Open("Endless");
        // After 8.1 s, one rocket has exploded and the player is shaking (y above 0); 0.3 s later
        // the player sits at y -0.03.
        Do("aim Enemy1(Clone)", Fire, "drag 0 20", "wait 8.1");
        Assert.Equal(1, Logged("particles explosion"));
        Assert.Equal(1, Logged("sound Explosion"));
        Assert.Equal(900f, GameManager.MAX_HEALTH);
        Assert.True(GameObject.Find("Player").transform.localPosition.y > 0f);
        Do("wait 0.3");
        Assert.Equal(-0.03f, GameObject.Find("Player").transform.localPosition.y, 4);
        Assert.True(Screen.lockCursor);

        // By 45 s more, ten explosions have ended the game; best rises from 5 to the 10 scored by
        // the single kill.
        Do("wait 45");
        Assert.Equal(10, Logged("particles explosion"));
        Assert.True(Shows("Game Over") && Shows("texMenu") && Shows("texRestart"));
        Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
        Assert.False(GameObject.Find("Gun"));
        Assert.False(Screen.lockCursor);
        Assert.False(Find<CameraRotation>("Main Camera").enabled);
        // After game over, the camera keeps sinking.
        float height = Find<Transform>("Main Camera").localPosition.y;
        Do("wait 1");
        Assert.True(Find<Transform>("Main Camera").localPosition.y < height);

        Do(RestartAfterGameOver, "wait 0.1");
        Assert.Equal(2, Logged("load scene -1 Endless"));
        Assert.True(Shows("Best : 10"));
    }

    [Fact]
    public void GameOverKeepsAHigherBestScore()
    {
        Fresh();
        PlayerPrefs.SetInt("bestScore", 50);
        Open("Endless");
        Do("aim Enemy1(Clone)", Fire);
        // A zero maximum health forces game over on the next frame; the 10 scored stays below the
        // best of 50, so that best is kept.
        GameManager.MAX_HEALTH = 0f;
        Do("wait 0.1");
        Assert.True(Shows("Game Over"));
        Assert.Equal(50, PlayerPrefs.GetInt("bestScore"));
    }
}
