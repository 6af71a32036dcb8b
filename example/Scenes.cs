// The game's scenes, built in code from its real scripts with what the editor's scenes, prefabs
// and inspector would set: skins, clips, prefabs, tags and positions.
using UnityEngine;

/// <summary>
/// Every scene here is a builder handed to FrameLoop.AddScene. Each load closes the open scene and
/// runs its builder, so every call below makes fresh objects and prefabs instead of reusing those
/// of an earlier load.
/// </summary>
public static class Scenes
{
    /// <summary>The enemies of each level, by scene index, as GameManagerNew.Start counts them.</summary>
    static readonly int[] levelEnemies = { 0, 0, 5, 8, 12, 14, 5, 6, 7, 8, 8, 12, 10, 11 };

    /// <summary>Name, tag and death clip of each kind of level enemy.</summary>
    static readonly string[][] marines =
    {
        new[] { "MarineRifle", "Enemy1", "Daying_on_belt" },
        new[] { "MarineGun", "EnemyMarine", "MG_Die_on_belt" },
        new[] { "MarineRocket", "Enemy3", "MRG_Daying_on_belt" },
    };

    /// <summary>
    /// Built once in Register and handed to the menu and to each level's GUIController, so every
    /// load shares this one skin object. Until Register runs it is null, and a scene built before
    /// then gets null.
    /// </summary>
    static GUISkin buttonSkin;

    /// <summary>
    /// Sets the screen and platform the scripts read, builds the shared skin, and then registers
    /// the scenes: index 0 Menu, 1 Loading, 2 to 13 the levels, and -1 Endless.
    /// </summary>
    public static void Register()
    {
        // These equal the values Screen and Application start with. Setting them here puts them
        // back if anything changed them before Register.
        Screen.width = 1280;
        Screen.height = 720;
        Application.platform = RuntimePlatform.Android;
        // Skin makes one style per name, named as given and kept in this order in customStyles.
        buttonSkin = Skin("Play", "Rate", "More", "About", "Pause", "PauseDialog", "MainMenu", "Resume", "Replay",
            "MissionComplete", "MissionFailed", "MenuBackground", "MissionA", "MissionB", "MissionC", "MissionD", "MissionE",
            "MissionF", "Next", "ModeBackground", "Title", "Hint", "Mode", "Back", "NextPage", "Lock", "MissionG", "MissionH",
            "BackToMenu");
        FrameLoop.AddScene(0, "Menu", Menu);
        // LoadingController's Start loads MenuController.selectedLevel, so this scene only hands
        // control on to the chosen level.
        FrameLoop.AddScene(1, "Loading", () => new GameObject("LoadingController").AddComponent<LoadingController>());
        // The indexes 2 to 13 must stay inside levelEnemies, which has 14 entries.
        for (int index = 2; index <= 13; index++)
        {
            // The count is copied into a local inside the loop so that each closure keeps its own
            // level's count, for example index 3 builds Level(8). Capturing index itself would
            // share one variable, which ends at 14.
            int enemies = levelEnemies[index];
            // The names run from Level2 to Level13. A name or its index written as text reaches
            // the same scene, so "Level5" and "5" both load Level(14).
            FrameLoop.AddScene(index, "Level" + index, () => Level(enemies));
        }
        // Endless is reached by the name Endless or by index -1.
        FrameLoop.AddScene(-1, "Endless", Endless);
    }

    static void Menu()
    {
        // Skin and style are set straight after AddComponent. The controller's Start only runs at
        // the next Step, so both are in place before it.
        var menu = new GameObject("MenuController").AddComponent<MenuController>();
        menu.ButtonSkin = buttonSkin;
        menu.fontStyle = new GUIStyle { name = "Heading" };
    }

    /// <summary>
    /// Builds one level: the player with its gun camera, the gunner's prefabs and sounds, the GUI
    /// and score controllers, four tagged surfaces, and the given number of marines with their
    /// posts.
    /// </summary>
    static void Level(int enemies)
    {
        var player = new GameObject("Player");
        player.AddComponent<HealthManager>();
        var camera = Gunner(player, new Vector3(0f, 1f, 0f), out var gun, out var flash);
        // HealthManager and ScoreController find the object named Main Camera, which Gunner
        // creates, and read GameManagerNew from it, so the gunner must stay on that camera.
        var gunner = camera.AddComponent<GameManagerNew>();
        gunner.guiSkin = Skin("Button", "Health", "Score");
        // One gun object serves as both GunMachine and Player_Gun.
        gunner.GunMachine = gunner.Player_Gun = gun;
        gunner.muzzleFlash = flash;
        // FirePos sits half a unit ahead of the camera along its local z.
        gunner.firePos = Child(camera, "FirePos", new Vector3(0f, 0f, 0.5f)).transform;
        // Each Prefab call takes a new object out of the scene, so these templates never run and
        // Find never sees them.
        gunner.ActionBullet = Prefab("ActionBullet");
        gunner.BulletSpeed = 30f;
        gunner.bloodEffect = Prefab("Blood");
        gunner.prefebFireEffect = Prefab("FireEffect");
        gunner.metalEffect = Prefab("MetalEffect");
        gunner.woodEffect = Prefab("WoodEffect");
        gunner.concreteEffect = Prefab("ConcreteEffect");
        gunner.waterEffect = Prefab("WaterEffect");
        // Sound makes an empty clip that holds only its name, and that name is what a played sound
        // writes to the log.
        gunner.FireSound = Sound("Fire");
        gunner.FireSoundJet = Sound("FireJet");
        gunner.shellSound = Sound("Shell");
        gunner.ReloadSound = Sound("Reload");
        gunner.playerBurstSound = Sound("Empty");
        gunner.buttonClick = Sound("Click");
        gunner.metalSound = Sound("Metal");
        gunner.woodSound = Sound("Wood");
        gunner.concreteSound = Sound("Concrete");
        gunner.waterSound = Sound("Water");

        var gui = new GameObject("GUIController").AddComponent<GUIController>();
        gui.ButtonSkin = buttonSkin;
        gui.fontStyle = new GUIStyle { name = "Counter" };
        new GameObject("ScoreController").AddComponent<ScoreController>();
        new GameObject("heliAudio").AddComponent<AudioSource>();

        // Surfaces behind the player, clear of the enemies' line of fire.
        string[] surfaces = { "Metal", "Wood", "Concrete", "Water" };
        // For i from 0 to 3, x = i * 4 - 6 gives -6, -2, 2 and 6. Each surface is at z = -8 with a
        // radius-1 sphere and is tagged with its own name.
        for (int i = 0; i < surfaces.Length; i++)
            Collider(new GameObject(surfaces[i]) { tag = surfaces[i] }, new Vector3(i * 4f - 6f, 0f, -8f), 1f);

        // One bullet prefab, one blood prefab and one pair of health bar styles are shared by
        // every enemy of the level.
        var bullet = Prefab("EnemyBullet");
        var blood = Prefab("BloodL3");
        var barBackground = new GUIStyle { name = "HealthBarBG" };
        var bar = new GUIStyle { name = "HealthBar" };
        for (int i = 0; i < enemies; i++)
        {
            // Kinds cycle by i % 3 as rifle, gun, rocket. Level2's five enemies are therefore two
            // rifles, two guns and one rocket.
            string[] kind = marines[i % 3];
            // Posts spread in an arc in front of the player; each marine starts two units behind its post.
            var post = new GameObject(kind[0] + i + " post").transform;
            // Posts are 3 units apart and centred on x = 0, and z alternates between 12 and 16.
            // With five enemies, x runs -6, -3, 0, 3, 6 and z runs 12, 16, 12, 16, 12.
            post.position = new Vector3((i - (enemies - 1) / 2f) * 3f, 0f, 12f + i % 2 * 4f);
            var enemy = new GameObject(kind[0] + i) { tag = kind[1] };
            enemy.transform.position = post.position + new Vector3(0f, 0f, 2f);
            var animation = enemy.AddComponent<Animation>();
            // Run and Fire loop, while the death clip plays once and stops after 6 seconds.
            var run = animation.AddClip("Run", 0.8f, true);
            var fire = animation.AddClip("Fire", 0.5f, true);
            var dying = animation.AddClip(kind[2], 6f);
            // Collider moves the enemy to its current position again and adds a radius-1 sphere at
            // its centre, which Physics.Raycast can hit.
            Collider(enemy, enemy.transform.position, 1f);
            enemy.AddComponent<Rigidbody>();
            // FirePoint sits one unit up and half a unit ahead of the enemy.
            var firePoint = Child(enemy, "FirePoint", new Vector3(0f, 1f, 0.5f));
            var health = enemy.AddComponent<EnemyHealthController>();
            health.bloodEffect = blood;
            health.healthBarBG = barBackground;
            health.healthBarSlider = bar;
            // The rifle marines (i % 3 == 0) get Enemy2AI_Level3, and the gun and rocket marines
            // get Enemy3AI_Level3, each with the same fields.
            if (i % 3 == 0)
            {
                var ai = enemy.AddComponent<Enemy2AI_Level3>();
                ai.Player = player; ai.target = post; ai.runAnim = run; ai.fireAnim = fire; ai.dyingAnim = dying; ai.bullet = bullet; ai.firePoint = firePoint;
            }
            else
            {
                var ai = enemy.AddComponent<Enemy3AI_Level3>();
                ai.Player = player; ai.target = post; ai.runAnim = run; ai.fireAnim = fire; ai.dyingAnim = dying; ai.bullet = bullet; ai.firePoint = firePoint;
            }
        }
    }

    /// <summary>
    /// No enemy is placed in this scene. The only enemies are the prefabs handed to EnemySpawner.
    /// </summary>
    static void Endless()
    {
        var player = new GameObject("Player");
        var camera = Gunner(player, new Vector3(0f, 0.9070835f, 0f), out var gun, out var flash);
        camera.AddComponent<CharacterController>();
        Child(player, "heliInterier", new Vector3(-0.0170173f, 1.294332f, -0.1130926f));
        var heliAudio = new GameObject("heliAudio");
        heliAudio.AddComponent<AudioSource>();
        var explosion = new GameObject("explosion");
        explosion.AddComponent<ParticleSystem>();
        explosion.SetActive(false);
        new GameObject("Enemy_Origin_pt").transform.position = new Vector3(0f, 0f, 15f);
        new GameObject("E_RG Top Position_1").transform.position = new Vector3(0f, 6f, 20f);

        // Endless uses GameManager instead of GameManagerNew. HealthManager and ScoreController,
        // which read GameManagerNew from Main Camera, are not added here.
        var gunner = camera.AddComponent<GameManager>();
        gunner.guiSkin = Skin("Button", "Health", "Score");
        gunner.GunMachine = gunner.Player_Gun = gun;
        gunner.muzzleFlash = flash;
        gunner.heliAudio = heliAudio;
        gunner.explosion = explosion;
        gunner.prefebFireEffect = Prefab("FireEffect");
        gunner.FireSound = Sound("Fire");
        gunner.shellSound = Sound("Shell");
        gunner.ReloadSound = Sound("Reload");
        gunner.playerBurstSound = Sound("Empty");
        gunner.buttonClick = Sound("Click");
        gunner.explosionSound = Sound("Explosion");
        // MouseLock locks the cursor every frame while it is enabled and frees it in OnDisable, so
        // disabling this component frees the cursor.
        gunner.Script = camera.AddComponent<MouseLock>();
        gunner.rotationScript = camera.AddComponent<CameraRotation>();
        gunner.cameraPos = camera.transform;

        // The spawner's prefabs all appear at one point; their models, and so their colliders, stand side by side.
        var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        // The collider centres lie at x = -4, -2, 0, 2 and 4. With radius 1 and 2 units between
        // them, the spheres touch but do not overlap. top_enemy's centre also lies at 0.
        spawner.enemy1 = Target("Enemy1", "Daying_on_belt", -4f, out _);
        spawner.enemy2 = Target("Enemy2", "Daying_squat", -2f, out _);
        spawner.enemy3 = Target("Enemy3", "MRG_Daying_squat", 0f, out _);
        spawner.enemy4 = Target("EnemyMarine", "MG_Die_on_back", 2f, out _);
        spawner.enemy5 = Target("HeliStandingEnemy", "Daying_on_belt", 4f, out _);
        // Only top_enemy gets an AI here. Its dying clip goes to RocketSoldierAI, which stops
        // firing while that clip plays.
        spawner.top_enemy = Target("TopEnemy", "Daying_on_back", 0f, out var dying);
        spawner.top_enemy.AddComponent<RocketSoldierAI>().dyingAnim = dying;
    }

    /// <summary>"Main Camera" under the player, with its gun, the gun's Fire and Reload clips and its muzzle flash.</summary>
    static GameObject Gunner(GameObject player, Vector3 position, out GameObject gun, out Renderer flash)
    {
        var camera = Child(player, "Main Camera", position);
        // Camera.main returns an active object with this tag and an enabled Camera, and the aim
        // command turns the camera through it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        gun = Child(camera, "Gun", new Vector3(0.3f, -0.3f, 0.5f));
        // Fire lasts 0.15 s and Reload 2 s, and both play once.
        gun.AddComponent<Animation>().AddClip("Fire", 0.15f);
        gun.animation.AddClip("Reload", 2f);
        // The flash is a Renderer on a child half a unit ahead of the gun.
        flash = Child(gun, "MuzzleFlash", new Vector3(0f, 0f, 0.5f)).AddComponent<Renderer>();
        return camera;
    }

    /// <summary>
    /// Makes a prefab tagged with its own name, with one 2-second dying clip that plays once and a
    /// radius-1 sphere.
    /// </summary>
    static GameObject Target(string tag, string dyingClip, float x, out AnimationClip dying)
    {
        var enemy = Prefab(tag);
        enemy.tag = tag;
        dying = enemy.AddComponent<Animation>().AddClip(dyingClip, 2f);
        // Collider puts the prefab at the origin. The side offset goes into center, which
        // worldCenter rotates and adds to each copy's position, and the 1 raises the sphere one
        // unit.
        Collider(enemy, Vector3.zero, 1f).center = new Vector3(x, 1f, 0f);
        return enemy;
    }

    /// <summary>
    /// With no names the skin gets an empty customStyles array.
    /// </summary>
    static GUISkin Skin(params string[] styles)
    {
        var skin = new GUISkin { customStyles = new GUIStyle[styles.Length] };
        for (int i = 0; i < styles.Length; i++)
            skin.customStyles[i] = new GUIStyle { name = styles[i] };
        return skin;
    }

    /// <summary>
    /// The parent is set first, so the position given here is relative to the parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Besides adding the sphere, this moves the owner to the given position.
    /// </summary>
    static SphereCollider Collider(GameObject owner, Vector3 position, float radius)
    {
        owner.transform.position = position;
        var collider = owner.AddComponent<SphereCollider>();
        collider.radius = radius;
        return collider;
    }

    /// <summary>
    /// Each call makes a new template even for a name used before, so no two loads share prefabs.
    /// </summary>
    static GameObject Prefab(string name) => FrameLoop.Prefab(new GameObject(name));

    /// <summary>
    /// Nothing is read from disk, unlike Resources.Load.
    /// </summary>
    static AudioClip Sound(string name) => new AudioClip { name = name };
}
