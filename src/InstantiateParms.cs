using UnityEngine;

/// <summary>
/// The shared race inputs, and the running total of the flag scores.
/// </summary>
public class InstantiateParms : MonoBehaviour {

	public static InstantiateParms Instance;

	public float ForwardValue;
	public float ReverseValue;
	public float BrakeValue;

	public ScoreController scoreController;
	int totalScore;

	void Awake () {
		Instance = this;
	}

	public void ShowScore(int score){
		totalScore += score;
		scoreController.ShowScore(totalScore.ToString());
	}
}
