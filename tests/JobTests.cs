/*
 * Checks the game end to end, one scenario per test, by driving the Startup scene of
 * example/Program.cs with commands in the host's format. It then reads GameManager fields, shown
 * objects and the stubs' records, such as SoundManager.played and AdsManager.Instance.shown. Time
 * moves only through engine frames of 0.02 s, so each wait becomes a whole number of frames and
 * timed values are asserted with rounding tolerances. Engine.Load resets neither Time.time nor
 * SoundManager nor AdsManager, so a test that counts ads reads the counter first.
 */
using System;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : SceneTest {

	[Fact]
	public void SplashLoadsStartupAfterFiveSeconds () {
		Application.LoadLevel("Splash");
		// 4.9 s is 245 frames and 0.2 s is ten more, so the load is expected between 4.9 and 5.1 s
		// after the Splash scene is built.
		Program.Run(4.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Program.Run(0.2f);
		Assert.Equal("Startup", Application.loadedLevelName);
		Assert.Equal(GameManager.State.MAIN_MENU, GameManager.Instance.activeState);
	}

	[Fact]
	public void StoredSoundFlagsApplyAndButtonsSwitchThem () {
		Load();
		gm.IsSoundOn = 1;
		Program.Run(0.02f);
		Assert.True(SoundManager.sfxMuted);
		Assert.False(SoundManager.musicMuted);
		Assert.True(Shown("SoundOff") && !Shown("SoundOn") && Shown("MusicOn") && !Shown("MusicOff"));
		Do("MainMenu OnSoundOffButtonClick", "MainMenu OnMusicOnButtonClick");
		Assert.Equal(0, gm.IsSoundOn);
		Assert.Equal(1, gm.IsMusicOn);
		Assert.False(SoundManager.sfxMuted);
		Assert.True(SoundManager.musicMuted);
		Assert.True(Shown("SoundOn") && !Shown("SoundOff") && Shown("MusicOff") && !Shown("MusicOn"));
	}

	[Fact]
	public void MenuOpensGunsAndTutorialAndComesBack () {
		Do("MainMenu OnPlayButtonClick");
		Assert.Equal(GameManager.State.ChARACTER_SELECTION, gm.activeState);
		Assert.True(Shown("CharacterSelect") && !Shown("MainMenu"));
		Do("CharacterSelect OnHomeButtonClicked", "MainMenu OnHelpButtonClicked");
		Assert.Equal(GameManager.State.TUTORIAL, gm.activeState);
		Do("Tutorial OnRestoreButtonClicked");
		Assert.Equal(GameManager.State.TUTORIAL, gm.activeState);
		Do("Tutorial OnHomeButtonClicked", "MainMenu OnLeaderBoadButtonClick");
		Assert.Equal(GameManager.State.MAIN_MENU, gm.activeState);
		Assert.True(Shown("MainMenu") && !Shown("Tutorial"));
	}

	[Fact]
	public void MoreGamesShowsAnAdAndRemoveAdsShowsUntilBought () {
		int ads = AdsManager.Instance.shown;
		Do("MainMenu MoreGames", "MainMenu OnRemoveAds", "MainMenu HideRemoveButton");
		Assert.Equal(ads + 1, AdsManager.Instance.shown);
		Assert.True(Shown("RemoveAds"));
		gm.IsAdsPurchased = 1;
		Do("MainMenu HideRemoveButton");
		Assert.False(Shown("RemoveAds"));
	}

	[Fact]
	public void CarouselSlidesGunsAndShowsTheMysteryGunByItsFlag () {
		Do("MainMenu OnPlayButtonClick");
		CharacterSelectController select = Find("CharacterSelect").GetComponent<CharacterSelectController>();
		Assert.Equal("MysteryGunBlack", select.MysteryCharcaterMat.GetTexture("_MainTex").name);
		Assert.False(Shown("RightArrow"));
		Do("CharacterSelect OnLeftArrowButtonClicked", "wait 0.28");
		// The click's own frame plus the 14 frames of wait 0.28 give the tween 0.3 s. A precision
		// of 0 compares the values after rounding to whole units.
		Assert.Equal(-1500, select.Gun1.transform.localPosition.x, 0);
		Do("wait 0.4");
		// After 0.7 s in all, the tween's fraction is clamped at 1, so x lands exactly on its
		// target and an exact comparison holds.
		Assert.Equal(-3000, select.Gun1.transform.localPosition.x);
		Assert.Equal(0, select.Gun2.transform.localPosition.x);
		Assert.True(Shown("RightArrow"));
		Do("CharacterSelect OnLeftArrowButtonClicked", "CharacterSelect OnLeftArrowButtonClicked", "wait 1");
		Assert.Equal(0, select.Gun4.transform.localPosition.x);
		Assert.False(Shown("LeftArrow"));
		Do("CharacterSelect OnRightArrowButtonClicked", "wait 1");
		Assert.Equal(3000, select.Gun4.transform.localPosition.x);
		Assert.Equal(0, select.Gun3.transform.localPosition.x);
		Assert.True(Shown("LeftArrow"));
		Do("CharacterSelect OnRightArrowButtonClicked", "CharacterSelect OnRightArrowButtonClicked");
		Assert.Equal("Slide", SoundManager.played[SoundManager.played.Count - 1]);
		gm.IsGun1Purchased = 1;
		Do("CharacterSelect OnHomeButtonClicked", "MainMenu OnPlayButtonClick");
		Assert.Equal("MysteryGun", select.MysteryCharcaterMat.GetTexture("_MainTex").name);
	}

	[Fact]
	public void FreeGunOpensTheObjective () {
		gm.CurrentSelectGun = 2;
		Do("MainMenu OnPlayButtonClick", "CharacterSelect OnNextButtonClicked");
		Assert.Equal(GameManager.State.GAME_OBJECTIVE, gm.activeState);
		Assert.Equal(0, gm.CurrentSelectGun);
	}

	[Fact]
	public void ObjectivePlayStartsPlay () {
		Play();
		Assert.Equal(GameManager.State.GAME_PLAY, gm.activeState);
		Assert.True(Shown("GamePlay") && !Shown("GameObjective"));
	}

	[Fact]
	public void PlayStartsARoundThatCountsDownAndSpawns () {
		gm.TotalDinoKill = 2;
		gm.BearSpawn = 4;
		Play();
		Assert.Equal(0, gm.TotalDinoKill);
		Assert.Equal(0, gm.BearSpawn);
		// 60 is the CurrentSelectedTime set in Startup, copied by GamePlay.OnEnable. After the 500
		// frames of wait 10 it reads about 50, and precision 0 absorbs the few extra command
		// frames.
		Assert.Equal(60, gm.timeRemaining, 0);
		Do("wait 10");
		Assert.Equal(50, gm.timeRemaining, 0);
		Assert.True(gm.BearSpawn > 0);
	}

	[Fact]
	public void SpawnerHidesItsMarkersAndSpawnsTheTotalEveryTwoToFiveSeconds () {
		Assert.False(Find("SpawnPoint0").GetComponent<MeshRenderer>().enabled);
		Play();
		Do("wait 1.9");
		Assert.Equal(0, gm.BearSpawn);
		Do("wait 3.1");
		Assert.True(gm.BearSpawn >= 1);
		Do("wait 30");
		Assert.Equal(5, gm.BearSpawn);
	}

	[Fact]
	public void BearWalksPausesWhenHitAndDiesCountingAKill () {
		Play();
		gm.TotalBearToSpawn = 0;
		GameObject bear = Spawn(0, 0, 20);
		Do("wait 1");
		// The bear prefab's speed of 1, copied into the clone, makes one second of walking from z
		// 20 end near z 19.
		Assert.Equal(19, bear.transform.position.z, 0);
		Do("Bear(Clone) ApplyDamage 10", "wait 0.9");
		Assert.Equal(19, bear.transform.position.z, 0);
		Do("wait 1");
		Assert.True(bear.transform.position.z < 18.5f);
		// Two kills against Startup's target of three make this kill the last one needed, so the
		// round ends at once with the result text.
		gm.TotalDinoKill = 2;
		Do("Bear(Clone) ApplyDamage 10");
		Assert.Equal(DinoAI.EnemyStates.DIE, bear.GetComponent<NormalAI>().enemyState);
		Assert.Equal(3, gm.TotalDinoKill);
		Assert.Equal(GameManager.State.GAME_OVER, gm.activeState);
		Assert.Equal("Hunt Succesfull", gm.gameOverLbl.text);
		Do("wait 1.9");
		Assert.True(Shown("Bear(Clone)"));
		Do("wait 0.2");
		Assert.False(Shown("Bear(Clone)"));
	}

	[Fact]
	public void ChargingAnimalHitsThePlayerOnceAndGoes () {
		Play();
		gm.TotalBearToSpawn = 0;
		Spawn(1, 0, -5);
		Do("wait 2");
		// Startup places the player at z -10, five units behind a dino spawned at z -5. Full
		// health of 100 is expected to drop by 20 from a single hit.
		Assert.Equal(80, gm.PlayerHealth);
		Assert.True(Shown("Dino(Clone)"));
		Do("wait 1");
		Assert.False(Shown("Dino(Clone)"));
		Assert.Equal(80, gm.PlayerHealth);
		Assert.Equal(0, gm.TotalDinoKill);
	}

	[Fact]
	public void HitDeerMakesTheAnimalsNearbyRunAndDies () {
		Play();
		gm.TotalBearToSpawn = 0;
		// Deer stand at x 0, 10 and 100 on z 30, with a bear at z 25. The hit is expected to alarm
		// animals 10 units away but not those 100 away.
		GameObject deer = Spawn(2, 0, 30), other = Spawn(2, 10, 30), far = Spawn(2, 100, 30);
		Spawn(0, 0, 25);
		Do("wait 1");
		Assert.Equal(29, deer.transform.position.z, 0);
		Do("Deer(Clone) ApplyDamage 10");
		foreach (GameObject go in new[] { deer, other })
			Assert.Equal(StageAI.EnemyStates.RUN, go.GetComponent<NormalStageAI>().enemyState);
		Assert.Equal(StageAI.EnemyStates.WALK, far.GetComponent<NormalStageAI>().enemyState);
		Do("wait 1");
		// Once running, the deer's speed is 10 and it moves away, from about z 29 to about z 39
		// within the next second.
		Assert.Equal(10, deer.GetComponent<NormalStageAI>().speed);
		Assert.Equal(39, deer.transform.position.z, 0);
		Do("Deer(Clone) ApplyDamage 10");
		Assert.Equal(StageAI.EnemyStates.DIE, deer.GetComponent<NormalStageAI>().enemyState);
		Assert.Equal(-1, deer.transform.position.y);
		Assert.Equal(1, gm.TotalDinoKill);
	}

	[Fact]
	public void PauseFreezesTheRoundAndResumeOrHomeBringTimeBack () {
		Play();
		Do("GamePlay OnPauseButton");
		Assert.True(Shown("PausePanel") && !Shown("PauseButton"));
		Assert.Equal(0, Time.timeScale);
		float left = gm.timeRemaining;
		Do("wait 2");
		// With Time.timeScale at 0, each frame's deltaTime is 0, so timeRemaining, Time.time and
		// every timer stay exactly still.
		Assert.Equal(left, gm.timeRemaining);
		Do("PausePanel OnResumeButtonClicked", "wait 1");
		Assert.True(!Shown("PausePanel") && Shown("PauseButton"));
		// The resume command's frame plus 50 frames of wait 1 take up to 1.02 s off, within the
		// 0.05 tolerance.
		Assert.Equal(left - 1, gm.timeRemaining, 0.05);
		Do("GamePlay OnPauseButton", "PausePanel OnHomeButtonClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameManager.State.MAIN_MENU, gm.activeState);
	}

	[Fact]
	public void GameOverShowsTheResultAndRetryPlaysAgain () {
		gm.CurrentSelectedTime = 2;
		Play();
		// With CurrentSelectedTime at 2, the 100 frames of wait 2 use up the whole round.
		Do("wait 2");
		Assert.Equal(GameManager.State.GAME_OVER, gm.activeState);
		Assert.Equal(" Time Up ", gm.gameOverLbl.text);
		Assert.True(Shown("ResultLabel") && Shown("GameOver"));
		Do("GameOver OnRetryButtonClicked");
		Assert.Equal(GameManager.State.GAME_PLAY, gm.activeState);
		// Retry reactivates GamePlay, whose OnEnable resets timeRemaining to 2. After the
		// command's frame it is 1.98, which equals 2 at one decimal.
		Assert.Equal(2, gm.timeRemaining, 1);
		Do("wait 2", "GameOver OnHomeButtonClicked");
		Assert.Equal(GameManager.State.MAIN_MENU, gm.activeState);
	}

	[Fact]
	public void CheckPointsAdvanceAndTheThirdLapWins () {
		// The argument Racer resolves to the racer's CapsuleCollider, so each command is a trigger
		// entry by an object tagged COLTOP.
		Do("CheckPoint0 OnTriggerEnter Racer");
		Assert.Equal("CheckPoint1", gm.NextCheckPoint.name);
		Do("CheckPoint6 OnTriggerEnter Racer", "CheckPoint6 OnTriggerEnter Racer");
		Assert.Equal(2, gm.currentLap);
		Assert.Equal("CheckPoint0", gm.NextCheckPoint.name);
		Assert.Equal(GameManager.State.MAIN_MENU, gm.activeState);
		Do("CheckPoint6 OnTriggerEnter Racer");
		Assert.Equal(GameManager.State.GAME_OVER, gm.activeState);
		Assert.Equal(" Winner ", gm.gameOverLbl.text);
	}

	[Fact]
	public void WrongWayIsFlaggedOnlyPastAHundredUnitsBehind () {
		Transform racer = Find("Racer").transform;
		// In a fresh scene the next checkpoint is CheckPoint0 at z 20, so z 70, 130 and 0 put the
		// racer 50, 110 and 20 units from it.
		racer.position = new Vector3(1000, 0, 70);
		Do("wait 0.02");
		Assert.False(gm.isInstantiateOnWrongWay);
		racer.position = new Vector3(1000, 0, 130);
		Do("wait 0.02");
		Assert.True(gm.isInstantiateOnWrongWay);
		Assert.Equal(" Wrong Way ", gm.wrongwayLblGB.text);
		racer.position = new Vector3(1000, 0, 0);
		Do("wait 0.02");
		Assert.False(gm.isInstantiateOnWrongWay);
		Assert.Equal("   ", gm.wrongwayLblGB.text);
	}

	[Fact]
	public void RaceButtonsSetTheSharedInputs () {
		Play();
		InstantiateParms parms = InstantiateParms.Instance;
		Do("GamePlay RacePressed", "GamePlay BrakePressed");
		Assert.Equal(1, parms.ForwardValue);
		Assert.Equal(1, parms.BrakeValue);
		Do("GamePlay RaceReleased", "GamePlay BrakeReleased", "GamePlay DriveButtonClicked", "GamePlay RacePressed");
		Assert.Equal(0, parms.BrakeValue);
		Assert.Equal(0, parms.ForwardValue);
		Assert.Equal(-1, parms.ReverseValue);
		Assert.True(Shown("ReverseButton") && !Shown("DriveButton"));
		Do("GamePlay RaceReleased", "GamePlay ReverseButtonCLicked", "GamePlay OnGoButton", "GamePlay RacePressed");
		Assert.Equal(0, parms.ReverseValue);
		Assert.Equal(1, parms.ForwardValue);
		Assert.True(Shown("DriveButton") && !Shown("ReverseButton"));
	}

	[Fact]
	public void ShowroomCarTurnsTwentyDegreesASecond () {
		Do("wait 1");
		Vector3 forward = Find("Car").transform.TransformDirection(Vector3.forward);
		// Turning (0, 0, 1) about y alone leaves y at 0 and gives x the sine of the turn, here
		// expected at 20.4 degrees, compared to three decimals.
		Assert.Equal(Math.Sin(Math.PI * 20.4 / 180), forward.x, 3);
		Assert.Equal(0, forward.y, 3);
	}

	[Fact]
	public void FlagAwardsItsScoreAndGoes () {
		Do("Flag OnTriggerEnter Racer");
		// The flag's SCORE of 10 is added to InstantiateParms' running total, which starts at 0 in
		// a fresh scene, and the total is shown as text.
		Assert.Equal("10", Find("ScoreLabel").GetComponent<UILabel>().text);
		Assert.False(Shown("Flag"));
	}

	[Theory]
	[InlineData("selection_ball_1", "Green Ball")]
	[InlineData("selection_ball_2", "Blue Ball")]
	[InlineData("selection_ball_3", "Red Ball")]
	[InlineData("selection_ball_4", "Yellow Ball")]
	[InlineData("Find the tree", "Find the tree")]
	public void ColourToFindShowsItsName (string finding, string shown) {
		gm.FindingText = finding;
		Do("ColorLabel DisplayCOlorToSelect");
		Assert.Equal(shown, Find("ColorLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void CrossPromotionShowsTheCurrentTextureAndCloses () {
		UITexture texture = Find("CrossPromoPanel").GetComponent<UITexture>();
		Assert.Same(CrossPromotionManager.Instance.FullScreenPromoTexture, texture.mainTexture);
		Do("CrossPromoPanel CloseAd");
		Assert.False(Shown("CrossPromoPanel"));
		// Replacing the manager's texture and reactivating the panel through UIPanels must show
		// the new texture, so the texture is expected to be read on each activation rather than
		// once.
		CrossPromotionManager.Instance.FullScreenPromoTexture = new Texture();
		((GameObject)gm.UIPanels["CrossPromoPanel"]).SetActive(true);
		Assert.Same(CrossPromotionManager.Instance.FullScreenPromoTexture, texture.mainTexture);
	}

	[Fact]
	public void DialogOkHidesIt () {
		Do("Dialog OnOKButtonClicked");
		Assert.False(Shown("Dialog"));
	}

	[Fact]
	public void RigRoarsWhileAIsDownAndFollowsTheVerticalAxis () {
		Animator anim = Find("Rig").GetComponent<Animator>();
		// Each command runs one frame, and the key press is cleared after its frame while the axis
		// keeps its value. CanRoar is therefore expected to hold from the press until the release.
		Do("key A down", "axis Vertical 0.5");
		Assert.True(anim.GetBool("CanRoar"));
		Assert.Equal(0.5f, anim.GetFloat("MoveF"));
		Do("key A up");
		Assert.False(anim.GetBool("CanRoar"));
	}
}
