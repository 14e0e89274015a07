using UnityEngine;

public class BGController : MonoBehaviour {

	public Texture[] textures;
	public UITexture BGtexture;
	public GameObject removeBtn;
	
	// Use this for initialization
	void Start () {
	
		RemoveAdsButton();
	}
	 
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides the remove-ads button only when IsAdsPurchased is 1. Any other value leaves it shown.
	/// </summary>
	public void RemoveAdsButton(){
		if(GameManager.Instance.IsAdsPurchased == 1)
		{
			removeBtn.SetActive (false);
		}
			
	}
}
