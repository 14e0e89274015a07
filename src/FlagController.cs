using UnityEngine;

[RequireComponent (typeof (Rigidbody))]
[RequireComponent (typeof (CapsuleCollider))]
public class FlagController : MonoBehaviour {
	
	public int SCORE;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
       
	}
	
    /// <summary>
    /// Any entering collider awards SCORE, and the flag is then removed.
    /// </summary>
    public void OnTriggerEnter (Collider col){
		Debug.Log ("    OnTrigger Enter ::::: : :  :");
		InstantiateParms.Instance.ShowScore(SCORE);			
		GameObject.Destroy(gameObject);
	}
}
