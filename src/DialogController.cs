using UnityEngine;

public class DialogController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only deactivates the dialog, so it can be shown again with its state kept.
	/// </summary>
	public void OnOKButtonClicked(){
		gameObject.SetActive(false);
	}
}
