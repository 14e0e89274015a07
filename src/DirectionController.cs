/*
 * Each frame, flags the player as going the wrong way when the next checkpoint lies far behind and
 * updates the label text. CheckPoint reads this flag.
 */
using UnityEngine;

public class DirectionController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 toOther = GameManager.Instance.NextCheckPoint.transform.position - transform.position;

        // forward has length 1, so the dot is the distance along it. A checkpoint 150 units
        // straight behind gives -150 and counts as wrong way; one 50 units behind does not.
        if (Vector3.Dot(forward, toOther) < -100) {
        	print ("The other transform is behind me!");
			GameManager.Instance.isInstantiateOnWrongWay = true;
			GameManager.Instance.wrongwayLblGB.text = " Wrong Way ";							
		}else{
			print ("The other sdfsdfsdfsdfsf is behind me!");
			GameManager.Instance.isInstantiateOnWrongWay = false;
			GameManager.Instance.wrongwayLblGB.text = "   ";							
		}
	}
}
