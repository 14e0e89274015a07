/*
 * Shows the full-screen cross-promotion texture each time it is enabled and passes closing back to
 * GameManager.
 */
using UnityEngine;

public class CrossPromoController : MonoBehaviour {

	public UITexture texture;
	
	public void OnEnable(){
		texture.mainTexture =  CrossPromotionManager.Instance.FullScreenPromoTexture;
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void OpenURL(){
	}
	
	
	public void CloseAd(){
		GameManager.Instance.HideCrossPromoFullScreen();
	}
}
