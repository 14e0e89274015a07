/*
 * Stage enemy that heads for its target every frame. When hit, it makes every object tagged Enemy
 * within 50 units run away.
 */
using UnityEngine;

public class NormalStageAI : StageAI {

	public int life ;
	
	int layerNo;
	public float radus;
	
	// Use this for initialization
	public void Start () {
		
		
		Init();
		layerNo = LayerMask.NameToLayer("Stage");		
		
	}
	
	// Update is called once per frame
	void Update () {
		FollowTarget();
	}
	
	void FixedUpdate () {

	}
	
	public void RunAway(){
		ChangeEnemyState(EnemyStates.RUN);
		// Speed 10 together with RUN makes StageAI.FollowTarget head for targetPoint2 at a run.
		speed = 10;
		Debug.Log("   RUN RUNN   :::: ");
		SoundManager.PlaySFX("run");
	}
	
	public void SearchDeers(){
		Collider[] cols = Physics.OverlapSphere(gameObject.transform.position, 50);
		for (int i = 0; i < cols.Length; i++) {		
			if(cols[i].gameObject.tag.Equals("Enemy")){				
				cols[i].gameObject.SendMessage("RunAway");
			}			
		}
	}
	
	
	public override void ApplyDamage(int damage){
		if(life <= 0){
			return;
		}
		// Nearby animals are alerted before life drops, so even a fatal shot makes the others
		// flee.
		SearchDeers();
		life -= damage;
		
		if(life<= 0){
			Die();		
		}
		
	}
}
