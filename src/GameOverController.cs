/*
 * Handles the game-over buttons. Retry restarts play and restores the timer to the selected time,
 * and Home returns to the main menu.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnRetryButtonClicked(){
		SoundManager.PlaySFX("Click");
		GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
		// The timer is reset only after ChangeState has returned.
		GameManager.Instance.timeRemaining = GameManager.Instance.CurrentSelectedTime;		
	}
	
	public void OnHomeButtonClicked(){		
		SoundManager.PlaySFX("Click");
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
	}
	
	public void OnFacebookShareButtonClicked(){
	}

}
