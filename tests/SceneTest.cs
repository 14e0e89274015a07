using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's Startup scene afresh and drives it as the example does.
public abstract class SceneTest {

	protected GameManager gm;

	public SceneTest () {
		Load();
		Program.Run(0.02f);
	}

	protected void Load () {
		Time.timeScale = 1;
		Program.Register();
		Application.LoadLevel("Startup");
		gm = GameManager.Instance;
	}

	protected static void Do (params string[] lines) {
		foreach (string line in lines)
			Program.Command(line);
	}

	protected static bool Shown (string name) {
		return GameObject.Find(name) != null;
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static void Play () {
		Do("MainMenu OnPlayButtonClick", "CharacterSelect OnNextButtonClicked", "GameObjective OnPlayButtonClicked");
	}

	// An animal as the spawner makes it, from prefab 0 bear, 1 charging animal, 2 deer.
	protected static GameObject Spawn (int prefab, float x, float z) {
		BearSpawner spawner = Find("BearSpawner").GetComponent<BearSpawner>();
		return (GameObject)UnityEngine.Object.Instantiate(spawner.enemyPrefabs[prefab], new Vector3(x, 0, z), Quaternion.identity);
	}
}
