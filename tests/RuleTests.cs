/*
 * Tests drive the loaded scene through textual commands and assert on the game manager's fields
 * and on which objects can still be found. Each test starts from a freshly loaded and briefly run
 * scene. Purchase flags and round settings are written directly before the step that reads them.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : SceneTest {

	[Fact]
	public void BoughtRemoveAdsHidesTheButtonOnStart () {
		// The base constructor has already run the scene once, so it is loaded again here and the
		// ads flag is set before the first run.
		Load();
		gm.IsAdsPurchased = 1;
		Program.Run(0.02f);
		Assert.False(Shown("RemoveAds"));
	}

	[Fact]
	public void UnboughtGunAsksBillingAndStaysWhileABoughtOnePlays () {
		// After one left arrow the asked SKU ends in gun2, and the unbought gun keeps the state on
		// character selection.
		Do("MainMenu OnPlayButtonClick", "CharacterSelect OnLeftArrowButtonClicked", "CharacterSelect OnNextButtonClicked");
		Assert.Equal(GameManager.State.ChARACTER_SELECTION, gm.activeState);
		Assert.EndsWith(".gun2", GoogleIAB.Instance().lastSku);
		Assert.Equal(0, gm.IsGun1Purchased);
		Do("CharacterSelect OnLeftArrowButtonClicked", "CharacterSelect OnLeftArrowButtonClicked", "CharacterSelect OnNextButtonClicked");
		Assert.EndsWith(".gun4", GoogleIAB.Instance().lastSku);
		// Marking this flag bought lets the next click advance, and the selected gun is then 3.
		gm.IsGun3Purchased = 1;
		Do("CharacterSelect OnNextButtonClicked");
		Assert.Equal(GameManager.State.GAME_OBJECTIVE, gm.activeState);
		Assert.Equal(3, gm.CurrentSelectGun);
	}

	[Fact]
	public void TimeUpEndsTheRoundAndStopsTheSpawnerAndTheChargingAnimal () {
		// A one-second round, so the two-second wait below passes the time limit.
		gm.CurrentSelectedTime = 1;
		Play();
		GameObject dino = Spawn(1, 0, 10);
		Do("wait 2");
		Assert.Equal(GameManager.State.GAME_OVER, gm.activeState);
		// The position is recorded after game over and must not change during the following ten
		// seconds.
		float z = dino.transform.position.z;
		Do("wait 10");
		Assert.Equal(z, dino.transform.position.z);
		Assert.Equal(0, gm.BearSpawn);
	}

	[Fact]
	public void AnimalThatReachesItsTargetGoesWithNoKill () {
		Play();
		gm.TotalBearToSpawn = 0;
		// Spawned 1.5 units out, the bear reaches its target within the wait and is gone, with no
		// kill counted.
		Spawn(0, 0, 1.5f);
		Do("wait 1");
		Assert.False(Shown("Bear(Clone)"));
		Assert.Equal(0, gm.TotalDinoKill);
		Assert.Equal(GameManager.State.GAME_PLAY, gm.activeState);
	}

	[Fact]
	public void SecondHitOnADeadAnimalChangesNothing () {
		Play();
		gm.TotalBearToSpawn = 0;
		Spawn(0, 0, 20);
		Spawn(1, 0, 20);
		Spawn(2, 0, 20);
		Do("wait 0.02");
		// Each animal takes two hits of 20, yet only three kills are expected in total.
		foreach (string animal in new[] { "Bear(Clone)", "Dino(Clone)", "Deer(Clone)" })
			Do(animal + " ApplyDamage 20", animal + " ApplyDamage 20");
		Assert.Equal(3, gm.TotalDinoKill);
		Assert.Equal(" Hunt Succesfull ", gm.gameOverLbl.text);
	}

	[Fact]
	public void DeerWalkTowardsTheTargetOfTheirDirection () {
		Play();
		gm.TotalBearToSpawn = 0;
		// Both deer start at the same point, so only their direction decides the sign of x.
		GameObject right = Spawn(2, 0, 30), left = Spawn(2, 0, 30);
		right.GetComponent<NormalStageAI>().enemyDirection = StageAI.EnemyDirection.RIGHT;
		left.GetComponent<NormalStageAI>().enemyDirection = StageAI.EnemyDirection.LEFT;
		Do("wait 1");
		Assert.True(right.transform.position.x > 0.5f);
		Assert.True(left.transform.position.x < -0.5f);
	}

	[Fact]
	public void CheckPointIgnoresRepeatsUntilLeftAndGoesBackOnTheWrongWay () {
		// The repeated CheckPoint0 entry and the Flag entry are both expected to leave the next
		// checkpoint at CheckPoint2.
		Do("CheckPoint0 OnTriggerEnter Racer", "CheckPoint1 OnTriggerEnter Racer", "CheckPoint0 OnTriggerEnter Racer", "CheckPoint4 OnTriggerEnter Flag");
		Assert.Equal("CheckPoint2", gm.NextCheckPoint.name);
		Do("CheckPoint0 OnTriggerExit Racer", "CheckPoint0 OnTriggerEnter Racer");
		Assert.Equal("CheckPoint1", gm.NextCheckPoint.name);
		// The racer is moved far away before it enters CheckPoint3 out of order, which is expected
		// to set the wrong-way flag.
		Find("Racer").transform.position = new Vector3(1000, 0, 500);
		Do("wait 0.02", "CheckPoint3 OnTriggerEnter Racer");
		Assert.True(gm.isInstantiateOnWrongWay);
		Assert.Equal("CheckPoint3", gm.NextCheckPoint.name);
	}
}
