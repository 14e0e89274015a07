/*
 * Handles the pause panel's buttons. Each button restores normal time, hides the panel and shows
 * the pause button again, and Home also switches the game to the main menu state.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

	public GameObject pauseBtn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	#region click button
	public void OnHomeButtonClicked()
	{
		
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		// Time has to be unfrozen here because pausing set timeScale to 0.
		Time.timeScale = 1f;
		HomeButton ();
	}
	
	public void OnResumeButtonClicked()
	{

		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		Time.timeScale = 1f;
		ResumeButton ();
	}
	
	
	
	#region Normal Methods
	
	public void HomeButton()
	{	
		
		this.gameObject.SetActive (false);
		pauseBtn.SetActive (true);
		GameManager.Instance.ChangeState (GameManager.State.MAIN_MENU);	
	}
	
	
	public void ResumeButton()
	{	
		pauseBtn.SetActive (true);
		this.gameObject.SetActive (false);		
	}	
	#endregion
	
	#endregion
}
