/*
 * Turns on-screen driving and pause buttons into shared input values and UI changes. Press
 * handlers write throttle or brake values into the InstantiateParms singleton, and release
 * handlers set them back to zero. The isForward flag, set by the two toggle buttons, chooses
 * forward or reverse throttle. Pausing hides the pause button, shows the registered pause panel
 * and freezes time.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject RevserseButton;
	public GameObject DrvieButton;

	public bool isForward = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnGoButton ()
	{
		GamePlay gameState = (GamePlay)GameManager.Instance.gameState [(int)GameManager.Instance.activeState];
	}


	#region Buttons
	public void OnPauseButton()
	{
		GameObject pauseButton = GameObject.Find ("PauseButton");
		pauseButton.SetActive (false);
		
		if (GameManager.Instance.UIPanels.ContainsKey ("PausePanel")) {
			
			GameObject pause = (GameObject) GameManager.Instance.UIPanels["PausePanel"];
			pause.SetActive(true);
			Time.timeScale = 0f;
		}	
		
	}	
	#endregion

	#region Race Press

	public void RacePressed()
	{
	
		// Each press sets only one value: +1 forward or -1 reverse. RaceReleased zeroes both.
		if (isForward) {
			InstantiateParms.Instance.ForwardValue = 1f;
		} else {
			InstantiateParms.Instance.ReverseValue = -1f;
		}
	

	}

	public void RaceReleased()
	{
		InstantiateParms.Instance.ForwardValue = 0f;
		InstantiateParms.Instance.ReverseValue = 0f;
	}
	#endregion
	
	#region Brake Press
	public void BrakePressed()
	{
		InstantiateParms.Instance.BrakeValue = 1f;
	}
	
	public void BrakeReleased()
	{
		InstantiateParms.Instance.BrakeValue = 0f;
	}
	
	#endregion


	public void DriveButtonClicked()
	{
		// Clicking Drive switches to reverse mode and leaves only the Reverse button visible.
		isForward = false;
		RevserseButton.SetActive (true);
		DrvieButton.SetActive (false);
	}

	public void ReverseButtonCLicked()
	{
		isForward = true;
		RevserseButton.SetActive (false);
		DrvieButton.SetActive (true);
	}
}
