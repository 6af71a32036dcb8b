/*
 * Plays numbered campaign levels, mostly level 2, through the Play helpers and checks the HUD,
 * firing and reload timing, hits on enemies and surfaces, the mission-complete, pause and
 * mission-failed dialogs, and enemy behaviour. State is read through Find on scene objects, static
 * counters, GUI.drawn and the FrameLoop log. Several tests set fields directly, such as
 * totalEnemies, countReload, isShootbyPlayer or MAX_HEALTH-like limits, to reach an end state
 * quickly.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Screen points of the level's pause button and the pause dialog's Resume, Replay and Main
    /// Menu buttons.
    /// </summary>
    const string Pause = "tap 1200 60", Resume = "tap 640 280", Replay = "tap 640 400", MainMenu = "tap 640 530";
    /// <summary>
    /// Level 2's five enemies, matching the HUD's "Killed:0/5".
    /// </summary>
    static readonly string[] levelTwoEnemies = { "MarineRifle0", "MarineGun1", "MarineRocket2", "MarineRifle3", "MarineGun4" };

    /// <summary>
    /// The expression is evaluated on each use, so after a second Start it reads the new scene's
    /// component.
    /// </summary>
    static GameManagerNew Gunner => Find<GameManagerNew>("Main Camera");

    /// <summary>Shoots each enemy once it stands at its post and lets the bullet arrive.</summary>
    static void ShootAll(params string[] enemies)
    {
        Do("wait 3");
        foreach (var enemy in enemies)
            Do("aim " + enemy, Fire, "wait 1");
    }

    [Fact]
    public void LevelStartsWithTheHudAndHonoursSoundOff()
    {
        Start("2");
        Assert.True(Shows("Killed:0/5"));
        Assert.True(Shows("texTargetPointer") && Shows("texFire") && Shows("texSnipper") && Shows("Pause"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(GameObject.Find("heliAudio"));

        Fresh();
        PlayerPrefs.SetString("SoundOn", "False");
        Open("2");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(GameObject.Find("heliAudio"));
    }

    [Fact]
    public void FiringFollowsTheFireClipReloadsAfterTenAndZoomToggles()
    {
        Start("2");
        var flash = Find<Renderer>("MuzzleFlash");
        Do("aim Metal");
        // A raw touch on the fire button, held for exactly one frame, fires one bullet and lights
        // the flash; releasing it turns the flash off on the next frame.
        Input.TouchDown(new Vector2(1180, 580));
        FrameLoop.Step();
        Assert.Equal(1, Gunner.totalBulletsFired);
        Assert.True(flash.enabled);
        Input.TouchUp();
        FrameLoop.Step();
        Assert.False(flash.enabled);

        // Holding for 1 s more brings the total to 7. Another 0.5 s stops at 10, the magazine
        // size, and starts one reload.
        Do(HoldFire + " 1");
        Assert.Equal(7, Gunner.totalBulletsFired);
        Do(HoldFire + " 0.5");
        Assert.Equal(10, Gunner.totalBulletsFired);
        Assert.Equal(1, Logged("sound Reload"));

        // The 4-second wait outlasts the reload; zoom goes to 10 and back to 35.
        Do("wait 4", Zoom);
        Assert.Equal(10f, Find<Camera>("Main Camera").fieldOfView);
        Do(Zoom);
        Assert.Equal(35f, Find<Camera>("Main Camera").fieldOfView);

        Start("2");
        // With no reloads left, the magazine empties at 10, and the remaining hold clicks Empty
        // four times.
        Gunner.countReload = 0;
        Do("aim Metal", HoldFire + " 5");
        Assert.Equal(10, Gunner.totalBulletsFired);
        Assert.Equal(4, Logged("sound Empty"));
    }

    [Fact]
    public void ReloadBlocksFiringAndZoomForFourSeconds()
    {
        Start("2");
        Do("aim Metal", HoldFire + " 1.5");
        Assert.Equal(10, Gunner.totalBulletsFired);

        // During the reload, neither firing nor zooming works for 3.5 s (field of view stays 35).
        // After another 0.5 s, which makes 4 s, both work again.
        Do(HoldFire + " 3.5", Zoom);
        Assert.Equal(10, Gunner.totalBulletsFired);
        Assert.Equal(35f, Find<Camera>("Main Camera").fieldOfView);

        Do("wait 0.5", Zoom, "wait 0.2", Fire);
        Assert.Equal(10f, Find<Camera>("Main Camera").fieldOfView);
        Assert.Equal(11, Gunner.totalBulletsFired);
    }

    [Fact]
    public void HittingAnEnemyScoresAndTheBulletKillsIt()
    {
        Start("2");
        // The kill counter and score rise 0.05 s after firing, while the ActionBullet is still
        // flying; the target pointer is hidden meanwhile.
        Do("wait 3", "aim MarineRifle0", Fire, "wait 0.05");
        int score = Find<ScoreController>("ScoreController").currentScore;
        Assert.InRange(score, 150, 499);
        Assert.True(Shows("Killed:1/5"));
        Assert.True(GameObject.Find("ActionBullet(Clone)"));
        Assert.False(Shows("texTargetPointer"));

        // By 0.5 s the death animation plays and blood and the health bar show; the bar is gone by
        // 2.5 s, and the enemy is destroyed by 3.5 s.
        Do("wait 0.5");
        var enemy = GameObject.Find("MarineRifle0");
        Assert.True(enemy.animation.IsPlaying("Daying_on_belt"));
        Assert.True(GameObject.Find("Blood(Clone)"));
        Assert.True(Shows("HealthBarBG"));
        Do("wait 2");
        Assert.False(Shows("HealthBarBG"));
        Do("wait 1");
        Assert.False(enemy);

        foreach (var surface in new[] { "Metal", "Wood", "Concrete", "Water" })
        {
            // Each surface spawns its own effect clone and logs its own sound once.
            Do("aim " + surface, Fire);
            Assert.True(GameObject.Find(surface + "Effect(Clone)"));
            Assert.Equal(1, Logged("sound " + surface));
            Do("wait 0.2");
        }

        // An object tagged HeliStandingEnemy gets no ActionBullet and survives 4 s.
        var heli = new GameObject("Heli") { tag = "HeliStandingEnemy" };
        heli.AddComponent<SphereCollider>().transform.position = new Vector3(0f, 1f, -20f);
        Do("aim Heli", Fire);
        Assert.False(GameObject.Find("ActionBullet(Clone)"));
        Do("wait 4");
        Assert.True(heli);
    }

    [Fact]
    public void MissionCompleteShowsTheResultsAndItsButtonsWork()
    {
        Start("2");
        ShootAll(levelTwoEnemies);
        Assert.False(Shows("MissionComplete"));
        // The results dialog appears 2.5 s after the last kill; five shots and five kills give
        // 100.0%.
        Do("wait 2.5");
        int score = Find<ScoreController>("ScoreController").currentScore;
        Assert.True(Shows("MissionComplete"));
        Assert.True(Shows("Bullets Fired: 5") && Shows("Enemies Killed: 5") && Shows("Accuray: 100.0%"));
        Assert.True(Shows("Score: " + score) && Shows("Best: " + score));
        Assert.Contains(GUI.drawn, d => d.text != null && d.text.StartsWith("Time: ") && d.text.EndsWith(" secs"));

        // Next loads level 3 and restores the time scale; the menu taps then reach level 3, so it
        // is unlocked.
        Do("tap 880 520", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Open("Menu");
        Do("tap 1100 370", "tap 300 250", "tap 660 250", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);

        // A zero enemy total makes the mission complete after 3.1 s. Replay makes the third logged
        // load of Level3, after Next and the menu; the button at 620 returns to the menu.
        Gunner.totalEnemies = 0;
        Do("wait 3.1", "tap 350 520", "wait 0.1");
        Assert.Equal(3, Logged("load scene 3 Level3"));
        Gunner.totalEnemies = 0;
        Do("wait 3.1", "tap 620 520");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void NextAfterTheLastLevelUnlocksItButLoadsNothing()
    {
        // On level 13, Next still unlocks level13 but finds no scene 14, so the level and its
        // dialog stay.
        Start("13");
        Gunner.totalEnemies = 0;
        Do("wait 3.1", "tap 880 520", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("level13"));
        Assert.Contains("no scene 14", FrameLoop.log);
        Assert.Equal(13, Application.loadedLevel);
        Assert.True(Shows("MissionComplete"));
    }

    [Fact]
    public void PauseFreezesTheLevelAndItsButtonsWork()
    {
        Start("2");
        // Pausing sets the time scale to 0 and pauses audio, so the enemy does not move during a
        // further second.
        Do(Pause, "wait 1");
        Assert.True(Shows("PauseDialog"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(1, Logged("ad chartboost interstitial Default shown"));
        var enemy = GameObject.Find("MarineRifle0").transform.position;
        Do("wait 1");
        Assert.Equal(enemy, GameObject.Find("MarineRifle0").transform.position);

        Do(Resume, "wait 0.1");
        Assert.False(Shows("PauseDialog"));
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(enemy, GameObject.Find("MarineRifle0").transform.position);

        // Escape opens the same pause dialog as the button.
        Do("escape", "wait 0.1");
        Assert.True(Shows("PauseDialog"));
        Do(Replay, "wait 0.1");
        Assert.Equal(2, Logged("load scene 2 Level2"));
        Assert.False(Shows("PauseDialog"));

        // From the pause menu, the main menu's 1100,370 tap leads to the battlefield selection.
        Do("escape", MainMenu, "tap 1100 370");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shows("Select Battlefield"));
    }

    [Fact]
    public void EnemiesRunToTheirPostsFireAndKillThePlayer()
    {
        Start("2");
        var enemy = GameObject.Find("MarineGun1");
        var post = GameObject.Find("MarineGun1 post").transform.position;
        var health = Find<HealthManager>("Player");
        // The enemy is still running at 1 s and stands at its post by 4 s, facing the player
        // within 3 decimals; its shots cost 1 to 10 health by then.
        Do("wait 1");
        Assert.True(enemy.animation.IsPlaying("Run"));
        Assert.Equal(100f, health.health);

        Do("wait 3");
        Assert.Equal(post, enemy.transform.position);
        Assert.True(enemy.animation.IsPlaying("Fire"));
        var toPlayer = GameObject.Find("Player").transform.position - post;
        Assert.Equal(1f, Vector3.Dot(enemy.transform.forward, toPlayer / toPlayer.magnitude), 3);
        Assert.True(GameObject.Find("EnemyBullet(Clone)"));
        Assert.InRange(health.health, 90f, 99f);

        // After 19 s more the player is dead, has a rigidbody and the camera is tilted 90°; the
        // MissionFailed dialog appears within another 1.1 s.
        Do("wait 19");
        Assert.True(Gunner.isPlayerDeath);
        Assert.True(GameObject.Find("Player").rigidbody);
        Assert.Equal(90f, Tilt(Find<Transform>("Main Camera").localEulerAngles.x), 1);
        Assert.False(Shows("MissionFailed"));
        Do("wait 1.1");
        Assert.True(Shows("MissionFailed") && Shows("MainMenu") && Shows("Replay"));
        Do("tap 640 310", "wait 0.1");
        Assert.Equal(2, Logged("load scene 2 Level2"));
    }

    /// <summary>
    /// Folds an angle in 0–360 into its distance from level: 270 gives 90 and 90 stays 90, so
    /// either tilt direction passes.
    /// </summary>
    static float Tilt(float degrees) => degrees > 180f ? 360f - degrees : degrees;

    [Fact]
    public void EnemyDiesOnceWhenItsHealthRunsOut()
    {
        Start("2");
        Do("wait 3");
        var enemy = Find<EnemyHealthController>("MarineRocket2");
        // The faster speed halves the death animation's length so that the waits below can be
        // short.
        enemy.animation["MRG_Daying_on_belt"].speed = 2f;
        int killed = EnemyHealthController.totalEnemiesKilled;
        // The first flagged hit only lowers health; the second kills and counts one kill.
        enemy.isShootbyPlayer = true;
        Do("wait 0.05");
        Assert.True(enemy.currentHealth < enemy.maxHeath);
        enemy.isShootbyPlayer = true;
        Do("wait 0.05");
        Assert.True(enemy.isDeath);
        Assert.True(enemy.animation.IsPlaying("MRG_Daying_on_belt"));
        Assert.True(enemy.rigidbody.isKinematic);
        Assert.False(enemy.collider.enabled);
        Assert.True(GameObject.Find("BloodL3(Clone)"));
        Assert.Equal(killed + 1, EnemyHealthController.totalEnemiesKilled);

        // A flag set after death adds no kill; the body lasts until between 4.9 and 5.1 s after
        // the first hit.
        enemy.isShootbyPlayer = true;
        Do("wait 4.8");
        Assert.Equal(killed + 1, EnemyHealthController.totalEnemiesKilled);
        Assert.True(enemy);
        Assert.False(enemy.animation.isPlaying);
        Assert.False(enemy.collider.enabled);
        Do("wait 0.2");
        Assert.False(enemy);

        var rifle = Find<EnemyHealthController>("MarineRifle0");
        rifle.animation["Daying_on_belt"].speed = 2f;
        // Calling DeathAnimation directly also ends with the animation stopped and the collider
        // off.
        rifle.DeathAnimation();
        Do("wait 4");
        Assert.False(rifle.animation.isPlaying || rifle.collider.enabled);
    }

    [Fact]
    public void EnemyColliderIsOnOnlyWhileItFires()
    {
        Start("2");
        var enemy = GameObject.Find("MarineRifle0");
        // At 1 s the enemy is running with its collider off, so the shot misses. By 4 s it fires
        // with the collider on, and the same shot kills.
        Do("wait 1", "aim MarineRifle0", Fire);
        Assert.False(enemy.collider.enabled);
        Assert.Equal(0, Gunner.totalEnemiesKilled);

        Do("wait 3");
        Assert.True(enemy.collider.enabled);
        Do("aim MarineRifle0", Fire, "wait 1");
        Assert.Equal(1, Gunner.totalEnemiesKilled);
        Assert.False(enemy.collider.enabled);
    }
}
