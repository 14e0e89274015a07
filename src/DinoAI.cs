/*
 * Shared base for enemy animals. Subclasses call Init at start to fetch the Animator and find the
 * objects tagged Player and TargetPoint, then move with one of the helpers each frame and take
 * hits through ApplyDamage. Movement either steers the Rigidbody along waypoints or translates the
 * transform toward the player or the target. Die adds to the kill count that ends the hunt in
 * GameManager.
 */
using UnityEngine;

public abstract class DinoAI : MonoBehaviour {
	public Transform[] wayPoints;
	int currentWayPoint;
	
	bool isStopAI;
	
	public GameObject targetPlayer;
	public GameObject targetPoint;			
	public UILabel messagelbl;

	public Vector3 targetCurrentPosition;
	public EnemyType enemyType;
	

	public enum EnemyStates {WALK, RUN, IDLE, ROAR, HURT, DIE };

	public enum EnemyType {NORMAL,ATTACK_WHEN_HURT, MELLE };
	public EnemyStates enemyState;
	
	public Animator anim;
	public float roaring;
	public float speed;
	
	/// <summary>
	/// Each subclass decides how a hit lowers its life and when to call Die.
	/// </summary>
	public abstract void ApplyDamage(int damage);
	
	public Vector3 velocity = Vector3.zero;
	public bool loop = true;	
	

	// Use this for initialization
	void Start () {
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.green;
	}
	
	public void Init(){
		anim = GetComponent<Animator>();
		SetAnimation();	
		targetPlayer = GameObject.FindGameObjectWithTag("Player");
		targetPoint = GameObject.FindGameObjectWithTag("TargetPoint");

		
		if(targetPlayer != null){
			targetCurrentPosition = targetPlayer.transform.position;
		}
	}
	
	 
 public float GetDistance()
 {
 // Needs targetPlayer, which Init leaves null when no object is tagged Player.
 return Vector3.Distance(gameObject.transform.position, targetPlayer.transform.position);
 }
	
	public void StopAIMovement(){
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		isStopAI = true;
	}
	
	public void FollowWayPoints(){
		if(currentWayPoint < wayPoints.Length){
			Vector3 targetPosition = wayPoints[currentWayPoint].position;
			Vector3 moveDirection = targetPosition - transform.position;
			transform.LookAt(wayPoints[currentWayPoint]);
			velocity = this.GetComponent<Rigidbody>().velocity;
			// A waypoint counts as reached within 1 unit, and on that step the current Rigidbody
			// velocity is kept. Otherwise velocity points at the waypoint at 1 unit per second.
			if(moveDirection.magnitude < 1){
				currentWayPoint++;
			}else{					
				velocity = moveDirection.normalized * 1.0f;
			}
		}
		else{
			// With loop off, the enemy stops after the last waypoint and the index stays past the
			// end.
			if(loop){
				currentWayPoint = 0;
			}else{
				velocity = Vector3.zero;
			}
		}
		this.GetComponent<Rigidbody>().velocity = velocity;
	}
	
	public void FollowPlayer(){
		if(enemyState == EnemyStates.WALK || enemyState == EnemyStates.RUN){
		transform.LookAt(targetPlayer.transform.position);			
		transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);
		}
	}
	
	
	public void FollowTarget(){
		if((enemyState == EnemyStates.WALK ) || (enemyState == EnemyStates.RUN)){
			transform.LookAt (targetPoint.transform.position);
			transform.Translate (Vector3.forward *Time.deltaTime * speed);
			// Coming within 1 unit of the target point removes the enemy without counting a kill.
			if(Vector3.Distance(gameObject.transform.position , targetPoint.transform.position) < 1)
			{
				Destroy(gameObject);
			}
			
		}
	}
	
	public void DinoRoar(){			
		anim.SetBool("CanWalk",false);
		// NormalAI decays this 0.1 at 0.1 per second, so its movement pauses for about one second.
		roaring = 0.1f;
	}
	
	public void SetAnimation()
	{
		// Only sets flags to true; flags set for an earlier state are not cleared here.
		if(enemyState == EnemyStates.WALK){
		anim.SetBool("CanWalk",true);
			SoundManager.PlaySFX("BearRun");
		}
		else if(enemyState == EnemyStates.ROAR){
			anim.SetBool("CanRoar",true);

		}
		else if (enemyState == EnemyStates.RUN ){
		Debug.Log(" Now running  :");
			SoundManager.PlaySFX("run");
		anim.SetBool("CanRun",true);
		}

	}
	
	
	public void ChangeEnemyState(EnemyStates enmState){
	enemyState = enmState;
	SetAnimation();
	}
			
	
	public void Die(){
		anim.SetBool("Die",true);
		enemyState = EnemyStates.DIE;
			SoundManager.PlaySFX("BearDie");
			GameManager.Instance.TotalDinoKill++;
			Debug.Log(" DIE  :");
		// Reaching the kill goal ends the hunt. In both branches the object is destroyed 2 seconds
		// later.
		if (GameManager.Instance.TotalDinoKill >= GameManager.Instance.ToNumberOfDinoTOKill) {
				Destroy(gameObject,2f);
				GameManager.Instance.GameOverNow("Hunt Succesfull");		
			}
		Destroy(gameObject,2f);		
	}
	
	public void DinoEnd(){
		enemyState = EnemyStates.DIE;
		Destroy(gameObject,1f);
	}
	public void RoarSound(){
	}

}
