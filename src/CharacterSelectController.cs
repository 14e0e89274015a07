/*
 * Drives the gun selection screen. The arrow buttons slide gun panels with LeanTween and keep
 * currentGunNo in step. Next either opens the objective screen with the chosen gun or starts a
 * GoogleIAB purchase for it. Arrows are hidden at the ends of the range, so the index stays within
 * 0 to 3. The mystery character texture is refreshed from the purchase flag of gun index 1 each
 * time the screen is enabled.
 */
using UnityEngine;

/// <summary>
/// Gun carousel. currentGunNo is the gun shown, 0 to 3. Panels slide on local X, and the
/// shown panel sits at 0.
/// </summary>
public class CharacterSelectController : MonoBehaviour {
	
	/// <summary>
	/// When set, SelectGun skips every purchase check and accepts any gun.
	/// </summary>
	public bool IsDebug;
	int currentGunNo;
	
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	
	
	/// <summary>
	/// The right arrow steps back toward gun 0 and is hidden on reaching it. The left arrow steps
	/// forward and is hidden at gun 3.
	/// </summary>
	public GameObject rigthArrowButton;
	public GameObject leftArrowButton;
	
	public Material mainMat;
	public Texture[] textures;
	
	public GameObject MainGO;
	
	public Material MysteryCharcaterMat;
	public Texture MysterycharacterTexture;
	public Texture MysterycharcterBlackTexture;

	// Use this for initialization
	void Start () {
		currentGunNo =  0;
		DisplayMysteryCharacter();
	}
	
	/// <summary>
	/// Runs on every enable, so a change to IsGun1Purchased since the last visit shows when the
	/// screen returns.
	/// </summary>
	public void OnEnable(){		
		DisplayMysteryCharacter();
	}
	
	public void DisplayMysteryCharacter(){
		// The texture follows IsGun1Purchased, the flag that SelectGun also checks for gun index
		// 1.
		if(GameManager.Instance.IsGun1Purchased == 1){
			MysteryCharcaterMat.SetTexture("_MainTex" , MysterycharacterTexture);				
		}else{
			MysteryCharcaterMat.SetTexture("_MainTex" , MysterycharcterBlackTexture);		
		}		
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	/// <summary>
	/// Moving forward slides the shown panel to -3000 and the next one to 0. At gun 3 no case
	/// matches, so a click only plays the click sound.
	/// </summary>
	public void OnLeftArrowButtonClicked(){
		SoundManager.PlaySFX("Click");
		switch(currentGunNo){			
			case 0 : 
					currentGunNo =  1;
					SoundManager.PlaySFX("Slide");
					TweenMove(Gun1 , -3000);
					TweenMove(Gun2 , 0);
					rigthArrowButton.SetActive (true);
					break;
			case 1 :  
					currentGunNo =  2; 
					SoundManager.PlaySFX("Slide");
					TweenMove(Gun2 , -3000);
					TweenMove(Gun3 , 0);
				break;			
			case 2 : 
					currentGunNo =  3;
					SoundManager.PlaySFX("Slide");
					TweenMove(Gun3 , -3000);
					TweenMove(Gun4, 0);
					leftArrowButton.SetActive (false);
					break;  			 
		}
	}
	
	public void OnRightArrowButtonClicked(){
		SoundManager.PlaySFX("Click");
		switch(currentGunNo){
			
			case 3 : 
					currentGunNo =  2; 
					// Moving back slides the shown panel to +3000 and returns the previous panel,
					// parked at -3000 by a forward move, to 0.
					TweenMove(Gun4 , 3000);
					TweenMove(Gun3 , 0);
					SoundManager.PlaySFX("Slide");
					leftArrowButton.SetActive (true);
					break;
			case 2 : 
					currentGunNo =  1; 
					TweenMove(Gun3 , 3000);
					TweenMove(Gun2 , 0);
					SoundManager.PlaySFX("Slide");
					leftArrowButton.SetActive (true);
					break;		
			case 1 : 
					currentGunNo =  0;
					SoundManager.PlaySFX("Slide");
					TweenMove(Gun2 , 3000);
					TweenMove(Gun1 , 0);
					rigthArrowButton.SetActive (false);
					break;  
		}
	}
	
	public void OnNextButtonClicked(){
		SoundManager.PlaySFX("Click");
		SelectGun();
	}
	
	void TweenMove(GameObject panel,float value){
		// Each slide lasts 0.6 seconds at a constant rate.
		LeanTween.moveLocalX(panel,value,0.6f).setEase(LeanTweenType.linear);
	}

	public void OnHomeButtonClicked(){		
		SoundManager.PlaySFX("Click");
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
	}
	
	public void OnRestoreButtonClicked(){		
		SoundManager.PlaySFX("Click");
		Debug.Log ("  Restore button clicked  ");		
	}
	
	/// <summary>
	/// Gun 0 needs no purchase. Guns 1 to 3 start the game only when their purchase flag is 1.
	/// Otherwise a purchase is started for that gun's product ID and the screen stays as it is.
	/// </summary>
	public void SelectGun(){
		if(IsDebug){
			GameManager.Instance.CurrentSelectGun = currentGunNo;
			GameManager.Instance.ChangeState(GameManager.State.GAME_OBJECTIVE);
		}else{
		if(currentGunNo == 0){
			GameManager.Instance.CurrentSelectGun = currentGunNo;
			GameManager.Instance.ChangeState(GameManager.State.GAME_OBJECTIVE);
		}
		else if(currentGunNo == 1){
			if(GameManager.Instance.IsGun1Purchased == 1){
				GameManager.Instance.CurrentSelectGun = currentGunNo;
				GameManager.Instance.ChangeState(GameManager.State.GAME_OBJECTIVE);
			}else{
				GoogleIAB.Instance().Purchase("com.ixmetec.deerhunt.gun2");
			}
		}
		else if(currentGunNo == 2){
			if(GameManager.Instance.IsGun2Purchased == 1){
				GameManager.Instance.CurrentSelectGun = currentGunNo;
				GameManager.Instance.ChangeState(GameManager.State.GAME_OBJECTIVE);
			}else{
			GoogleIAB.Instance().Purchase("com.ixmetec.deerhunt.gun3");
			}
		}
		else if(currentGunNo == 3){
			if(GameManager.Instance.IsGun3Purchased == 1){			
				GameManager.Instance.CurrentSelectGun = currentGunNo;
				GameManager.Instance.ChangeState(GameManager.State.GAME_OBJECTIVE);
			}else{
				GoogleIAB.Instance().Purchase("com.ixmetec.deerhunt.gun4");
			}
		}
		}
	}
	
}
