using UnityEngine;

/// <summary>
/// Keeps the level's score and the best score, which the mission complete dialog shows.
/// </summary>
public class ScoreController : MonoBehaviour
{
		public int currentScore;
		public int bestScore;
		private GameManagerNew gameManagerC;
		
		void Start ()
		{
				gameManagerC = GameObject.Find ("Main Camera").GetComponent<GameManagerNew> ();
				bestScore = PlayerPrefs.GetInt ("bestScore", 0);
		}
		
		void Update ()
		{
				// The gunner raises isScoreUpdate on each scoring hit; the flag is cleared once the
				// score is taken.
				if (gameManagerC.isScoreUpdate) {
						currentScore = gameManagerC.score;
						gameManagerC.isScoreUpdate = false;
						if (currentScore > bestScore) {
								bestScore = currentScore;
								PlayerPrefs.SetInt ("bestScore", bestScore);
						}
				}
		}
}
