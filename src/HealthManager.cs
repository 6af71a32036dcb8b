using UnityEngine;

/// <summary>
/// The player's health, drained by the enemies; at zero it tells the gunner that the player died.
/// </summary>
public class HealthManager : MonoBehaviour {
	
	public float health = 100.0f;			//player health
	
	private GameManagerNew gameManager;		//reference to the gunner on the Main Camera

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("Main Camera").GetComponent<GameManagerNew> ();
	}
	
	public void TakeDamage (float damage) {
		
		health -= damage;
		// The gunner starts the fall and, a second later, Mission Failed.
		if (health <= 0) {
			gameManager.isPlayerDeath = true;
		}
	}
}
