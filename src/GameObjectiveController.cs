using UnityEngine;

public class GameObjectiveController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Moves from the objective screen into play.
	/// </summary>
	public void OnPlayButtonClicked(){
		SoundManager.PlaySFX("Click");
		GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
	}
}
