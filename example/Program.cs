// The host's part: builds the two scenes in code, runs frames of 0.02 s and hands typed clicks,
// hits, triggers and keys to the scripts, one command a line, printing what the player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Objects built with show set. Startup clears this list first, because it outlives a scene
	/// load, and activates everything in it at its end.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();
	// What the player sees: each button, panel and label with the screen it belongs to (null: any screen).
	static List<KeyValuePair<MonoBehaviour, GameObject>> ui = new List<KeyValuePair<MonoBehaviour, GameObject>>();

	/// <summary>
	/// Builds Splash, then reads commands until standard input ends, printing the status after each
	/// one. The first status already names the scene because Engine.Load runs the builder within
	/// LoadLevel.
	/// </summary>
	public static void Main () {
		Register();
		Application.LoadLevel("Splash");
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0)
				continue;
			Command(line);
			Console.WriteLine(line + "  =>  " + Status());
		}
	}

	public static void Register () {
		Engine.scenes["Splash"] = () => Make<LoaderController>("Loader", false).gameObject.SetActive(true);
		Engine.scenes["Startup"] = Startup;
	}

	/// <summary>
	/// Rounds seconds to a whole number of 0.02 s frames: 4.9 gives 245 frames, 0.28 gives 14, and
	/// anything below 0.01 gives none. Wall-clock time is never used.
	/// </summary>
	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	// `wait <seconds>`, `key <KeyCode> down|up`, `axis <name> <value>`, or `<object> <method> [arg]`,
	// a message to an active object followed by one frame.
	public static void Command (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w[0] == "wait") {
			Run(float.Parse(w[1]));
			return;
		}
		GameObject target = GameObject.Find(w[0]);
		// Any third word other than down records a release. Keys are applied before the frame
		// below, so GetKeyDown and GetKeyUp see them for exactly that frame, while an axis keeps
		// its value until set again.
		if (w[0] == "key")
			Engine.Key(Enum.Parse<KeyCode>(w[1]), w[2] == "down");
		else if (w[0] == "axis")
			Engine.Axis(w[1], float.Parse(w[2]));
		else if (target == null)
			Console.WriteLine("no active object " + w[0]);
		else
			target.SendMessage(w[1], w.Length > 2 ? Argument(string.Join(" ", w.Skip(2))) : null);
		// Every command except wait ends with one frame, so a message's effects get one Update and
		// clock step before the status prints. Wait returns above without this frame.
		Engine.Frame(0.02f);
	}

	/// <summary>
	/// Tries an integer, then a float, then the Collider of an active object of that name, and
	/// otherwise returns the text. So 10 gives int 10, Racer gives its CapsuleCollider, and an
	/// object without a collider gives its name as a string.
	/// </summary>
	static object Argument (string text) {
		int number;
		float real;
		if (int.TryParse(text, out number))
			return number;
		if (float.TryParse(text, out real))
			return real;
		GameObject go = GameObject.Find(text);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		return collider != null ? collider : text;
	}

	/// <summary>
	/// Before Startup is loaded only the scene name is shown. Afterwards the status needs
	/// GameManager.Instance, an active object named Rig with an Animator, and a set NextCheckPoint.
	/// </summary>
	public static string Status () {
		if (Application.loadedLevelName != "Startup")
			return "[" + Application.loadedLevelName + "]";
		GameManager gm = GameManager.Instance;
		Animator rig = Find<Animator>("Rig");
		string s = "[" + gm.activeState + "]";
		foreach (KeyValuePair<MonoBehaviour, GameObject> p in ui) {
			UILabel label = p.Value.GetComponent<UILabel>();
			// An item is listed when it is active, belongs to no screen or to the current one,
			// and, for labels, has non-blank text. A non-label also shows a non-zero x, so Gun2 at
			// 3000 prints as Gun2@3000.
			if (p.Value.activeSelf && (p.Key == null || p.Key == gm.gameState[(int)gm.activeState]) && (label == null || !string.IsNullOrWhiteSpace(label.text)))
				s += " " + p.Value.name + (label != null ? " \"" + label.text + "\"" : p.Value.transform.position.x != 0 ? "@" + p.Value.transform.position.x.ToString("0") : "");
		}
		s += " | kills " + gm.TotalDinoKill + "/" + gm.ToNumberOfDinoTOKill + " spawned " + gm.BearSpawn + "/" + gm.TotalBearToSpawn
			+ " time " + gm.timeRemaining.ToString("0.0") + " health " + gm.PlayerHealth + " lap " + gm.currentLap + " next " + gm.NextCheckPoint.name
			+ " | forward " + InstantiateParms.Instance.ForwardValue + " reverse " + InstantiateParms.Instance.ReverseValue + " brake " + InstantiateParms.Instance.BrakeValue
			+ " | rig roar " + rig.GetBool("CanRoar") + " move " + rig.GetFloat("MoveF");
		// Only active objects tagged Enemy in the scene are listed, which leaves out the prefabs
		// removed by Engine.Prefab. Each one needs a DinoAI or else a StageAI.
		foreach (GameObject go in Engine.scene.Where(g => g.activeSelf && g.tag == "Enemy")) {
			DinoAI dino = go.GetComponent<DinoAI>();
			s += " | " + go.name + " " + (dino != null ? dino.enemyState.ToString() : go.GetComponent<StageAI>().enemyState.ToString()) + " z " + go.transform.position.z.ToString("0.0");
		}
		return s;
	}

	static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// As in a scene load, each object is built inactive and wired, and those shown at first are
	// activated at the end.
	static GameObject Make (string name, bool show, float x = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		// AddComponent wakes a component only on an active object, so Awake and OnEnable wait for
		// activation. GameManager.Awake, for one, reads panels, which Startup assigns later.
		go.SetActive(false);
		go.tag = tag;
		go.transform.position = new Vector3(x, 0, z);
		if (show)
			shown.Add(go);
		return go;
	}

	static T Make<T> (string name, bool show, float x = 0, float z = 0) where T : Component {
		return Make(name, show, x, z).AddComponent<T>();
	}

	static GameObject Show (GameObject go, MonoBehaviour screen = null) {
		ui.Add(new KeyValuePair<MonoBehaviour, GameObject>(screen, go));
		return go;
	}

	static GameObject Button (string name, bool show, MonoBehaviour screen, float x = 0) {
		return Show(Make(name, show, x), screen);
	}

	static T Animal<T> (string name) where T : Component {
		GameObject go = Make(name, false, 0, 0, "Enemy");
		go.AddComponent<Animator>();
		go.AddComponent<Animation>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<CapsuleCollider>();
		T animal = go.AddComponent<T>();
		// Takes the prefab out of the scene and marks it active without waking anything. Its
		// script, added while the object was inactive, never runs Awake, but each Instantiate
		// clone does, along with OnEnable.
		Engine.Prefab(go);
		return animal;
	}

	static void Startup () {
		shown.Clear();
		ui.Clear();
		GameManager gm = Make<GameManager>("GameManager", true);
		InstantiateParms parms = gm.gameObject.AddComponent<InstantiateParms>();
		gm.ToNumberOfDinoTOKill = 3;
		gm.TotalBearToSpawn = 5;
		gm.CurrentSelectedTime = 60;
		gm.FindingText = "selection_ball_2";
		MainMenuController menu = Make<MainMenuController>("MainMenu", true);
		CharacterSelectController select = Make<CharacterSelectController>("CharacterSelect", false);
		GamePlay play = Make<GamePlay>("GamePlay", false);
		GameOverController over = Make<GameOverController>("GameOver", false);
		// The order must follow GameManager.State, since screens are looked up by the enum's
		// integer value. Only MainMenu is shown at first, matching the initial MAIN_MENU state.
		gm.gameState = new MonoBehaviour[] { menu, select, Make<GameObjectiveController>("GameObjective", false), play,
			over, Make<TutorialController>("Tutorial", false) };
		gm.wrongwayLblGB = Show(Make("WrongWayLabel", true)).AddComponent<UILabel>();
		gm.gameOverLbl = Show(Make("ResultLabel", true), over).AddComponent<UILabel>();

		menu.soundBtnOn = Button("SoundOn", true, menu);
		menu.soundBtnOff = Button("SoundOff", true, menu);
		menu.musicBtnOn = Button("MusicOn", true, menu);
		menu.musicBtnOff = Button("MusicOff", true, menu);
		menu.removeBtn = Button("RemoveAds", true, menu);
		menu.gameObject.AddComponent<BGController>().removeBtn = menu.removeBtn;

		select.Gun1 = Button("Gun1", true, select);
		// Guns 2 to 4 start at x 3000 while Gun1 sits at 0, and the carousel test expects each
		// slide to move them by 3000.
		select.Gun2 = Button("Gun2", true, select, 3000);
		select.Gun3 = Button("Gun3", true, select, 3000);
		select.Gun4 = Button("Gun4", true, select, 3000);
		select.leftArrowButton = Button("LeftArrow", true, select);
		select.rigthArrowButton = Button("RightArrow", false, select);
		select.MysteryCharcaterMat = new Material();
		select.MysterycharacterTexture = new Texture { name = "MysteryGun" };
		select.MysterycharcterBlackTexture = new Texture { name = "MysteryGunBlack" };

		GamePlayController controls = play.gameObject.AddComponent<GamePlayController>();
		controls.DrvieButton = Button("DriveButton", true, play);
		controls.RevserseButton = Button("ReverseButton", false, play);
		GameObject pauseButton = Button("PauseButton", true, play);
		parms.scoreController = Show(Make("ScoreLabel", true)).AddComponent<ScoreController>();
		parms.scoreController.gameObject.AddComponent<UILabel>();

		PauseController pause = Make<PauseController>("PausePanel", false);
		pause.pauseBtn = pauseButton;
		CrossPromoController promo = Make<CrossPromoController>("CrossPromoPanel", true);
		promo.texture = promo.gameObject.AddComponent<UITexture>();
		// GameManager.Awake keys these by object name, so PausePanel and CrossPromoPanel become
		// the UIPanels keys.
		gm.panels = new GameObject[] { Show(pause.gameObject), Show(promo.gameObject) };
		Show(Make<DialogController>("Dialog", true).gameObject);

		// The hunt: animals come in at z 30 and walk towards z 0.
		Make("Player", true, 0, -10, "Player");
		foreach (string marker in new[] { "TargetPoint", "Targetfront", "TargetRight", "TargetLeft", "TargetPoint2" })
			Make(marker, true, marker == "TargetRight" ? 30 : marker == "TargetLeft" ? -30 : 0, marker == "TargetPoint2" ? 90 : 0, marker);
		BearSpawner spawner = Make<BearSpawner>("BearSpawner", true);
		spawner.spawnPoints = new Transform[3];
		spawner.disableRenderers = new MeshRenderer[3];
		for (int i = 0; i < 3; i++) {
			spawner.disableRenderers[i] = Make<MeshRenderer>("SpawnPoint" + i, true, i * 10 - 10, 30);
			spawner.spawnPoints[i] = spawner.disableRenderers[i].transform;
		}
		NormalAI bear = Animal<NormalAI>("Bear");
		bear.life = 20;
		bear.speed = 1;
		MeleDino dino = Animal<MeleDino>("Dino");
		dino.life = 20;
		dino.speed = 2;
		NormalStageAI deer = Animal<NormalStageAI>("Deer");
		deer.life = 20;
		deer.speed = 1;
		// Index 0 is the bear, 1 the dino and 2 the deer.
		spawner.enemyPrefabs = new GameObject[] { bear.gameObject, dino.gameObject, deer.gameObject };
		play.bearSpawner = spawner;

		// The race and the other pieces, away from the hunt at x 1000.
		Make<CarSpinController>("Car", true, 1000, -50);
		// Racer has the COLTOP tag and a collider, so a command argument of Racer hands that
		// collider to trigger handlers.
		GameObject racer = Make("Racer", true, 1000, 0, "COLTOP");
		racer.AddComponent<CapsuleCollider>();
		racer.AddComponent<DirectionController>();
		gm.checkPoints = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			CheckPoint checkPoint = Make<CheckPoint>("CheckPoint" + i, true, 1000, 20 * i + 20);
			checkPoint.checkPointNo = i;
			gm.checkPoints[i] = checkPoint.gameObject;
		}
		gm.NextCheckPoint = gm.checkPoints[0];
		Make<FlagController>("Flag", true, 1000, 10).SCORE = 10;
		Show(Make<ChooseColor>("ColorLabel", true).gameObject).AddComponent<UILabel>();
		Make<AnimatorTestController>("Rig", true, 1000, -100).gameObject.AddComponent<Animator>();

		// Activated in creation order, so GameManager wakes first and sets Instance before any
		// later script's Awake or OnEnable.
		foreach (GameObject go in shown)
			go.SetActive(true);
	}
}
