/*
 * Keeps the single shared game state that scripts reach through the static Instance: the active
 * screen, stored purchase and sound flags, round counters and race checkpoints. Awake must run
 * before other scripts use Instance or UIPanels. ChangeState then hides the current screen's
 * object and activates the one for the new state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The game's state machine: the screen of activeState is the one shown.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public enum State {MAIN_MENU, ChARACTER_SELECTION, GAME_OBJECTIVE, GAME_PLAY, GAME_OVER, TUTORIAL};
	public State activeState = State.MAIN_MENU;
	// The screen of each State, in State order.
	public MonoBehaviour[] gameState;

	public GameObject[] panels;
	public Hashtable UIPanels = new Hashtable();
	public UILabel gameOverLbl;

	public int IsSoundOn;
	public int IsMusicOn;
	public int IsAdsPurchased;
	public int IsGun1Purchased;
	public int IsGun2Purchased;
	public int IsGun3Purchased;
	public int CurrentSelectGun;

	public int TotalDinoKill;
	public int ToNumberOfDinoTOKill;
	public int BearSpawn;
	public int TotalBearToSpawn;
	public int PlayerHealth = 100;
	public float timeRemaining;
	public float CurrentSelectedTime;
	public string FindingText;

	public GameObject[] checkPoints;
	public GameObject NextCheckPoint;
	public int currentLap;
	public bool isInstantiateOnWrongWay;
	public UILabel wrongwayLblGB;

	void Awake () {
		Instance = this;
		for (int i = 0; i < panels.Length; i++) {
			UIPanels[panels[i].name] = panels[i];
		}
	}

	/// <summary>
	/// gameState needs one entry per State, in enum order. Changing to the current state
	/// deactivates and then reactivates its screen, which runs its OnDisable and then its OnEnable.
	/// </summary>
	public void ChangeState(State state){
		gameState[(int)activeState].gameObject.SetActive(false);
		activeState = state;
		gameState[(int)activeState].gameObject.SetActive(true);
	}

	public void GameOverNow(string text){
		ChangeState(State.GAME_OVER);
		gameOverLbl.text = text;
	}

	public void HideCrossPromoFullScreen(){
		((GameObject)UIPanels["CrossPromoPanel"]).SetActive(false);
	}
}
