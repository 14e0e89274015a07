/*
 * Turns a selection key held in GameManager.FindingText into a ball colour name and shows it on
 * this object's UILabel.
 */
using UnityEngine;

public class ChooseColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DisplayCOlorToSelect(){
		// The name overwrites the key, so a later call matches nothing and shows the stored name
		// unchanged.
		if(GameManager.Instance.FindingText.Equals("selection_ball_1")){			
			GameManager.Instance.FindingText = "Green Ball";
		}else if(GameManager.Instance.FindingText.Equals("selection_ball_2")){			
			GameManager.Instance.FindingText = "Blue Ball";
		} else if(GameManager.Instance.FindingText.Equals("selection_ball_3")){			
			GameManager.Instance.FindingText = "Red Ball";
		}else if(GameManager.Instance.FindingText.Equals("selection_ball_4")){			
			GameManager.Instance.FindingText = "Yellow Ball";
		}
		GetComponent<UILabel>().text = GameManager.Instance.FindingText;			
	}
}
