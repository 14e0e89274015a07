using UnityEngine;

/// <summary>
/// The GAME_PLAY screen: each enable starts a new round and the spawner, and the round ends when
/// its time runs out.
/// </summary>
public class GamePlay : MonoBehaviour {

	public BearSpawner bearSpawner;

	public void OnEnable(){
		GameManager.Instance.TotalDinoKill = 0;
		GameManager.Instance.BearSpawn = 0;
		GameManager.Instance.timeRemaining = GameManager.Instance.CurrentSelectedTime;
		bearSpawner.StartSpawner();
	}

	public void OnDisable(){
		bearSpawner.StopSpawner();
	}

	void Update () {
		GameManager.Instance.timeRemaining -= Time.deltaTime;
		if(GameManager.Instance.timeRemaining <= 0){
			GameManager.Instance.GameOverNow(" Time Up ");
		}
	}
}
