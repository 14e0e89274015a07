/*
 * Runs the main menu. On start it applies the GameManager sound and music flags to SoundManager
 * and to the on/off button pairs. Its click handlers play a click sound, then toggle those flags,
 * change the game state or request a full-screen ad. Each flag uses 0 for unmuted and 1 for muted,
 * and each toggle leaves exactly one button of its pair visible.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public GameObject soundBtnOn;
	public GameObject soundBtnOff;

	public GameObject musicBtnOn;
	public GameObject musicBtnOff;

	public GameObject removeBtn;
	// Use this for initialization
	void Start () {


		SetSoundAndMusic ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HideRemoveButton()
	{
		// Only the value 1 hides the button, and nothing here shows it again.
		if (GameManager.Instance.IsAdsPurchased == 1) {
			removeBtn.SetActive(false);
		}
	}

	public void SetSoundAndMusic()
	{
		// A value of 0 means unmuted: effects are unmuted and the "on" button is shown. Any other
		// value mutes them.
		if (GameManager.Instance.IsSoundOn == 0) {
			SoundManager.MuteSFX(false);
			soundBtnOn.SetActive(true);
			soundBtnOff.SetActive(false);
		}else {
			
			SoundManager.MuteSFX(true);
			soundBtnOn.SetActive(false);
			soundBtnOff.SetActive(true);
		}



		if (GameManager.Instance.IsMusicOn == 0) {
			SoundManager.MuteMusic(false);
			musicBtnOn.SetActive(true);
			musicBtnOff.SetActive(false);
		}else {
			
			SoundManager.MuteMusic(true);
			musicBtnOn.SetActive(false);
			musicBtnOff.SetActive(true);
		}



	}
		
	public void OnPlayButtonClick()
	{
		
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);       
		GameManager.Instance.ChangeState(GameManager.State.ChARACTER_SELECTION);
		
	}
	
	
	public void OnSoundOffButtonClick()
	{
		
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);       
		// Setting 0 marks effects as unmuted, the same meaning SetSoundAndMusic gives it, so the
		// flag and the buttons stay in step.
		GameManager.Instance.IsSoundOn = 0;
		SoundManager.MuteSFX (false);
		soundBtnOn.SetActive(true);
		soundBtnOff.SetActive(false);
		
	}
	
	public void OnSoundOnButtonClick()
	{
		
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);       
		// Setting 1 is read as muted by SetSoundAndMusic.
		GameManager.Instance.IsSoundOn = 1;
		SoundManager.MuteSFX (true);
		soundBtnOn.SetActive(false);
		soundBtnOff.SetActive(true);
		
	}
	
	
	public void OnMusicOffButtonClick()
	{
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		// Music follows the same rule as sound: 0 unmutes it and shows the "on" button.
		GameManager.Instance.IsMusicOn = 0;
		SoundManager.MuteMusic (false);
		musicBtnOn.SetActive(true);
		musicBtnOff.SetActive(false);

	}
	
	public void OnMusicOnButtonClick()
	{

		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		GameManager.Instance.IsMusicOn = 1;
		SoundManager.MuteMusic (true);
		musicBtnOn.SetActive(false);
		musicBtnOff.SetActive(true);

	}

	public void OnRemoveAds()
	{
		
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);

		Debug.Log ("  ::::  OnRemoveAds ::::::");

	}
	
	public void OnLeaderBoadButtonClick()
	{
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
	}
	
	public void MoreGames()
	{


		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		// Asks the AdsManager singleton for a full-screen ad after the click sound.
		AdsManager.Instance.ShowFullScreenAds ();
	}
	
	public void OnHelpButtonClicked()
	{
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		GameManager.Instance.ChangeState (GameManager.State.TUTORIAL);
	}
	
}
