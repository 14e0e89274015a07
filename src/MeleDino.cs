using UnityEngine;

/// <summary>
/// Charges the player, deals one hit of 20 health, then removes itself.
/// </summary>
public class MeleDino : DinoAI {
	
	public int life ;
	
	private bool isDemage;
	
	// Use this for initialization
	void Start () {
		Init();
		ChangeEnemeyState(EnemyStates.RUN);
		isDemage = false;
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
		// isDemage limits the hit to one physics step. DinoEnd removes the object a second later,
		// and the hit would repeat until then.
		if(GetDistance()  < 1.5f && isDemage == false){
			targetPlayer.BroadcastMessage("ShowDemage");	
			isDemage = true;
			GameManager.Instance.PlayerHealth -= 20;
			DinoEnd();
		}
	}
	
	
	public override void ApplyDamage(int demage){
		if(life <= 0){
			return;
		}
		
		life -= demage;
		
		if(life<= 0){
			Die();		
		}
	}
}
