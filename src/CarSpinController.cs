using UnityEngine;

public class CarSpinController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about its own up axis at 20 degrees per second, whatever the frame rate.
		transform.Rotate(Vector3.up *Time.deltaTime * 20.0f, Space.Self);
	}
}
