/*
 * Runs the player's side of a shooter: Start sizes the HUD from screen height, loads textures and
 * applies the saved sound setting, and OnGUI draws score, crosshair and the play, pause or
 * game-over screen. Holding the fire button calls BulletFire, which gates shots on reload time,
 * rounds left and the gun animation, then OnColliderHit raycasts from the view centre and
 * dispatches on the collider's tag. Enemy handlers add score, play a death clip and destroy the
 * object, reading the shared hit field the raycast just filled. Update answers a static rocket
 * flag with an explosion and a short camera shake.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Unity adds a CharacterController to the object when this component is added.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class GameManager : MonoBehaviour
{
	public GameObject prefebFireEffect, prefebTerrain;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame, GunMachine;
	GameObject fireEffect;
	GameObject enemyRegdoll;
	public GameObject heliAudio, explosion, waterEffect, woodEffect;
	public GameObject metalEffect, concreteEffect, enemyModel;
	Vector2 touchDeltaPosition;
	/// <summary>
	/// Rounds left before a reload: starts at 10, refilled to 30 by ReloadWeapon, one taken per
	/// shot.
	/// </summary>
	int playerGunBurst = 10;
	/// <summary>
	/// Whole second until which shots and scope toggling are blocked; see ReloadWeapon for how it
	/// is set.
	/// </summary>
	int timeReload;
	/// <summary>
	/// Whole second after which the empty-gun click may sound again.
	/// </summary>
	int dryFireTime;
	/// <summary>
	/// BulletFire needs this at 0 or more to fire and above 0 to reload automatically.
	/// </summary>
	int countReload = 90;
	/// <summary>
	/// Copied into MAX_HEALTH in Start; DrawGamePlayGUI compares the two to choose where health
	/// comes from.
	/// </summary>
	int INITIAL_HEALTH = 1000;
	public int[] enemyPower;
	/// <summary>
	/// Filled by OnColliderHit's raycast and read by every hit handler, so handlers are only
	/// meaningful straight after a successful cast.
	/// </summary>
	public RaycastHit hit;
	public AnimationClip DieAnim, DieAnimSquat, DieAnimRG;
	public AudioClip waterSound, buttonClick;
	public bool isAnimPlaying1, isAnimPlaying2, isAnimPlayingRG;
	public bool enemyHit;
	/// <summary>
	/// Static, and not reset in Start, so a scope left on stays on after a level reload.
	/// </summary>
	public static bool isSnipper;
	public static bool isPause;
	bool isReloadSec;
	bool istexFire = true;
	bool isAdsPause = true;
	public bool playerDead;
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip playerBurstSound;
	public AudioClip metalSound;
	public AudioClip woodSound;
	public AudioClip concreteSound;
	public AudioClip shellSound;
	public AudioClip heliHitSound;
	public AudioClip playerGotHit;
	public AudioClip circleBackSound, ctAffirmSound, allQuietSound;
	public AudioClip anyoneSeeAnythingSound, nothingHappeningOverHereSound;
	public AudioClip ctEnemysSound, theresTooManyOfThemSound, ctInposSound;
	public AudioClip hit1EnemyDownSound, hit2GoodShotCommanderSound, hit3WellDoneSound;
	public AudioClip hit4TheActionsHereSound, hit5TheyWontGetAwaySound;
	public AudioClip powerThirtydownOhManSound, powerDownFityFireassisSound;
	public AudioClip powerDownSeventySound, powerDownNintyblowSound;
	/// <summary>
	/// Read once when the component is created; most layout below scales by SH so sizes follow
	/// screen height.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;
	public GUISkin guiSkin;
	/// <summary>
	/// Start resets it to INITIAL_HEALTH; if anything else changes it, DrawGamePlayGUI copies it
	/// into currentHealth.
	/// </summary>
	public static float MAX_HEALTH = 1000;
	Texture texsnipperPointer;
	Texture texPause, texFire, texSnipper, targetPointer, clockBG, clockFG;
	Texture texResume, texRestart, texMenu, texBG;

	float clockFGMaxWidth;

	/// <summary>
	/// Set to 100 in Start; zero or less makes OnGUI show the game-over screen.
	/// </summary>
	float currentHealth;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	public int  WEAPON_GUN = 1;
	public int SelWeapon;
	Rect rectFire;
	int score, bestScore;

	public int heliEnemyHealth = 0;
    public GameObject Player_Gun;
    public CharacterController character;
	float cameraShakeFactor = .2f;

	public Renderer muzzleFlash;
	int m_LastFrameShot = -10;
	public MouseLock Script;
	public CameraRotation rotationScript;
	public Transform cameraPos;
	bool isDeathAds;
	public AudioClip explosionSound;
	bool isHealthFirstSoundPlay;
	bool isHealthSecondSoundPlay;
	bool isHealthThirdSoundPlay;
	bool isHealthForthSoundPlay;
	bool ad_showed;

	public Rigidbody GOPos;
	/// <summary>
	/// Set by the touch loop and cleared when the pressed texture is drawn, so it lasts one GUI
	/// pass.
	/// </summary>
	bool isFireButtonTexture;

	/// <summary>
	/// Unity applies serialized inspector values after the constructor, so a saved SelWeapon
	/// replaces this.
	/// </summary>
	public GameManager()
	{
		SelWeapon = WEAPON_GUN;
    }

	// Use this for initialization
	public virtual void Start()
	{
		// Reset every level start; the first shot sets it to 1.
		PlayerPrefs.SetInt("FirstFire", 0);

		muzzleFlash.enabled = false;
		isDeathAds = false;
		ad_showed = false;

		// In screen coordinates, whose origin is bottom-left like Input.mousePosition and touches;
		// with SW 1600 and SH 1000 it spans x 1363–1579 and y 100–316, roughly under the texture
		// drawn at GUI y 700.
		rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		loadResources();
		isAdsPause = true;
		bestScore = PlayerPrefs.GetInt("bestScore");

		// Needs loadResources to have run, as clockFG is null until then.
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;

		// Skin Properties
		btnHealthWidth = (int)(SH * 0.332f);
		// With SH 1000 the health bar is 332 by 43 pixels at (20, 20); the pause dialog reuses
		// these for slider sizes.
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.02f);
		btnHealthY = (int)(SH * 0.02f);
		// Needs guiSkin to have at least three custom styles.
		guiSkin.customStyles[0].fontSize = (int)(SH * 0.032f);
		guiSkin.customStyles[1].fontSize = (int)(SH * 0.052f);
		guiSkin.customStyles[2].fontSize = (int)(SW * 0.02f);
		isPause = false;
		MAX_HEALTH = INITIAL_HEALTH;

		// Any stored value other than "False", including none, is rewritten as "True" so later
		// checks against "True" agree.
		if (PlayerPrefs.GetString("SoundOn") == "False")
			AudioListener.volume = 0;
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			AudioListener.volume = 1;
		}
        heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");
    }

	// Load Resources
	public virtual void loadResources()
	{
		texPause = (Texture)Resources.Load("texPause", typeof(Texture));
		texFire = (Texture)Resources.Load("texFire", typeof(Texture));
		texSnipper = (Texture)Resources.Load("texSnipper", typeof(Texture));
		targetPointer = (Texture)Resources.Load("texTargetPointer", typeof(Texture));
		clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
		texResume = (Texture)Resources.Load("texResume", typeof(Texture));
		texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		texsnipperPointer = (Texture)Resources.Load("snipper", typeof(Texture));
	}

	public virtual void LateUpdate()
	{
		// BulletFire lights the flash from OnGUI, after LateUpdate; it is put out on the next frame.
		// The initial -10 never matches a frame count, so it starts hidden.
		if (m_LastFrameShot == Time.frameCount)
			muzzleFlash.enabled = true;
		else
			muzzleFlash.enabled = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// Static flag raised elsewhere and cleared here so each rocket triggers one explosion;
		// Shake repeats every 0.1 s until StopShake cancels it at 0.3 s, about three lifts of
		// 0.03.
		if (RocketSoldierAI.isRocketFire)
		{
			explosion.gameObject.SetActive(true);
			explosion.gameObject.particleSystem.Play();
			RocketSoldierAI.isRocketFire = false;
			AudioSource.PlayClipAtPoint(explosionSound, transform.position);
			InvokeRepeating("Shake", 0, .1f);
			Invoke("StopShake", .3f);
		}

		if (isAdsPause)
			isAdsPause = false;

		// Once dead, the player sinks at 0.2 × 0.3 = 0.06 units per second until the camera's
		// local y is 0.15 or less.
		if (playerDead)
		{
			GameObject.Find("heliInterier").
				transform.localPosition = new Vector3(100, 100, 100);
			rotationScript.enabled = false;
			if (cameraPos.localPosition.y > 0.15f)
				transform.Translate(new Vector3(0, -0.2f, 0) * Time.deltaTime * 0.3f);
		}
	}



	/// <summary>
	/// OnGUI calls this on every GUI event while dead, so it must tolerate repeats: after the first
	/// save score equals bestScore and the strict comparison skips further writes.
	/// </summary>
	public virtual void OnDeath()
	{
		if (!isDeathAds && !ad_showed)
			ad_showed = true;

		if (score > bestScore)
		{
			bestScore = score;
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.Save();
		}
        heliAudio.SetActive(false);
        Script.enabled = false;
		Player_Gun.SetActive(false);
		GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
		// Overrides the size set in Start and stays changed.
		guiSkin.customStyles[0].fontSize = Screen.width / 10;
		GUI.Label(new Rect(SH * 0.35f, SH * 0.15f, SH * 0.4f, SH * 0.2f), "Game Over", guiSkin.customStyles[0]);



		GUI.DrawTexture(new Rect(SW * 0.2f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texMenu);
		// An empty button over the same rect makes the drawn texture clickable.
		if (GUI.Button(new Rect(SW * 0.2f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
		{
			audio.PlayOneShot(buttonClick, 2);
			// StartCoroutine runs Load up to its first yield at once, so the activity indicator
			// starts before the level load.
			StartCoroutine(Load());
			Application.LoadLevel("Menu");
		}

		GUI.DrawTexture(new Rect(SW * 0.6f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texRestart);
		if (GUI.Button(new Rect(SW * 0.6f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
		{
			audio.PlayOneShot(buttonClick, 2);
			StartCoroutine(Load());
			Application.LoadLevel(Application.loadedLevelName);
		}

	}

	/// <summary>
	/// OnGUI runs once per GUI event, often several times a frame, so anything started here, shots
	/// included, can repeat within a frame; BulletFire's checks decide whether a repeat fires.
	/// </summary>
	public virtual void OnGUI()
	{
		BreathSound();
		GUI.skin = guiSkin;
		GUI.Label(new Rect(SH * 0.01f, SH * 0.07f, SH * 0.2f, SH * 0.2f), "Score : " + score, guiSkin.customStyles[2]);
		GUI.Label(new Rect(SH * 0.01f, SH * 0.12f, SH * 0.2f, SH * 0.2f), "Best : " + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[2]);
		// Hidden while scoped or dead.
		if (currentHealth > 0 && !isSnipper)
			GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f,
				SH / 2 - targetPointer.height / 3.4f,
				targetPointer.width / 2,
				targetPointer.height / 2),
				targetPointer);

		// The three health and pause checks leave exactly one screen drawn: play, pause or game
		// over.
		if (!isPause && !(currentHealth <= 0))
			DrawGamePlayGUI();

		if (isPause && !(currentHealth <= 0))
		{
            heliAudio.SetActive(false);
            DrawPauseDialog();
        }

		if (currentHealth <= 0)
		{
            playerDead = true;
            OnDeath();
        }

	}

	public virtual void DrawPauseDialog()
	{
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;


		GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
		GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
		guiSkin.customStyles[0].fontSize = Screen.width / 10;
		GUI.Label(new Rect(SH * 0.48f, SH * 0.15f, SH * 0.4f, SH * 0.2f), "Paused", guiSkin.customStyles[0]);

		GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texMenu);
		if (GUI.Button(new Rect(SW * 0.15f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
		{
			// AudioListener.volume is global and survives a scene load, so the volume muted by the
			// pause button is restored before leaving.
			AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;

			audio.PlayOneShot(buttonClick, 2);
			StartCoroutine(Load());
			Application.LoadLevel("Menu");
		}

		GUI.DrawTexture(new Rect(SW * 0.4f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texResume);
		if (GUI.Button(new Rect(SW * 0.4f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
		{
			audio.PlayOneShot(buttonClick, 2);
			isPause = false;
			// Cleared again on the next Update.
			isAdsPause = true;
			AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;
			heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");

		}

		GUI.DrawTexture(new Rect(SW * 0.65f, SH * 0.4f, SH * 0.3f, SH * 0.15f), texRestart);
		if (GUI.Button(new Rect(SW * 0.65f, SH * 0.4f, SH * 0.3f, SH * 0.15f), string.Empty, guiSkin.customStyles[0]))
		{
			AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;

			audio.PlayOneShot(buttonClick, 2);
			StartCoroutine(Load());
			Application.LoadLevel(Application.loadedLevelName);
		}

	}

	public virtual void BreathSound()
	{

	}


	public virtual void DrawGamePlayGUI()
	{
		float width;
		// While MAX_HEALTH equals INITIAL_HEALTH, currentHealth keeps its own value; otherwise
		// MAX_HEALTH becomes the source and is copied in every call, so a MAX_HEALTH of 0 brings
		// on the death screen.
		if (MAX_HEALTH == INITIAL_HEALTH)
		{
			width = (currentHealth / 100) * btnHealthWidth / 1.23f;
		}
		else
		{
			currentHealth = MAX_HEALTH;
			width = (currentHealth / INITIAL_HEALTH) * btnHealthWidth / 1.23f;
		}
		// The scope button is drawn before the pause check but only toggles once any reload wait
		// has passed.
		if (GUI.Button(new Rect(SW - SH * 0.146f, SH * 0.401f, SH * 0.128f, SH * 0.128f), texSnipper, guiSkin.customStyles[0]) && Time.time > timeReload)
		{
			isSnipper = !isSnipper;

		}

		if (isPause || (currentHealth <= 0))
			return;

		if (isSnipper)
		{
			// Narrow field of view while scoped, 40 otherwise, on this object's camera.
			camera.fieldOfView = 10;

			GUI.DrawTexture(new Rect(0, 0, SW, SH), texsnipperPointer, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(SW - SH * 0.146f, SH * 0.401f, SH * 0.128f, SH * 0.128f), texSnipper);

		}
		else
			camera.fieldOfView = 40;

		//Fire Button
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Only the Windows editor uses the mouse; every other platform, other editors
			// included, takes the touch branch.
			if (rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0))
			{

				GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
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
			// Each touch inside rectFire calls BulletFire, so two fingers on the button call it
			// twice in one pass.
			for (var fingerIndex = 0; fingerIndex < Input.touchCount; ++fingerIndex)
			{
				if (rectFire.Contains(Input.GetTouch(fingerIndex).position) && Input.touchCount > 0)
				{
					isFireButtonTexture = true;
					BulletFire();
					PlayerPrefs.SetInt("isFire", 1);
					PlayerPrefs.SetInt("FirstFire", 1);
				}
			}
			// The pressed, larger texture shows while a touch holds the button.
			if (isFireButtonTexture)
			{
				isFireButtonTexture = false;
				GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
			}
			else
			{
				GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
				PlayerPrefs.SetInt("isFire", 0);
			}
		}

		// Mutes all audio globally; the pause dialog's buttons restore it from the saved setting.
		if (GUI.Button(new Rect(SW - SH * 0.119f, SH * 0.02f, SH * 0.108f, SH * 0.108f), texPause, guiSkin.customStyles[0]))
		{
			audio.PlayOneShot(buttonClick, 2);
			isPause = true;
			AudioListener.volume = 0;
		}

	}

	public virtual void BulletFire()
	{
		// A shot needs the reload wait over, countReload not negative, a round left and the gun's
		// animation idle.
		if (!(Time.time <= timeReload) && countReload >= 0
		    && playerGunBurst > 0 && !GunMachine.animation.isPlaying)
		{
			m_LastFrameShot = Time.frameCount;
			muzzleFlash.enabled = true;
			AudioSource.PlayClipAtPoint(FireSound, transform.position);
			audio.PlayOneShot(shellSound, 1);
			GunMachine.animation.Play("Fire");
			if (playerGunBurst > 0)
				playerGunBurst--;

			// Firing the last round starts the reload straight away.
			if (!(Time.time <= timeReload)
			    && playerGunBurst <= 0 && countReload > 0)
				ReloadWeapon();

			OnColliderHit();
		}

		// Empty gun click: at 5.8 s dryFireTime becomes 6, so the next click can come at 6.01 s,
		// only about 0.2 s later.
		if (playerGunBurst <= 0 &&
		    !(Time.time <= dryFireTime))
		{
			dryFireTime = (int)Time.time + 1;
			AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
		}
	}

	public virtual void ReloadWeapon()
	{
		AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
		GunMachine.animation.Play("Reload");
		// Truncation shortens the wait: a reload at 12.7 s sets 16, blocking fire for 3.3 s rather
		// than 4.
		timeReload = (int)Time.time + 4;
		isReloadSec = true;
		countReload -= 0;
		// Rounds refill at once, but BulletFire still refuses shots until timeReload passes.
		playerGunBurst = 30;
	}

	public virtual void OnColliderHit()
	{

		// The ray goes through the middle of the viewport; Physics.Raycast without a distance has
		// unlimited range and reports the first collider.
		Ray testRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

		if (Physics.Raycast(testRay, out hit))
		{
			string hitTag = hit.collider.tag;


			if (hitTag == "Enemy1")
				HitEnemy1();
			else if (hitTag == "Enemy2")
				HitEnemy2();
			else if (hitTag == "Enemy3")
				HitEnemy3();
			else if (hitTag == "TopEnemy")
				HitTopEnemy();
			else if (hitTag == "EnemyMarine")
				HitEnemyMarine();
			else if (hitTag == "HeliStandingEnemy")
				HeliStandingEnemy();
			else if (hitTag == "HeliSittingEnemy")
				HeliSittingEnemy();
			else if (hitTag == "Metal")
			{
				// Impact effects use the shooter's rotation, not the surface normal, and last one
				// second.
				GameObject decal = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
				Destroy(decal, 1);
				audio.PlayOneShot(metalSound, 2);
			}
			else if (hitTag == "Wood")
			{
				GameObject decal = (GameObject)Instantiate(woodEffect, hit.point, transform.rotation);
				Destroy(decal, 1);
				audio.PlayOneShot(woodSound, 2);

			}
			else if (hitTag == "Concrete")
			{
				GameObject decal = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
				Destroy(decal, 1);
				audio.PlayOneShot(concreteSound, 2);
			}
			else if (hitTag == "Water")
			{
				GameObject decal = (GameObject)Instantiate(waterEffect, hit.point, transform.rotation);
				Destroy(decal, 1);
				audio.PlayOneShot(waterSound, 5);
			}
			else
				print("Nothing");
		}
	}

	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// Score and a voice line come only when the death clip is not yet playing, so hitting an enemy
	/// that is already dying adds nothing.
	/// </summary>
	public virtual void HitEnemy1()
	{

		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);

		Destroy(fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying("Daying_on_belt"))
		{
			score += 10;

			PlayeHitSound();
		}

		// A higher layer takes blending priority in legacy Animation, so the death clip overrides
		// the enemy's other clips.
		hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
		hit.collider.gameObject.animation.Play("Daying_on_belt");
		Destroy(hit.collider.gameObject, 2.5f);

	}


	/// <summary>
	/// Same pattern as HitEnemy1 with a different clip and a one-second removal.
	/// </summary>
	public virtual void HitEnemyMarine()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying("MG_Die_on_back"))
		{
			score += 10;
			PlayeHitSound();
		}


		hit.collider.gameObject.animation["MG_Die_on_back"].layer = 2;
		hit.collider.gameObject.animation.Play("MG_Die_on_back");

		Destroy(hit.collider.gameObject, 1);


	}



	public virtual void HitEnemy2()
	{

		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);

		if (!hit.collider.animation.IsPlaying("Daying_squat"))
		{
			PlayeHitSound();
			score += 10;
		}

		// Slowed to 0.7 speed and placed on layer 3; the body is removed after 1.5 s.
		hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_squat"].layer = 3;
		hit.collider.gameObject.animation.Play("Daying_squat");
		Destroy(hit.collider.gameObject, 1.5f);

	}

	public virtual void HitEnemy3()
	{

		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);

		if (!hit.collider.animation.IsPlaying("MRG_Daying_squat"))
		{
			PlayeHitSound();
			score += 10;
		}


		hit.collider.gameObject.animation["MRG_Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["MRG_Daying_squat"].layer = 4;
		hit.collider.gameObject.animation.Play("MRG_Daying_squat");
		Destroy(hit.collider.gameObject, 1.5f);

	}

	public virtual void HitTopEnemy()
	{

		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);

		if (!hit.collider.animation.IsPlaying("Daying_on_back"))
		{
			PlayeHitSound();
			score += 10;
		}


		hit.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		Destroy(hit.collider.gameObject, 1.5f);

	}


	/// <summary>
	/// heliEnemyHealth is one counter shared by both helicopter handlers and every such enemy:
	/// three hits on a standing one and two on a sitting one kill the sitting one. Each kill scores
	/// 30.
	/// </summary>
	public virtual void HeliStandingEnemy()
	{



		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);
		heliEnemyHealth++;
		if (heliEnemyHealth == 5)
		{

			if (!hit.collider.animation.IsPlaying("Daying_on_belt"))
			{
				score += 30;

				PlayeHitSound();
			}

			hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
			hit.collider.gameObject.animation.Play("Daying_on_belt");
			Destroy(hit.collider.gameObject, 2.5f);

			heliEnemyHealth = 0;
		}

	}

	public virtual void HeliSittingEnemy()
	{



		fireEffect = (GameObject)Instantiate(prefebFireEffect,
			hit.point, transform.rotation);
		Destroy(fireEffect, 0.25f);
		heliEnemyHealth++;
		if (heliEnemyHealth == 5)
		{

			if (!hit.collider.animation.IsPlaying("Daying_squat"))
			{
				PlayeHitSound();
				score += 30;
			}

			hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
			hit.collider.gameObject.animation["Daying_squat"].layer = 3;
			hit.collider.gameObject.animation.Play("Daying_squat");
			Destroy(hit.collider.gameObject, 1.5f);

			heliEnemyHealth = 0;
		}

	}


	/// <summary>
	/// Random.Range with ints excludes the upper bound, giving 0–4, so each of the five clips is
	/// equally likely.
	/// </summary>
	public virtual void PlayeHitSound()
	{
		int i = Random.Range(0, 5);
		if (i == 0)
			audio.PlayOneShot(hit1EnemyDownSound, 1);
		else if (i == 1)
			audio.PlayOneShot(hit2GoodShotCommanderSound, 1);
		else if (i == 2)
			audio.PlayOneShot(hit3WellDoneSound, 1);
		else if (i == 3)
			audio.PlayOneShot(hit4TheActionsHereSound, 1);
		else
			audio.PlayOneShot(hit5TheyWontGetAwaySound, 1);

	}




	/// <summary>
	/// Looks the Player up by name on every call and raises it 0.03.
	/// </summary>
	public virtual void Shake()
	{
		GameObject.Find("Player").transform.localPosition = new Vector3
                   (
				GameObject.Find("Player").transform.localPosition.x,
				GameObject.Find("Player").transform.localPosition.y + 0.03f,
				GameObject.Find("Player").transform.localPosition.z);
	}

	/// <summary>
	/// Puts the camera and helicopter interior back at fixed local positions, looked up by name.
	/// </summary>
	public virtual void CameraRepositioning()
	{
		print("Back to orignal position");
		GameObject.Find("Main Camera").transform.localPosition = new Vector3(0, 0.9070835f, 0);
		GameObject.Find("heliInterier").transform.localPosition = new Vector3
			(-0.0170173f, 1.294332f, -0.1130926f);
	}

	public virtual void StopShake()
	{
		CancelInvoke("Shake");

		// Sets an absolute local y, so the Player rests at -0.03 after every shake whatever its
		// starting height.
		GameObject.Find("Player").transform.localPosition = new Vector3
                    (
				GameObject.Find("Player").transform.localPosition.x,
				-0.03f,
				GameObject.Find("Player").transform.localPosition.z);
	}




	public virtual void PlayerGotHit()
	{
		// Volume scale 5 makes this louder than the clip's normal level.
		audio.PlayOneShot(playerGotHit, 5);
	}
}
