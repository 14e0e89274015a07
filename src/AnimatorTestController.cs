/*
 * Each frame, reads the vertical axis and the A key and passes them to the attached Animator as
 * the MoveF float and the CanRoar bool.
 */
using UnityEngine;

public class AnimatorTestController : MonoBehaviour {

	private Animator anim;
	private float move;
	private string val = string.Empty;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}

	public void SetAnimation() {

	}
	
	// Update is called once per frame
	void Update () {

		move = Input.GetAxis ("Vertical");

		if (Input.GetKeyDown(KeyCode.A))
		{
			anim.SetBool("CanRoar", true);
		}
		
		// CanRoar stays true only while A is held down.
		if (Input.GetKeyUp(KeyCode.A))
		{
			anim.SetBool("CanRoar", false);		
		}

	}

	void FixedUpdate() {
		anim.SetFloat("MoveF", move);
	}
}
