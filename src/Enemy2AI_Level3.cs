using UnityEngine;

/// <summary>
/// Runs to target, then stands there facing the player, draining health and firing one visible
/// bullet at a time.
/// </summary>
public class Enemy2AI_Level3 : MonoBehaviour {
	
	public GameObject Player;		//player Gameobject reference 
	
	public AnimationClip runAnim;	//Run Animation
	public AnimationClip fireAnim;	//Fire Attack Animation
	public AnimationClip dyingAnim;	//Death Animation
	
	public Transform target;		//target position where enemy need to go
	public float speed;				//run speed variable
	
	
	private HealthManager playerHealth;				//reference to Player Health controller
	
	public GameObject bullet;				//Bullet Gameobject need to instantiate
	public GameObject firePoint;			//position where need to Instantiate 
	private GameObject currentBullet;		//current Instantiate Object
	private bool isBulletAnimate;			//gate will be true when bullet will animate
	
	private bool isStartFiring;				//bool will be true When Fire animation will start
	private Transform playerPosition;		//copy reference of player position;
	private float runSpeed = 0.7f;			//run speed 
	public float healthDFactor = 1.0f;			//damage factor 
	public float bulletSpeed = 200.0f;			//bullet speed
	bool isBulletIns = true;
	bool isDying;				//true once the death animation has started

	// Use this for initialization
	void Start () {
		playerHealth = Player.GetComponent<HealthManager> ();	//get reference of Player Health Controller
	}
	
	// Update is called once per frame
	void Update () {
		// Once dying, this enemy never moves, fires or deals damage again.
		// isDying latches the death, so the enemy stays down after the death clip has ended.
		if (isDying || animation.IsPlaying (dyingAnim.name)) {		// checking if death animation is playing.
			if (!isDying)
				Destroy (currentBullet);			// a bullet still in flight goes with the dying enemy
			isDying = true;
		    		return;
		} else {
			// The collider follows last frame's animation state, read before this frame's
			// CrossFade.
			if(!animation.IsPlaying(fireAnim.name)){		//if fire animation is not active than Enemy will not make any damage to player. so make collider disable
			
				collider.enabled = false;
			
			} else {
			
				collider.enabled = true;					// if animation play than make the Collider active
			}
			
			// MoveTowards never overshoots, so the position ends up exactly equal to target and
			// this exact comparison ends the run.
			if (transform.position != target.position) {	//run animation will play when enemy position is not match to target position
				
				transform.LookAt (target);
				animation.CrossFade (runAnim.name);
				transform.position = Vector3.MoveTowards (transform.position, target.position, runSpeed * Time.deltaTime);	//code for run
			} else {
				
				transform.LookAt (Player.transform.position);			//look at player Position
				animation.CrossFade (fireAnim.name);					//fire Animation
				// Scaled by frame time: a healthDFactor of 1.0 removes 1 health per second spent
				// at the target.
				playerHealth.TakeDamage (Time.deltaTime * healthDFactor);
			
				// Only one bullet exists at a time; the next spawns once the current one reaches
				// the player.
				if(isBulletIns){
					// This holds the player's Transform, not a snapshot, so the bullet follows the
					// player's live position.
					playerPosition = Player.transform;					//copy the Player position
					currentBullet = Instantiate (bullet, firePoint.transform.position, firePoint.transform.rotation) as GameObject;  		//instantiate bullet so enemy will fire to Player
					isBulletIns = false;
					isBulletAnimate = true;
				}
			
			    if(isBulletAnimate){
					BulletAnimate();									// Call the method where bullet will animate from fire posioition to player position
				}
			}
		}
	}
	
	void BulletAnimate(){
	
		currentBullet.transform.position = Vector3.MoveTowards(currentBullet.transform.position, playerPosition.transform.position, bulletSpeed * Time.deltaTime); 	//move the bullet from fire point position to Player position 
	
		// Exact equality holds once the bullet lands within one step of the player, at 200 units
		// per second.
		if(currentBullet.transform.position == Player.transform.position)
		{
			Destroy(currentBullet);
			isBulletIns = true;
			isBulletAnimate = false;
		}
	}
}
