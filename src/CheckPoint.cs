/*
 * Advances the race's next checkpoint and lap count when an object tagged COLTOP enters this
 * trigger. When the wrong-way flag is set, it sets the target back to this checkpoint instead.
 */
using UnityEngine;


public class CheckPoint : MonoBehaviour {

	public int checkPointNo;
	/// <summary>
	/// Set once this checkpoint has been counted, which blocks repeat entries until the COLTOP
	/// collider exits.
	/// </summary>
	public bool isInstantiatePassed;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerExit(Collider col){
			if(col.gameObject.tag.Equals("COLTOP")){
			isInstantiatePassed = false;
		}
	}
	
	public void OnTriggerEnter(Collider col){
		if(isInstantiatePassed == true)
			return;		
		if(col.gameObject.tag.Equals("COLTOP")){			
			if(GameManager.Instance.isInstantiateOnWrongWay == false){
			// Numbers above 5 count as the last checkpoint. For example, checkPointNo 6 wraps the
			// target to checkPoints[0] and adds a lap, and the third lap ends the race.
			if(checkPointNo + 1 > 6){				
				GameManager.Instance.NextCheckPoint = GameManager.Instance.checkPoints[0];
				GameManager.Instance.currentLap++;
				if(GameManager.Instance.currentLap == 3){
					GameManager.Instance.GameOverNow(" Winner ");
				}
			}else{			
				GameManager.Instance.NextCheckPoint = GameManager.Instance.checkPoints[checkPointNo+1];					
				isInstantiatePassed = true;
				Debug.Log("  KAHAHHAAHHHA ");
			}
			}
			else{
				// When going the wrong way, the target resets to this checkpoint, so it has to be
				// passed again.
				GameManager.Instance.NextCheckPoint = GameManager.Instance.checkPoints[checkPointNo];					
				isInstantiatePassed = true;
				Debug.Log("  HIHIHIHIHIIHIHIHIIHHI ");
			}
		}
	}
	
	void IsInstantiateOnRightPath(){
		
	}
}
