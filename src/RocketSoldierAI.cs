using UnityEngine;

/// <summary>
/// The rocket soldier on top: fires a rocket at the player every few seconds until it dies.
/// </summary>
public class RocketSoldierAI : MonoBehaviour
{
	// Raised on each rocket; GameManager turns it into one explosion and one shake, then clears it.
	public static bool isRocketFire;

	public AnimationClip dyingAnim;	//Death Animation
	public float fireRate = 5f;		//seconds between rockets
	public float rocketDamage = 100f;	//health each rocket takes off the player
	private float nextFireTime;

	public virtual void Start()
	{
		nextFireTime = Time.time + fireRate;
	}

	public virtual void Update()
	{
		if (animation.IsPlaying(dyingAnim.name))
			return;
		if (Time.time >= nextFireTime)
		{
			nextFireTime = Time.time + fireRate;
			isRocketFire = true;
			// GameManager takes MAX_HEALTH as the player's health; zero is game over.
			GameManager.MAX_HEALTH -= rocketDamage;
		}
	}
}
