/*
 * Spawns enemies at random spawn points on a repeating coroutine and counts each spawn in
 * GameManager until its total is reached. StartSpawner begins the loop. Each run of Spawn waits,
 * spawns, then restarts itself unless the game is over.
 */
using UnityEngine;
using System.Collections;

public class BearSpawner : MonoBehaviour {

	public Transform[] spawnPoints;
	public GameObject[] enemyPrefabs;		
	public float amountEnemies;	
	public float yieldTimeMin = 2.0f;
	public float yieldTimeMax = 5.0f;
	public int enemiesToSpawnAtTheSameTime = 1;
	
	bool wait;
	
	public MeshRenderer[] disableRenderers;
		
	
	// Use this for initialization
	void Start () {
		// Hides every listed renderer at start, so those meshes are not drawn during play.
		for (int i = 0; i < disableRenderers.Length; i++) {
			disableRenderers[i].enabled = false;						
		}
	}
	
	public void StartSpawner(){
		StartCoroutine("Spawn");
	}
	
	public void StopSpawner(){
		StopCoroutine("Spawn");
	}
	
	IEnumerator Spawn(){
		// The wait is drawn fresh on each run, for example between 2 and 5 seconds with the
		// defaults.
		yield return new WaitForSeconds(Random.Range(yieldTimeMin , yieldTimeMax));
		for(int i = 0 ; i < enemiesToSpawnAtTheSameTime ; i++){
			GameObject go = enemyPrefabs[Random.Range (0,enemyPrefabs.Length)];
			Transform tr = spawnPoints[Random.Range (0,spawnPoints.Length)];
			// Once BearSpawn reaches TotalBearToSpawn nothing more is created, but the loop still
			// restarts until the state is GAME_OVER.
			if(GameManager.Instance.BearSpawn < GameManager.Instance.TotalBearToSpawn){
				Instantiate(go,tr.position,tr.rotation);
				GameManager.Instance.BearSpawn ++;
			}
		}
		if(GameManager.Instance.activeState == GameManager.State.GAME_OVER){
			StopSpawner();
		}else{
			// Stopping by name and then starting again begins a new coroutine with a new wait,
			// which is what makes the loop repeat.
			StopSpawner();
			StartSpawner();
		}
	}
}
