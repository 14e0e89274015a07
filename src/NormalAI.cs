/*
 * Enemy that walks to the target point and pauses while its roar value decays after each hit.
 */
using UnityEngine;

public class NormalAI : DinoAI {
	
	public int life ;

	// Use this for initialization
	public void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	   	anim.SetFloat("Roaring", roaring);
		// With roaring at 0.1 and a decay of 0.1 per second, FixedUpdate skips movement for about
		// one second.
		if(roaring > 0)
		roaring -= Time.deltaTime * 0.1f;
	}
	
	
	void FixedUpdate () {
		if(enemyState != EnemyStates.DIE && roaring <= 0f){
		FollowTarget();
		}

	}
	
	public override void ApplyDamage(int damage){
		// Stops Die from running a second time once life has reached zero.
		if(life <= 0){
			return;
		}
		
		roaring = 0.1f;
		RoarSound();
		life -= damage;
		if(life<= 0){
			Die();		
		}
	}
}
