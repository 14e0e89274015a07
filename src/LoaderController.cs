using UnityEngine;

public class LoaderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Splash delay: the Startup scene loads five seconds after this object starts.
		Invoke ("LoadScene", 5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadScene()
	{
		Application.LoadLevel ("Startup");
	}
}
