/*
 * Runs one first-person shooting level. Start sets the enemy count from the loaded scene index,
 * applies the saved sound setting and loads textures and death clips. OnGUI then draws the
 * crosshair, zoom toggle and fire button each GUI event. A fire press goes through BulletFire,
 * which spends a ten-round magazine and calls OnColliderHit; that casts a ray from the screen
 * centre and, by the hit collider's tag, either spawns an impact effect or runs an enemy hit
 * handler that scores, disables the collider and lowers totalEnemies. Some enemy hits also spawn a
 * slow bullet that Update moves each frame until EnemyDeathBehavior finishes the kill, and Update
 * reports level completion or failure to the GUIController found by name.
 */
using System.Collections;
using UnityEngine;

public class GameManagerNew : MonoBehaviour
{
    public GameObject bloodEffect;

    public GameObject bloodEffectL3;

    public GameObject prefebFireEffect;

    public GameObject prefebTerrain;

    public GameObject gunFireFlamePos;

    public GameObject gunFireFlame;

    public GameObject GunMachine;

    /// <summary>
    /// Holds the latest impact-effect instance; each hit handler replaces it and schedules its
    /// destruction.
    /// </summary>
    private Object fireEffect;

    private GameObject enemyRegdoll;

    public GameObject heliAudio;

    public GameObject explosion;

    public GameObject waterEffect;

    public GameObject woodEffect;

    public GameObject metalEffect;

    public GameObject concreteEffect;

    public GameObject enemyModel;

    /// <summary>
    /// Rounds left in the magazine; BulletFire lowers it by one per shot and ReloadWeapon refills
    /// it to 10.
    /// </summary>
    public int playerGunBurst = 10;

    /// <summary>
    /// BulletFire fires only while this is zero or more and reloads only while it is above zero.
    /// </summary>
    public int countReload = 90;

    /// <summary>
    /// Time.time until which a reload runs; both firing and the zoom toggle wait for Time.time to
    /// pass it.
    /// </summary>
    public float timeReload;

    private float dryFireTime;

    public int[] enemyPower;

    /// <summary>
    /// Last raycast result. The hit handlers and EnemyDeathBehavior read the collider from this
    /// field rather than from a parameter, so each new shot replaces what they see.
    /// </summary>
    public RaycastHit hit;

    public AnimationClip DieAnim;

    public AnimationClip DieAnimSquat;

    public AnimationClip DieAnimRG;

    public AudioClip waterSound;

    public AudioClip buttonClick;

    private bool isAnimPlaying1;

    private bool isAnimPlaying2;

    private bool isAnimPlayingRG;

    private bool enemyHit;

    /// <summary>
    /// Static, so it outlives scene loads; Start resets it to false for each level.
    /// </summary>
    public static bool isPause;

    private bool isReloadSec;

    public GUITexture fireTexture;

    private int INITIAL_HEALTH = 1000;

    public bool playerDead;

    public AudioClip ReloadSound;

    public AudioClip FireSound;

    public AudioClip FireSoundJet;

    public AudioClip playerBurstSound;

    public AudioClip metalSound;

    public AudioClip woodSound;

    public AudioClip concreteSound;

    public AudioClip shellSound;

    public AudioClip heliHitSound;

    public AudioClip playerGotHit;

    public AudioClip[] deathSounds = new AudioClip[6];

    public AudioClip circleBackSound;

    public AudioClip ctAffirmSound;

    public AudioClip allQuietSound;

    public AudioClip anyoneSeeAnythingSound;

    public AudioClip nothingHappeningOverHereSound;

    public AudioClip ctEnemysSound;

    public AudioClip theresTooManyOfThemSound;

    public AudioClip ctInposSound;

    public AudioClip hit1EnemyDownSound;

    public AudioClip hit2GoodShotCommanderSound;

    public AudioClip hit3WellDoneSound;

    public AudioClip hit4TheActionsHereSound;

    public AudioClip hit5TheyWontGetAwaySound;

    public AudioClip powerThirtydownOhManSound;

    public AudioClip powerDownFityFireassisSound;

    public AudioClip powerDownSeventySound;

    public AudioClip powerDownNintyblowSound;

    public GUISkin guiSkin;

    public Texture texsnipperPointer;

    public Texture texPause;

    public Texture texFire;

    public Texture texSnipper;

    public Texture targetPointer;

    public Texture texResume;

    public Texture texRestart;

    public Texture texMenu;

    public Texture texBG;

    /// <summary>
    /// Read once when the component is created; every layout rectangle is scaled from these, mostly
    /// from SH so buttons keep a square shape.
    /// </summary>
    private float SW = Screen.width;

    private float SH = Screen.height;

    private float clockFGMaxWidth;

    /// <summary>
    /// Start sets it to 100; the crosshair and gameplay GUI are drawn only while it is above zero.
    /// </summary>
    private float currentHealth;

    private float btnHealthX;

    private float btnHealthY;

    private float btnHealthWidth;

    private float btnHealthHeight;

    /// <summary>
    /// Fire-button hit area in Input coordinates, whose origin is bottom-left. With SH = 1000 it
    /// spans y 100 to 316 from the bottom, that is 684 to 900 from the top, close to the texture
    /// drawn at y 700 in GUI coordinates, which start at the top.
    /// </summary>
    private Rect rectFire;

    public int score;

    /// <summary>
    /// One hit counter shared by both helicopter enemy types; hits on different helicopter enemies
    /// add to the same count until it reaches 5 and resets.
    /// </summary>
    private int heliEnemyHealth;

    public static bool isSnipper;

    public GameObject Player_Gun;

    private CharacterController character;

    public Renderer muzzleFlash;

    /// <summary>
    /// Frame number of the last shot; starting at -10 keeps it from matching Time.frameCount when
    /// the level begins.
    /// </summary>
    private int m_LastFrameShot = -10;

    private bool isBloodSplatter = true;

    private bool isFirst = true;

    private bool istexFire = true;

    private bool isDeathAds;

    public AudioClip explosionSound;

    private bool isFirstFire;

    public GameObject ActionBullet;

    /// <summary>
    /// The one live action bullet; OnColliderHit spawns a new one only while this is null.
    /// </summary>
    public GameObject currentBullet;

    /// <summary>
    /// True while the action bullet flies: it blocks firing, raycasts and the crosshair, and makes
    /// Update move the bullet.
    /// </summary>
    private bool isActionCamera;

    private float MAX_HEALTH = 1000f;

    public Transform firePos;

    public float BulletSpeed;

    public GameObject BulletSign;

    /// <summary>
    /// Copy of hit from the shot that launched the action bullet. Firing is blocked while the
    /// bullet flies, so hit still refers to the same collider when the bullet lands.
    /// </summary>
    public RaycastHit bulletHit;

    /// <summary>
    /// Enemies left. Start sets it per scene, each kill lowers it, and reaching zero starts the
    /// completion delay in Update.
    /// </summary>
    public int totalEnemies;

    private GameObject guiControlGO;

    private GUIController guiControl;

    private float cameraShakeFactor = 0.2f;

    private float bloodSplatterWait;

    public int totalBulletsFired;

    public int totalEnemiesKilled;

    public bool isScoreUpdate;

    public bool isPlayerDeath;

    private bool isPlayerDeathWait;

    public bool isFireButtonTexture;

    /// <summary>
    /// Time.time after which a finished level is reported to the GUIController.
    /// </summary>
    private float waitTime;

    private bool isComplete;

    private bool isHealthFirstSoundPlay;

    private bool isHealthSecondSoundPlay;

    private bool isHealthThirdSoundPlay;

    private bool isHealthForthSoundPlay;

    private int WEAPON_GUN = 1;

    private Rigidbody GOPos;

    private void Start()
    {
        playerGunBurst = 10;
        // Scene indices 2 to 13 each set a fixed enemy count (index 4 gives 12). Any other index
        // keeps the value set in the Inspector.
        if (Application.loadedLevel == 2)
        {
            totalEnemies = 5;
        }
        else if (Application.loadedLevel == 3)
        {
            totalEnemies = 8;
        }
        else if (Application.loadedLevel == 4)
        {
            totalEnemies = 12;
        }
        else if (Application.loadedLevel == 5)
        {
            totalEnemies = 14;
        }
        else if (Application.loadedLevel == 6)
        {
            totalEnemies = 5;
        }
        else if (Application.loadedLevel == 7)
        {
            totalEnemies = 6;
        }
        else if (Application.loadedLevel == 8)
        {
            totalEnemies = 7;
        }
        else if (Application.loadedLevel == 9)
        {
            totalEnemies = 8;
        }
        else if (Application.loadedLevel == 10)
        {
            totalEnemies = 8;
        }
        else if (Application.loadedLevel == 11)
        {
            totalEnemies = 12;
        }
        else if (Application.loadedLevel == 12)
        {
            totalEnemies = 10;
        }
        else if (Application.loadedLevel == 13)
        {
            totalEnemies = 11;
        }
        heliAudio = GameObject.Find("heliAudio");
        // The scene needs an object named GUIController with that component. Otherwise Find
        // returns null and the GetComponent call throws, and Update and OnGUI also use guiControl
        // every frame.
        guiControlGO = GameObject.Find("GUIController");
        guiControl = (GUIController)guiControlGO.GetComponent(typeof(GUIController));
        // FirstFire is reset to 0 per level and set to 1 by the first fire press.
        PlayerPrefs.SetInt("FirstFire", 0);
        muzzleFlash.enabled = false;
        isDeathAds = false;
        rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
        loadResources();
        currentHealth = 100f;
        // Health bar sizes and offsets scale with screen height only.
        btnHealthWidth = SH * 0.332f;
        btnHealthHeight = SH * 0.043f;
        btnHealthX = SH * 0.02f;
        btnHealthY = SH * 0.02f;
        guiSkin.customStyles[0].fontSize = 15;
        guiSkin.customStyles[1].fontSize = 15;
        guiSkin.customStyles[2].fontSize = 15;
        isPause = false;
        MAX_HEALTH = INITIAL_HEALTH;
        // Only the exact string "False" mutes. A missing or different value counts as sound on and
        // is saved back as "True", so the helicopter audio below is then enabled.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0f;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1f;
        }
        // Some levels may have no object named heliAudio, so the lookup can leave this null.
        if (heliAudio)
        {
            heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");
        }
        // Rebuilding the array replaces any clips set in the Inspector; PlayeHitSound picks from
        // all six.
        deathSounds = new AudioClip[6];
        deathSounds[0] = Resources.Load("Attack_2") as AudioClip;
        deathSounds[1] = Resources.Load("deadmale") as AudioClip;
        deathSounds[2] = Resources.Load("Death") as AudioClip;
        deathSounds[3] = Resources.Load("Death (2)") as AudioClip;
        deathSounds[4] = Resources.Load("hit1 enemydown") as AudioClip;
        deathSounds[5] = Resources.Load("hit2 good_shot_commander") as AudioClip;
    }

    /// <summary>
    /// Replaces the Inspector texture fields with assets loaded by name from a Resources folder. A
    /// missing asset leaves its field null.
    /// </summary>
    private void loadResources()
    {
        texPause = Resources.Load("texPause") as Texture;
        texFire = Resources.Load("texFire") as Texture;
        texSnipper = Resources.Load("texSnipper") as Texture;
        targetPointer = Resources.Load("texTargetPointer") as Texture;
        texResume = Resources.Load("texResume") as Texture;
        texRestart = Resources.Load("texRestart") as Texture;
        texMenu = Resources.Load("texMenu") as Texture;
        texBG = Resources.Load("texBG") as Texture;
        texsnipperPointer = Resources.Load("zoom in") as Texture;
    }

    private void LateUpdate()
    {
        if (m_LastFrameShot == Time.frameCount)
        {
            muzzleFlash.enabled = true;
        }
        else
        {
            muzzleFlash.enabled = false;
        }
    }

    private void Update()
    {
        // Runs once. isPlayerDeathWait latches on the first frame after isPlayerDeath is set, so
        // the Rigidbody is added and the view is tipped only one time; the coroutine reports
        // failure a second later.
        if (isPlayerDeath && !isPlayerDeathWait)
        {
            StartCoroutine(PlayerDeathWait());
            transform.root.gameObject.AddComponent<Rigidbody>();
            // The integer Random.Range excludes its upper bound, so it returns 0 or 1 and the view
            // tips 90 degrees one way or the other with equal chance.
            if (Random.Range(0, 2) == 0)
            {
                transform.localEulerAngles -= transform.right * 90f;
            }
            else
            {
                transform.localEulerAngles += transform.right * 90f;
            }
            // Physics.gravity is global, so this stronger pull acts on every rigidbody in the
            // scene, not only the player.
            Physics.gravity = -Vector3.up * 100f;
            isPlayerDeathWait = true;
        }
        if (isActionCamera)
        {
            AnimateActionCamera();
        }
        // Completion has two steps. The first frame at zero records a deadline 3 seconds ahead,
        // and once that passes the GUIController is told. The <= test still holds if extra kills
        // push the count below zero.
        if (totalEnemies <= 0 && !isComplete)
        {
            waitTime = Time.time + 3f;
            isComplete = true;
        }
        if (totalEnemies <= 0 && Time.time > waitTime && isComplete)
        {
            guiControl.isLevelComplete = true;
        }
    }

    /// <summary>
    /// Draws the game-over screen with Menu and Restart buttons using immediate-mode GUI calls, so
    /// it must run inside OnGUI. It hides the helicopter audio and the gun each time it draws.
    /// </summary>
    private void OnDeath()
    {
        if (!isDeathAds)
        {
            isDeathAds = true;
        }
        heliAudio.SetActive(false);
        Player_Gun.SetActive(false);
        GUI.DrawTexture(new Rect(0f, 0f, SW, SH), texBG);
        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.Label(new Rect(SH * 0.35f, SH * 0.15f, SH * 0.4f, SH * 0.2f), "Game Over", guiSkin.customStyles[0]);
        GUI.DrawTexture(new Rect(SW * 0.2f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texMenu);
        if (GUI.Button(new Rect(SW * 0.2f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
        {
            audio.PlayOneShot(buttonClick, 2f);
            Application.LoadLevel("Menu");
        }
        GUI.DrawTexture(new Rect(SW * 0.6f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texRestart);
        if (GUI.Button(new Rect(SW * 0.6f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
        {
            audio.PlayOneShot(buttonClick, 2f);
            Application.LoadLevel(Application.loadedLevelName);
        }
    }

    private void OnGUI()
    {
        // Returns before drawing while the GUIController shows pause, completion or failure, or
        // while a level loads, so only one screen draws at a time.
        if (guiControl.isPause || guiControl.isLevelComplete || guiControl.isLevelFail || Application.isLoadingLevel)
        {
            return;
        }
        BreathSound();
        GUI.skin = guiSkin;
        // The crosshair is hidden while zoomed, where the scope overlay takes its place, and while
        // the action bullet flies.
        if (currentHealth > 0f && !isSnipper && !isActionCamera)
        {
            GUI.DrawTexture(new Rect(SW / 2f - targetPointer.width / 3.7f, SH / 2f - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);
        }
        if (!isPause && currentHealth > 0f)
        {
            DrawGamePlayGUI();
        }
        // Setting the static isPause hands the pause screen to the GUIController, so from the next
        // GUI event the first check returns.
        if (isPause && currentHealth > 0f)
        {
            heliAudio.SetActive(false);
            guiControl.isPause = true;
        }
    }

    /// <summary>
    /// Draws a pause overlay with three buttons at 15, 40 and 65 percent of screen width. Resume
    /// clears isPause. Menu starts the ad service, shows an interstitial and loads scene 0. Restart
    /// reloads the current scene.
    /// </summary>
    private void DrawPauseDialog()
    {
        GUI.DrawTexture(new Rect(0f, 0f, SW, SH), texBG);
        GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.Label(new Rect(SH * 0.48f, SH * 0.15f, SH * 0.4f, SH * 0.2f), "Paused", guiSkin.customStyles[0]);
        GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texMenu);
        if (GUI.Button(new Rect(SW * 0.15f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
        {
            AudioListener.volume = 1f;
            audio.PlayOneShot(buttonClick, 2f);
            HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
            HZInterstitialAd.show(string.Empty);
            Application.LoadLevel(0);
        }
        GUI.DrawTexture(new Rect(SW * 0.4f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texResume);
        if (GUI.Button(new Rect(SW * 0.4f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
        {
            audio.PlayOneShot(buttonClick, 2f);
            isPause = false;
            AudioListener.volume = 1f;
        }
        GUI.DrawTexture(new Rect(SW * 0.65f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texRestart);
        if (GUI.Button(new Rect(SW * 0.65f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
        {
            AudioListener.volume = 1f;
            audio.PlayOneShot(buttonClick, 2f);
            Application.LoadLevel(Application.loadedLevelName);
        }
    }

    private void BreathSound()
    {
    }

    private void DrawGamePlayGUI()
    {
        // The zoom toggle is drawn and checked before the pause and health guard. The && runs
        // GUI.Button first, so the button is still drawn during a reload, but a press is ignored
        // until timeReload passes.
        if (GUI.Button(new Rect(SW - SH * 0.146f, SH * 0.401f, SH * 0.128f, SH * 0.128f), texSnipper, guiSkin.customStyles[0]) && Time.time > timeReload)
        {
            isSnipper = !isSnipper;
        }
        if (isPause || !(currentHealth > 0f))
        {
            return;
        }
        // Zoom sets the field of view to 10 and normal view to 35; it is set again on every GUI
        // event.
        if (isSnipper)
        {
            camera.fieldOfView = 10f;
            GUI.DrawTexture(new Rect(0f, 0f, SW, SH), texsnipperPointer, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(SW - SH * 0.146f, SH * 0.401f, SH * 0.128f, SH * 0.128f), texSnipper);
        }
        else
        {
            camera.fieldOfView = 35f;
        }
        // In the Windows editor the left mouse button stands in for a touch. Input.mousePosition
        // uses the same bottom-left origin as rectFire.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0))
            {
                GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5f, SH * 0.7f - 5f, SH * 0.236f, SH * 0.236f), texFire);
                BulletFire();
                PlayerPrefs.SetInt("isFire", 1);
                PlayerPrefs.SetInt("FirstFire", 1);
            }
            else
            {
                GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
                PlayerPrefs.SetInt("isFire", 0);
            }
        }
        else
        {
            // OnGUI can run several times per frame, once per GUI event, and each touch inside
            // rectFire calls BulletFire, so BulletFire may be called more than once in a frame.
            // Its checks decide whether a shot is fired.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    isFireButtonTexture = true;
                    BulletFire();
                    PlayerPrefs.SetInt("isFire", 1);
                    PlayerPrefs.SetInt("FirstFire", 1);
                }
                else
                {
                    // Each touch overwrites isFire, so the saved value reflects the last touch
                    // examined.
                    PlayerPrefs.SetInt("isFire", 0);
                }
            }
            // The pressed, larger fire texture is drawn while a touch holds the button, else the
            // normal size.
            if (isFireButtonTexture)
            {
                isFireButtonTexture = false;
                GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5f, SH * 0.7f - 5f, SH * 0.236f, SH * 0.236f), texFire);
            }
            else
            {
                GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
            }
            if (Input.touchCount <= 0)
            {
                PlayerPrefs.SetInt("isFire", 0);
            }
        }
    }

    private void BulletFire()
    {
        // No shot is fired while the action bullet flies, or when the gun object has an Animator;
        // the code below drives the gun's Animation component.
        if (isActionCamera || GunMachine.GetComponent<Animator>())
        {
            return;
        }
        // All four must hold: the reload timer has passed, countReload is not negative, rounds
        // remain, and the gun's animation is idle. The Fire clip's length therefore sets the rate
        // of fire.
        if (Time.time > timeReload && countReload >= 0 && playerGunBurst > 0 && !GunMachine.animation.isPlaying)
        {
            totalBulletsFired++;
            // OnGUI runs after LateUpdate, so the flash is lit here; the next LateUpdate compares
            // this frame number with Time.frameCount and puts it out.
            m_LastFrameShot = Time.frameCount;
            muzzleFlash.enabled = true;
            GunMachine.animation.Play("Fire");
            if (playerGunBurst > 0)
            {
                playerGunBurst--;
            }
            // A reload starts right after the last round. For example playerGunBurst goes from 1
            // to 0, then ReloadWeapon refills it to 10, so the empty-magazine click below sounds
            // only when countReload has run out.
            if (Time.time > timeReload && playerGunBurst <= 0 && countReload > 0)
            {
                ReloadWeapon();
            }
            // The raycast runs in the same call as the shot, so damage is instant; the action
            // bullet only replays the path.
            OnColliderHit();
        }
        // Dry-fire click while the magazine is empty. dryFireTime limits it to one sound per second.
        if (playerGunBurst <= 0 && Time.time > dryFireTime)
        {
            dryFireTime = Time.time + 1f;
            AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
        }
    }

    /// <summary>
    /// Refills the magazine at once, but the new timeReload blocks firing and the zoom toggle for 4
    /// seconds.
    /// </summary>
    private void ReloadWeapon()
    {
        AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
        GunMachine.animation.Play("Reload");
        timeReload = Time.time + 4f;
        isReloadSec = true;
        countReload = countReload;
        playerGunBurst = 10;
    }

    public void OnColliderHit()
    {
        if (isActionCamera)
        {
            return;
        }
        // The ray goes through the centre of the main camera's view, where the crosshair sits.
        // Raycast has no distance limit or layer mask, so the nearest collider of any kind is hit.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
        if (!Physics.Raycast(ray, out hit))
        {
            return;
        }
        bulletHit = hit;
        // Contains("Enemy") matches every enemy tag in the switch below, including TopEnemy and
        // both helicopter tags.
        if (hit.collider.tag.Contains("Enemy"))
        {
            AudioSource.PlayClipAtPoint(FireSoundJet, transform.position);
        }
        else
        {
            AudioSource.PlayClipAtPoint(FireSound, transform.position);
        }
        // A shot that hits nothing has already returned, so it plays no fire or shell sound.
        audio.PlayOneShot(shellSound, 1f);
        // The slow-motion bullet starts only for enemy tags, only when the selected weapon index
        // is not 7, and only when no bullet object exists. That keeps at most one action bullet
        // alive at a time. A helicopter enemy gets it only on its killing fifth hit, as the bullet's
        // arrival removes the enemy.
        if (bulletHit.collider.tag.Contains("Enemy") && (!bulletHit.collider.tag.StartsWith("Heli") || heliEnemyHealth == 4) && PlayerPrefs.GetInt("selectedWeapon", 0) != 7 && !isActionCamera && !currentBullet)
        {
            currentBullet = (GameObject)Instantiate(ActionBullet, firePos.transform.position, firePos.transform.rotation);
            isActionCamera = true;
        }
        if (BulletSign)
        {
            // The bullet mark is left at the hit point and is not destroyed here.
            Instantiate(BulletSign, hit.point, Quaternion.identity);
        }
        // Tags must match exactly; any tag not listed reaches the default case, which only prints.
        switch (hit.collider.tag)
        {
            case "Enemy1":
                {
                    HitEnemy1();
                    break;
                }
            case "Enemy2":
                {
                    HitEnemy2();
                    break;
                }
            case "Enemy3":
                {
                    HitEnemy3();
                    break;
                }
            case "TopEnemy":
                {
                    HitTopEnemy();
                    break;
                }
            case "EnemyMarine":
                {
                    HitEnemyMarine();
                    break;
                }
            case "HeliStandingEnemy":
                {
                    HeliStandingEnemy();
                    break;
                }
            case "HeliSittingEnemy":
                {
                    HeliSittingEnemy();
                    break;
                }
            case "Metal":
                {
                    // Surface impact effects last 1 second. The sound plays at volume scale 2, and
                    // at 5 for water.
                    Object metalHit = Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(metalHit, 1f);
                    audio.PlayOneShot(metalSound, 2f);
                    break;
                }
            case "Wood":
                {
                    Object woodHit = Instantiate(woodEffect, hit.point, transform.rotation);
                    Destroy(woodHit, 1f);
                    audio.PlayOneShot(woodSound, 2f);
                    break;
                }
            case "Concrete":
                {
                    Object concreteHit = Instantiate(concreteEffect, hit.point, transform.rotation);
                    Destroy(concreteHit, 1f);
                    audio.PlayOneShot(concreteSound, 2f);
                    break;
                }
            case "Water":
                {
                    Object waterHit = Instantiate(waterEffect, hit.point, transform.rotation);
                    Destroy(waterHit, 1f);
                    audio.PlayOneShot(waterSound, 5f);
                    break;
                }
            default:
                print("Nothing");
                break;
        }
    }

    /// <summary>
    /// Kills with one hit. A score of 150 to 499 is added only if the death clip is not already
    /// playing (the integer Random.Range excludes 500). The collider is then disabled so later rays
    /// pass through. The death clip itself is played by EnemyDeathBehavior.
    /// </summary>
    private void HitEnemy1()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!hit.collider.animation.IsPlaying("Daying_on_belt"))
        {
            isScoreUpdate = true;
            score += Random.Range(150, 500);
        }
        // The collider's object must carry an EnemyHealthController; otherwise GetComponent
        // returns null and this assignment throws.
        hit.collider.gameObject.GetComponent<EnemyHealthController>().isShootbyPlayer = true;
        hit.collider.enabled = false;
        totalEnemies--;
        totalEnemiesKilled++;
    }

    /// <summary>
    /// Same as HitEnemy1 for the marine clip. Setting the clip to layer 2 gives it priority over
    /// clips on lower layers when EnemyDeathBehavior plays it.
    /// </summary>
    private void HitEnemyMarine()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!hit.collider.animation.IsPlaying("MG_Die_on_belt"))
        {
            isScoreUpdate = true;
            score += Random.Range(150, 500);
        }
        hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 2;
        hit.collider.gameObject.GetComponent<EnemyHealthController>().isShootbyPlayer = true;
        hit.collider.enabled = false;
        totalEnemies--;
        totalEnemiesKilled++;
    }

    /// <summary>
    /// Plays the squat death here at normal speed on layer 3, plays a random hit sound, and
    /// destroys the object after 1.5 seconds. Unlike HitEnemy1 it sets no EnemyHealthController
    /// flag.
    /// </summary>
    private void HitEnemy2()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!hit.collider.animation.IsPlaying("Daying_squat"))
        {
            isScoreUpdate = true;
            PlayeHitSound();
            score += Random.Range(150, 500);
        }
        hit.collider.gameObject.animation["Daying_squat"].speed = 1f;
        hit.collider.gameObject.animation["Daying_squat"].layer = 3;
        hit.collider.gameObject.animation.Play("Daying_squat");
        Destroy(hit.collider.gameObject, 1.5f);
        hit.collider.enabled = false;
        totalEnemies--;
        totalEnemiesKilled++;
    }

    /// <summary>
    /// Prepares the death clip at speed 1 on layer 4 without playing it; EnemyDeathBehavior plays
    /// it when the action bullet lands.
    /// </summary>
    private void HitEnemy3()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!hit.collider.animation.IsPlaying("MRG_Daying_on_belt"))
        {
            isScoreUpdate = true;
            score += Random.Range(150, 500);
        }
        hit.collider.gameObject.animation["MRG_Daying_on_belt"].speed = 1f;
        hit.collider.gameObject.animation["MRG_Daying_on_belt"].layer = 4;
        hit.collider.gameObject.GetComponent<EnemyHealthController>().isShootbyPlayer = true;
        hit.collider.enabled = false;
        totalEnemies--;
        totalEnemiesKilled++;
    }

    /// <summary>
    /// Plays the back-fall death at 0.7 speed, so it runs slower than recorded, and destroys the
    /// object after 1.5 seconds.
    /// </summary>
    private void HitTopEnemy()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        if (!hit.collider.animation.IsPlaying("Daying_on_back"))
        {
            isScoreUpdate = true;
            PlayeHitSound();
            score += Random.Range(150, 500);
        }
        hit.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
        hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
        hit.collider.gameObject.animation.Play("Daying_on_back");
        Destroy(hit.collider.gameObject, 1.5f);
        hit.collider.enabled = false;
        totalEnemies--;
        totalEnemiesKilled++;
    }

    /// <summary>
    /// Needs five hits. Hits one to four only spawn an impact effect; on the fifth the enemy plays
    /// its death, is destroyed after 2.5 seconds and the shared counter returns to 0 for the next
    /// helicopter enemy.
    /// </summary>
    private void HeliStandingEnemy()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        heliEnemyHealth++;
        if (heliEnemyHealth == 5)
        {
            if (!hit.collider.animation.IsPlaying("Daying_on_belt"))
            {
                isScoreUpdate = true;
                score += Random.Range(150, 500);
                PlayeHitSound();
            }
            hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
            hit.collider.gameObject.animation.Play("Daying_on_belt");
            Destroy(hit.collider.gameObject, 2.5f);
            hit.collider.enabled = false;
            totalEnemies--;
            totalEnemiesKilled++;
            heliEnemyHealth = 0;
        }
    }

    /// <summary>
    /// Same five-hit rule as HeliStandingEnemy, with the squat death at 0.7 speed and removal after
    /// 1.5 seconds.
    /// </summary>
    private void HeliSittingEnemy()
    {
        fireEffect = Instantiate(prefebFireEffect, hit.point, transform.rotation);
        Destroy(fireEffect, 0.25f);
        heliEnemyHealth++;
        if (heliEnemyHealth == 5)
        {
            if (!hit.collider.animation.IsPlaying("Daying_squat"))
            {
                isScoreUpdate = true;
                PlayeHitSound();
                score += Random.Range(150, 500);
            }
            hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
            hit.collider.gameObject.animation["Daying_squat"].layer = 3;
            hit.collider.gameObject.animation.Play("Daying_squat");
            Destroy(hit.collider.gameObject, 1.5f);
            hit.collider.enabled = false;
            totalEnemies--;
            totalEnemiesKilled++;
            heliEnemyHealth = 0;
        }
    }

    private void PlayeHitSound()
    {
        // The upper bound is exclusive, so with the six clips from Start the index is 0 to 5.
        int soundIndex = Random.Range(0, deathSounds.Length);
        audio.PlayOneShot(deathSounds[soundIndex], 1f);
    }

    private void PlayerGotHit()
    {
        audio.PlayOneShot(playerGotHit, 5f);
    }

    private void AnimateActionCamera()
    {
        // MoveTowards never overshoots, so the bullet lands exactly on the hit point and the
        // equality test below becomes true. For example, a BulletSpeed of 60 at 60 frames per
        // second moves it 1 unit per frame.
        currentBullet.transform.position = Vector3.MoveTowards(currentBullet.transform.position, bulletHit.point, BulletSpeed * Time.deltaTime);
        if (currentBullet.transform.position == bulletHit.point)
        {
            EnemyDeathBehavior();
            // EnemyDeathBehavior only schedules destruction 2.5 seconds ahead, so the object still
            // exists for this GetComponent call in the same frame.
            bulletHit.transform.GetComponent<EnemyHealthController>().isShootbyPlayer = true;
        }
    }

    /// <summary>
    /// Plays the death clip that matches the stored hit's tag; Enemy2, TopEnemy and the helicopter
    /// tags match none of the three branches. bloodEffectL3 is used only when bloodEffect is not
    /// assigned. Clearing isActionCamera lets firing resume, and any enemy-tagged object is removed
    /// after 2.5 seconds.
    /// </summary>
    public void EnemyDeathBehavior()
    {
        PlayeHitSound();
        if (hit.collider.tag.Contains("Enemy1"))
        {
            hit.collider.gameObject.animation.Play("Daying_on_belt");
        }
        else if (hit.collider.tag.Contains("EnemyMarine"))
        {
            hit.collider.gameObject.animation.Play("MG_Die_on_belt");
        }
        else if (hit.collider.tag.Contains("Enemy3"))
        {
            hit.collider.gameObject.animation.Play("MRG_Daying_on_belt");
        }
        if (bloodEffect)
        {
            Instantiate(bloodEffect, bulletHit.point, firePos.transform.rotation);
        }
        else if (bloodEffectL3)
        {
            Instantiate(bloodEffectL3, bulletHit.point, firePos.transform.rotation);
        }
        isActionCamera = false;
        if (currentBullet)
        {
            Destroy(currentBullet, 1f);
        }
        if (hit.collider.tag.Contains("Enemy"))
        {
            Destroy(hit.collider.gameObject, 2.5f);
        }
    }

    private void PlayerBloodSplatter()
    {
        Instantiate(bloodEffect, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Waits one second so the player's fall set up in Update can play before the GUIController
    /// shows level failure.
    /// </summary>
    private IEnumerator PlayerDeathWait()
    {
        yield return new WaitForSeconds(1f);
        guiControl.isLevelFail = true;
    }
}
