using UnityEngine;

public class TutorialController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Leaves the tutorial by switching the game state back to the main menu.
	/// </summary>
	public void OnHomeButtonClicked()
	{
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
		GameManager.Instance.ChangeState (GameManager.State.MAIN_MENU);

	}

	/// <summary>
	/// Only plays the click sound; nothing is restored here.
	/// </summary>
	public void OnRestoreButtonClicked()
	{
		SoundManager.PlaySFX("Click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null);
	}
}
