using UnityEngine;

/// <summary>
/// Charges the player, deals one hit of 20 health, then removes itself.
/// </summary>
public class MeleDino : DinoAI {
	
	public int life ;
	
	private bool isDamageDealt;
	
	// Use this for initialization
	void Start () {
		Init();
		ChangeEnemyState(EnemyStates.RUN);
		isDamageDealt = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (GameManager.Instance.activeState == GameManager.State.GAME_OVER) {
				return;		
		}
		if (enemyState != EnemyStates.DIE ) {
			FollowPlayer();											
			anim.SetFloat("Attack",GetDistance());
		}
		
		if(GetDistance()  < 2.5f){
			SoundManager.PlaySFX("Attack");
		}
		// isDamageDealt limits the hit to one physics step. DinoEnd removes the object a second later,
		// and the hit would repeat until then.
		if(GetDistance()  < 1.5f && isDamageDealt == false){
			targetPlayer.BroadcastMessage("ShowDemage");	
			isDamageDealt = true;
			GameManager.Instance.PlayerHealth -= 20;
			DinoEnd();
		}
	}
	
	
	public override void ApplyDamage(int damage){
		if(life <= 0){
			return;
		}
		
		life -= damage;
		
		if(life<= 0){
			Die();		
		}
	}
}
