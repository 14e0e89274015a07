using UnityEngine;

public class ScoreController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a UILabel on the same GameObject; the text is shown as given.
	/// </summary>
	public void ShowScore(string score)
	{
		this.gameObject.GetComponent<UILabel>().text = score;
	}
}
