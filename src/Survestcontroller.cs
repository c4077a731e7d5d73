using UnityEngine;

public class Survestcontroller : MonoBehaviour {
	public static int score;
	void Start () {
		score = 0;
	}
	void Update () {
		// While the score is locked, highscores_1 keeps the larger of the saved value and this
		// run's score.
		if(Movement.lockscore)
			PlayerPrefs.SetInt("highscores_1", System.Math.Max(PlayerPrefs.GetInt("highscores_1"), score));
	}
}
