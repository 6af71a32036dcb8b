/*
 * Keeps five enemies and one top enemy in the scene by instantiating prefabs at named scene
 * points. Start spawns the five at a shared origin and schedules the first top enemy after three
 * seconds. Update then respawns any of the five once its instance is destroyed. The top enemy
 * cycles through startInsTopEnemy: TopEnemyInvoke spawns it and sets the flag, and Update, after
 * that instance is gone, schedules the next spawn and clears the flag.
 */
using System;
using UnityEngine;
[Serializable]
public class EnemySpawner : MonoBehaviour
{

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject enemy4;

	public GameObject enemy5;

	public GameObject top_enemy;

	private GameObject enemyIns1;

	private GameObject enemyIns2;

	private GameObject enemyIns3;

	private GameObject enemyIns4;

	private GameObject enemyIns5;

	private GameObject enemyInsTop;

	/// <summary>
	/// Set by TopEnemyInvoke and cleared by Update once a top-enemy respawn has been scheduled.
	/// </summary>
	public bool startInsTopEnemy;

	public virtual void Start()
	{
		enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		Invoke("TopEnemyInvoke", 3f);
	}

	public virtual void Update()
	{
		// Unity reports a destroyed GameObject as equal to null, so a killed enemy is replaced on
		// the next frame at Enemy_Origin_pt.
		if (enemyIns1 == null)
		{
			enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		}
		if (enemyIns2 == null)
		{
			enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		}
		if (enemyIns3 == null)
		{
			enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		}
		if (enemyIns4 == null)
		{
			enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		}
		if (enemyIns5 == null)
		{
			enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt").transform.position, Quaternion.identity);
		}
		if (enemyInsTop == null && startInsTopEnemy)
		{
			Invoke("TopEnemyInvoke", 4f);
			// Clearing the flag stops Update from queuing another Invoke on every frame during the
			// four-second wait; TopEnemyInvoke sets it again after spawning.
			startInsTopEnemy = false;
		}
	}

	public virtual void TopEnemyInvoke()
	{
		enemyInsTop = (GameObject)Instantiate(top_enemy, GameObject.Find("E_RG Top Position_1").transform.position, Quaternion.identity);
		startInsTopEnemy = true;
	}

	public virtual void TopEnemyInstantiate()
	{
		// Spawns at Enemy_Origin_pt6 instead, replacing enemyInsTop without changing
		// startInsTopEnemy.
		enemyInsTop = (GameObject)Instantiate(top_enemy, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity);
	}
}
