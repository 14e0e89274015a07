/*
 * Base for stage animals, close to DinoAI. It picks its walk target from enemyDirection and sends
 * running animals to a second target. Walk, run and death play clips on the legacy Animation
 * component, while roar uses the Animator. Subclasses call Init and then move with FollowTarget,
 * which reruns Init on every call. Die counts the kill toward GameManager's hunt goal.
 */
using UnityEngine;

public abstract class StageAI : MonoBehaviour {
	public Transform[] wayPoints;
	int currentWayPoint;
	
	bool isStopAI;
	
	public GameObject targetPlayer;
	public GameObject targetPoint;		
	public GameObject targetPoint2;	
	public UILabel messagelbl;

	public Vector3 targetCurrentPosition;
	
	public bool isStandingAtPoint;
	
	public EnemyType enemyType;
	public enum EnemyDirection { FRONT, RIGHT, LEFT};
	public EnemyDirection enemyDirection;

	public enum EnemyStates {WALK, RUN, IDLE, ROAR, HURT, DIE };
	public enum EnemyType {NORMAL,ATTACK_WHEN_HURT, MELLE };
	public EnemyStates enemyState;
	
	public Animator anim;
	public float roaring;
	public float speed;
	
	public abstract void ApplyDamage(int damage);
	
	public Vector3 velocity = Vector3.zero;
	public bool loop = true;	
	

	// Use this for initialization
	void Start () {
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.green;
		// Draws a 10-unit sphere around the animal in the editor.
		Gizmos.DrawWireSphere(transform.position, 10);
	}
	
	public void Init(){
		anim = GetComponent<Animator>();
		SetAnimation();	
		
		targetPlayer = GameObject.FindGameObjectWithTag("Player");		
		targetPoint2 = GameObject.FindGameObjectWithTag("TargetPoint2");

		// Each direction looks up its own tag, and FindGameObjectWithTag returns null when no
		// object carries that tag.
		if(enemyDirection == EnemyDirection.FRONT)
		targetPoint = GameObject.FindGameObjectWithTag("Targetfront");
		else if(enemyDirection == EnemyDirection.RIGHT)
		targetPoint = GameObject.FindGameObjectWithTag("TargetRight");
		else if(enemyDirection == EnemyDirection.LEFT)
		targetPoint = GameObject.FindGameObjectWithTag("TargetLeft");
		
		
		if(targetPlayer != null){
			targetCurrentPosition = targetPlayer.transform.position;
		}
	}
	
	 
 public float GetDistance()
 {
 // Needs targetPlayer, which is null when nothing is tagged Player.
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
			// Within 1 unit the index advances and the current Rigidbody velocity is kept.
			// Otherwise the animal moves toward the waypoint at 1 unit per second.
			if(moveDirection.magnitude < 1){
				currentWayPoint++;
			}else{					
				velocity = moveDirection.normalized * 1.0f;
			}
		}
		else{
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
		// Rerunning Init repeats the tag lookups and SetAnimation on every call, so a change of
		// state or direction takes effect on the next call.
		Init();

		// WALK heads for targetPoint and RUN for targetPoint2. In both, coming within 1 unit
		// removes the animal without counting a kill. Other states do not move.
		if(enemyState == EnemyStates.WALK ){
			transform.LookAt (targetPoint.transform.position);
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
			if(Vector3.Distance(gameObject.transform.position , targetPoint.transform.position) < 1)
				{
					Destroy(gameObject);
				}
			
		}else if(enemyState == EnemyStates.RUN){
			transform.LookAt (targetPoint2.transform.position);
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
			if(Vector3.Distance(gameObject.transform.position , targetPoint2.transform.position) < 1)
			{
				Destroy(gameObject);
			}
		}
	}
	
	public void DinoRoar(){			
		roaring = 0.1f;

	}
	
	public void SetAnimation()
	{		
		if(enemyState == EnemyStates.WALK){
			gameObject.GetComponent<Animation>().Play("walk");
		}
		else if(enemyState == EnemyStates.ROAR){
			// Only ROAR uses the Animator; the other states play Animation clips by name.
			anim.SetBool("CanRoar",true);

		}
		else if (enemyState == EnemyStates.RUN){
		Debug.Log(" Now running  :");			
		gameObject.GetComponent<Animation>().Play ("run");
	}
}
	
	
	public void ChangeEnemyState(EnemyStates enmState){
	enemyState = enmState;	
	SetAnimation();
	}
			
	
	public void Die(){
		enemyState = EnemyStates.DIE;
		SoundManager.PlaySFX("death");
		SoundManager.PlaySFX("DeerWalk");
		gameObject.GetComponent<Animation>().Play("death");
		// Lowers the body by 1 unit on Y each time Die runs.
		gameObject.transform.position = new Vector3(gameObject.transform.position.x , gameObject.transform.position.y -1, gameObject.transform.position.z);
		
		GameManager.Instance.TotalDinoKill ++;
		// Reaching the kill goal ends the hunt. Both branches schedule destruction 2 seconds
		// later.
		if (GameManager.Instance.TotalDinoKill >= GameManager.Instance.ToNumberOfDinoTOKill) {
				Destroy(gameObject,2f);
				GameManager.Instance.GameOverNow(" Hunt Succesfull ");		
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
