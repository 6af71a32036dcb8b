using UnityEngine;

/// <summary>
/// Takes damage from player hits, shows a health bar for two seconds after each hit, and runs the
/// death sequence once.
/// </summary>
public class EnemyHealthController : MonoBehaviour {
	
	public bool isShootbyPlayer;				// bool will be true when enenmy get the shoot from Player
	
	public float currentHealth;					// current health 
	public float maxHeath = 5.0f;				//maximum health
	
	private float healthBarShowTime;	
	
	
	public AudioClip[] enemyDeathSound = new AudioClip[5];		//audio clip array used to add every single death sound
	public GameObject bloodEffect;				//blood effect after enemy get the shoot 

	private float SW;		//screen width float variable
	private float SH;       //screen height float variable
	
	public Rect healthBarBGRect;			//canvas reference for health bar back ground
	public Rect healthBarSliderRect;		//canvas reference for health bar slider so it will be represent by size 
	
	public GUIStyle healthBarSlider;		//reference for slider GUI asset style 
	public GUIStyle healthBarBG;			//referece for back ground GUI asset style
	
	public bool isDeath;					//bool will be true when enemy is dying
	
	/// <summary>
	/// Static, so every enemy adds to one shared count that outlives scene loads.
	/// </summary>
	public static int totalEnemiesKilled;	//total enemies kill variable
	private GUIController guiController;

	// Use this for initialization
	void Start () {
		
		// Discards any clips set in the inspector; the five loaded below replace them.
		enemyDeathSound = new AudioClip[5]; // audio clip clip array size
		
		SW = Screen.width;
		SH = Screen.height;
		
		// Health doubles as the slider width in pixels: at 1280 wide it is 294.4, inside the
		// 320-pixel background.
		maxHeath = SW * 0.23f;
		currentHealth = maxHeath;
		
		healthBarBGRect = new Rect (SW * 0.5f, SH * 0.1f, SW * 0.25f, SW * 0.04f);
		
		enemyDeathSound [0] = Resources.Load ("1-sound") as AudioClip;		//handling the Sound by Resource loading.
		enemyDeathSound [1] = Resources.Load ("2-sound") as AudioClip;
		enemyDeathSound [2] = Resources.Load ("3-sound") as AudioClip;
		enemyDeathSound [3] = Resources.Load ("4-sound") as AudioClip;
		enemyDeathSound [4] = Resources.Load ("5-sound") as AudioClip;

		// Start fails unless the scene holds an object named GUIController with that component.
		guiController = GameObject.Find ("GUIController").GetComponent<GUIController>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isShootbyPlayer) {
			
			healthBarShowTime = Time.time + 2.0f;
			// Integer range gives 15000 to 17999, scaled by frame time: at 60 fps about 250 to 300
			// per hit.
			HealthDecrease (Random.Range (15000, 18000));
			
			// isDeath limits the animation, blood effect and kill count to one run per enemy.
			if (currentHealth <= 0 && !isDeath) {				
				DeathAnimation();				
			}			
			// Clearing the flag makes each hit count only once.
			isShootbyPlayer = false;
		}		
		// Keeps the slider width from going negative.
		if(currentHealth < 0)
		{
			currentHealth = 0;
		}

	}
	
	
	void OnGUI () {
		
		// The bar stays hidden while paused, after the level ends, or during a level load.
		if (healthBarShowTime > Time.time && !guiController.isPause && !guiController.isLevelFail && !guiController.isLevelComplete && !Application.isLoadingLevel) {
			
			GUI.Label (healthBarBGRect, string.Empty, healthBarBG);
			GUI.Label (new Rect (SW * 0.51f, SH * 0.11f, currentHealth, SW*0.03f), string.Empty, healthBarSlider);
		}		
	}
	
	void HealthDecrease(float damageFactor) {
		
		if(currentHealth > 0){				
			currentHealth -= Time.deltaTime * damageFactor;		// this code is used to deduct the health
		}
	}
		
	public void DeathAnimation(){	// method to DeathAnimation of Enemy
		
		int random = Random.Range(0, 2);
					
		random = 0;
		if(random == 0){
						
			if(gameObject.name.Contains("MarineGun"))						//when enemy is Gun type than it will play different animation
				animation.Play("MG_Die_on_belt");							// animation if killer is on belt
			
			else if(gameObject.name.Contains("MarineRifle"))                //when enemy is Rifle type than it will play different animation
				animation.Play("Daying_on_belt");							// animation if killer is on belt
				
			else if(gameObject.name.Contains("MarineRocket"))               //when enemy is Rocket type than it will play different animation
				animation.Play("MRG_Daying_on_belt");						// animation if killer is on belt
		}
		else{
			
			if(gameObject.name.Contains("MarineGun"))						//when enemy is Gun type then it will play different animation	
				animation.Play("MG_Die_on_back");							// animation if killer is on back
			
			else if(gameObject.name.Contains("MarineRifle"))                //when enemy is Rifle type then it will play different animation
				animation.Play("Daying_on_back");							// animation if killer is on back
				
			else if(gameObject.name.Contains("MarineRocket"))               //when enemy is Rocket type then it will play different animation
				animation.Play("MRG_Daying_on_back");						// animation if killer is on back
		}
									
		Instantiate(bloodEffect, gameObject.transform.position+Vector3.up*0.0f,Quaternion.identity);	// instantiate the Blood effect when enemy dying

		rigidbody.isKinematic = true;			//there will be no physic interaction when enemy will play dying animation;
		collider.enabled = false;				// collider will be disable when enemy will play dying animation;
		
		isDeath = true;							// this will make true when Death animation will play
		
		// The 5-second delay leaves time for the death animation before removal.
		Destroy(gameObject,5.0f);				// destroy after 5 sec. so some time will spend to play the animation
		
		totalEnemiesKilled++;					//counting of total Enemies killed 
	}
}
