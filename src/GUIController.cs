/*
 * Draws the in-game HUD and the pause, level-complete and level-fail dialogs with immediate-mode
 * GUI, and keeps game time and audio in step with those states. Other code raises isLevelComplete
 * or isLevelFail, and Escape or the pause button toggles isPause. Update runs the level timer and
 * mutes audio while any dialog is up. OnGUI lays out the kill counter and pause button, then draws
 * at most one dialog per frame. Each dialog sets Time.timeScale to 0 every frame it is shown.
 * Every button that leaves a dialog resets the flag and restores timeScale to 1 before any scene
 * load, because timeScale carries over into the next scene.
 */
using UnityEngine;
public class GUIController : MonoBehaviour
{
		public GUISkin ButtonSkin;
		public GUIStyle fontStyle;
		/// <summary>
		/// Both values are computed when the component is created, using integer division of
		/// Screen.width.
		/// </summary>
		private float ButtonWidth = Screen.width / 10;
		private float ButtonHeight = Screen.width / 10;
		private GameObject gameManager;
		public bool isPause = false;
		public bool isLevelComplete = false;
		public bool isLevelFail = false;
		/// <summary>
		/// Each button has three rects: the live one read by GUI.Button, a Normal size and a
		/// slightly larger, shifted Hover size. HoverControl copies one of the last two into the
		/// live rect.
		/// </summary>
		private Rect pauseDialogue, missionCompDialogue, missionFailDialogue;
		private Rect PauseRect;
		private Rect PauseRectNormal;
		private Rect PauseRectHover;
		private Rect CameraRect;
		private Rect CameraRectNormal;
		private Rect CameraRectHover;
		private Rect MainRect;
		private Rect MainRectNormal;
		private Rect MainRectHover;
		private Rect ResumeRect;
		private Rect ResumeRectNormal;
		private Rect ResumeRectHover;
		private Rect ReplayRect;
		private Rect ReplayRectNormal;
		private Rect ReplayRectHover;
		private Rect replayRectMC;
		private Rect replayRectMCNormal;
		private Rect replayRectMCHover;
		private Rect mainRectMC;
		private Rect mainRectMCNormal;
		private Rect mainRectMCHover;
		private Rect nextRectMC;
		private Rect nextRectMCNormal;
		private Rect nextRectMCHover;
		private Rect MainRectGO;
		private Rect MainRectNormalGO;
		private Rect MainRectHoverGO;
		private Rect ReplayRectGO;
		private Rect ReplayRectNormalGO;
		private Rect ReplayRectHoverGO;
		/// <summary>
		/// Seconds of play since the first shot. It is shown on the level-complete dialog.
		/// </summary>
		private float timeTaken;
		/// <summary>
		/// These flags keep each dialog's interstitial ad to one request per showing, even though
		/// the dialog methods run on every OnGUI call.
		/// </summary>
		private bool isPauseAds = true;
		private bool isLevelCompleteAds = true;
		private bool isLevelFailAds = true;
		public float accuracy;
		private ScoreController scoreController;
		private GameManagerNew gameManagerC;
		void Start ()
		{
				isLevelCompleteAds = true;
				isLevelFailAds = true;
				// This lookup and the "Main Camera" lookup below require those objects to exist in
				// the scene; Start dereferences their components without checking.
				scoreController = GameObject.Find ("ScoreController").GetComponent<ScoreController> ();
				fontStyle.font = Resources.Load ("cambriab")as Font;
				fontStyle.normal.textColor = Color.yellow;
				if (Application.loadedLevel == 1 || Application.loadedLevel == 7) {
						fontStyle.normal.textColor = Color.white;
				}
				fontStyle.fontSize = 20;
				timeTaken = 0;
				gameManager = GameObject.Find ("Main Camera");
				gameManagerC = gameManager.GetComponent<GameManagerNew> ();
				ButtonSizeSetting ();
		}
		
		void Update ()
		{
				// The timer runs only after the "FirstFire" pref is 1 and while no dialog is open
				// and no level is loading, so paused time is not counted.
				if (PlayerPrefs.GetInt ("FirstFire", 0) == 1 && !isPause && !isLevelFail && !isLevelComplete && !Application.isLoadingLevel) {
						timeTaken += Time.deltaTime;
				}
				// These two conditions are exclusive, so exactly one sets AudioListener.pause each
				// frame. Sound is on only when the "sound" pref is 1 and no dialog is shown.
				if (PlayerPrefs.GetInt ("sound", 1) == 1 && !isPause && !isLevelComplete && !isLevelFail) {
						AudioListener.pause = false;
				}
				if (PlayerPrefs.GetInt ("sound", 1) == 0 || isPause || isLevelComplete || isLevelFail) {
						AudioListener.pause = true;
				}
				if (Input.GetKeyDown (KeyCode.Escape)) {
						isPause = !isPause;
						// Pausing does not set timeScale here; GamePause sets it to 0 on the next
						// OnGUI. Unpausing must restore it directly, because GamePause stops
						// running.
						if (isPause == false) {
								Time.timeScale = 1;						
						}
				}
				if (Application.isLoadingLevel) {
						Loading ();
				}
		}
		
		void OnGUI ()
		{
				HoverControl ();
				// The text colour is reset on every call because LevelComplete switches it to
				// white for its labels.
				fontStyle.normal.textColor = Color.yellow;
				if (Application.loadedLevel == 1 || Application.loadedLevel == 7) {
						fontStyle.normal.textColor = Color.white;
				}
				if (!isLevelComplete && !isLevelFail && !isPause) {
					int killed = gameManagerC.totalEnemiesKilled;
					// The label adds both counters for its total. With totalEnemies 3 and
					// totalEnemiesKilled 2 it reads "Killed:2/5".
					int total = gameManagerC.totalEnemies+gameManagerC.totalEnemiesKilled;
					GUI.Label (new Rect (Screen.width * 0.5f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.2f), "Killed:"+killed+"/"+total, fontStyle);
				}
				// The pause button exists only while no dialog is open. While paused, the dialog's
				// own buttons are the only way out apart from Escape.
				if (!isLevelComplete && !isLevelFail && !isPause && GUI.Button (PauseRect, string.Empty, ButtonSkin.customStyles [4])) {
						isPause = !isPause;
						if (isPause == false) {
								Time.timeScale = 1;
								AudioListener.pause = false;
						} else {
								AudioListener.pause = true;
						}
				}
				// If several flags are set at once, pause wins over complete, and complete wins
				// over fail.
				if (isPause) {
						GamePause ();
				} else if (isLevelComplete) {
						LevelComplete ();
				} else if (isLevelFail) {
						LevelFail ();
				}
		}
		
		/// <summary>
		/// All sizes are fractions of the screen, read once in Start, so the layout does not follow
		/// later resolution changes. Several heights scale with Screen.width so that the buttons
		/// keep their aspect ratio.
		/// </summary>
		void ButtonSizeSetting ()
		{
				pauseDialogue = new Rect (
			Screen.width * 0.2f,
			Screen.height * 0.05f,
			Screen.width * 0.6f,
			Screen.width * 0.52f
				);
				missionCompDialogue = new Rect (
			Screen.width * 0.14f,
			Screen.height * 0.05f,
			Screen.width * 0.7f,
			Screen.width * 0.52f
				);
				missionFailDialogue = new Rect (
			Screen.width * 0.2f,
			Screen.height * 0.05f,
			Screen.width * 0.6f,
			Screen.width * 0.52f
				);
				PauseRectNormal = new Rect (
			Screen.width * 0.9f,
			Screen.height * 0.02f,
			Screen.width * 0.09f,
			Screen.width * 0.09f
				);
				PauseRectHover = new Rect (
			Screen.width * 0.89f,
			Screen.height * 0.01f,
			Screen.width * 0.1f,
			Screen.width * 0.1f
				);
				CameraRectNormal = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.33f,
			Screen.width * 0.2f,
			Screen.height * 0.14f
				);
				CameraRectHover = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.32f,
			Screen.width * 0.2f,
			Screen.height * 0.14f
				);
				ResumeRectNormal = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.33f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				ResumeRectHover = new Rect (
			Screen.width * 0.39f,
			Screen.height * 0.32f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				ReplayRectNormal = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.50f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				ReplayRectHover = new Rect (
			Screen.width * 0.39f,
			Screen.height * 0.49f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				MainRectNormal = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.67f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				MainRectHover = new Rect (
			Screen.width * 0.39f,
			Screen.height * 0.66f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				replayRectMCNormal = new Rect (
			Screen.width * 0.18f,
			Screen.height * 0.66f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				replayRectMCHover = new Rect (
			Screen.width * 0.17f,
			Screen.height * 0.65f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				mainRectMCNormal = new Rect (
			Screen.width * 0.385f,
			Screen.height * 0.66f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				mainRectMCHover = new Rect (
			Screen.width * 0.375f,
			Screen.height * 0.65f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				nextRectMCNormal = new Rect (
			Screen.width * 0.59f,
			Screen.height * 0.66f,
			Screen.width * 0.20f,
			Screen.width * 0.08f
				);
				nextRectMCHover = new Rect (
			Screen.width * 0.58f,
			Screen.height * 0.65f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				ReplayRectNormalGO = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.37f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				ReplayRectHoverGO = new Rect (
			Screen.width * 0.39f,
			Screen.height * 0.36f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
				MainRectNormalGO = new Rect (
			Screen.width * 0.4f,
			Screen.height * 0.58f,
			Screen.width * 0.2f,
			Screen.width * 0.08f
				);
				MainRectHoverGO = new Rect (
			Screen.width * 0.39f,
			Screen.height * 0.57f,
			Screen.width * 0.21f,
			Screen.width * 0.09f
				);
		}
		
		void HoverControl ()
		{
				// Input.mousePosition has its origin at the bottom-left, while GUI rects use the
				// top-left, so y is flipped before the hit tests.
				Vector2 mousePos = new Vector2 (
			Input.mousePosition.x,
			Screen.height - Input.mousePosition.y
				);
				// Every rect follows the same rule. With a touch inside, it grows to Hover. With
				// no touches, it returns to Normal. With a touch elsewhere, it keeps its current
				// size. Before the first call every live rect is empty, so the first frame sets
				// them to Normal.
				if (PauseRect.Contains (mousePos) && Input.touchCount > 0) {
						PauseRect = PauseRectHover;
				} else if (Input.touchCount <= 0) {
						PauseRect = PauseRectNormal;
				}
				if (CameraRect.Contains (mousePos) && Input.touchCount > 0) {
						CameraRect = CameraRectHover;
				} else if (Input.touchCount <= 0) {
						CameraRect = CameraRectNormal;
				}
				if (MainRect.Contains (mousePos) && Input.touchCount > 0) {
						MainRect = MainRectHover;
				} else if (Input.touchCount <= 0) {
						MainRect = MainRectNormal;
				}
				if (ResumeRect.Contains (mousePos) && Input.touchCount > 0) {
						ResumeRect = ResumeRectHover;
				} else if (Input.touchCount <= 0) {
						ResumeRect = ResumeRectNormal;
				}
				if (ReplayRect.Contains (mousePos) && Input.touchCount > 0) {
						ReplayRect = ReplayRectHover;
				} else if (Input.touchCount <= 0) {
						ReplayRect = ReplayRectNormal;
				}
				if (replayRectMC.Contains (mousePos) && Input.touchCount > 0) {
						replayRectMC = replayRectMCHover;
				} else if (Input.touchCount <= 0) {
						replayRectMC = replayRectMCNormal;
				}
				if (mainRectMC.Contains (mousePos) && Input.touchCount > 0) {
						mainRectMC = mainRectMCHover;
				} else if (Input.touchCount <= 0) {
						mainRectMC = mainRectMCNormal;
				}
				
				if (nextRectMC.Contains (mousePos) && Input.touchCount > 0) {
						nextRectMC = nextRectMCHover;
				} else if (Input.touchCount <= 0) {
						nextRectMC = nextRectMCNormal;
				}
				if (MainRectGO.Contains (mousePos)  && Input.touchCount > 0) {
						MainRectGO = MainRectHoverGO;
				} else if (Input.touchCount <= 0) {
						MainRectGO = MainRectNormalGO;
				}
				if (ReplayRectGO.Contains (mousePos) && Input.touchCount > 0) {
						ReplayRectGO = ReplayRectHoverGO;
				} else if (Input.touchCount <= 0) {
						ReplayRectGO = ReplayRectNormalGO;
				}
		}
		
		void Loading ()
		{
				// The indicator is restarted on every Update call while a level loads.
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator ();
		}
		
		void GamePause ()
		{
				// The flag is cleared after the first frame so the ad is requested once per pause.
				// Main and Resume set it back; Replay leaves it false.
				if (isPauseAds) {
						Chartboost.CBBinding.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
						Chartboost.CBBinding.showInterstitial ("Default");
						print ("chartbost");
						isPauseAds = false;
				}
				// This is set on every frame the dialog is drawn, which keeps the game frozen even
				// if another path changed timeScale.
				Time.timeScale = 0;
				GUI.Box (pauseDialogue, string.Empty, ButtonSkin.customStyles [5]);
				if (GUI.Button (MainRect, string.Empty, ButtonSkin.customStyles [6])) {
						isPause = false;
						Time.timeScale = 1;
						isPauseAds = true;
						Application.LoadLevel (0);
				}
				if (GUI.Button (ResumeRect, string.Empty, ButtonSkin.customStyles [7])) {
						isPause = false;
						Time.timeScale = 1;
						isPauseAds = true;
				}
				if (GUI.Button (ReplayRect, string.Empty, ButtonSkin.customStyles [8])) {
						isPause = false;
						Time.timeScale = 1;
						// This reloads by scene name, while the other dialogs reload by build
						// index.
						Application.LoadLevel (Application.loadedLevelName);
				}
		}
		
		void LevelComplete ()
		{
				if (isLevelCompleteAds) {
						HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
						HZInterstitialAd.show ();
						isLevelCompleteAds = false;
						print ("heyzapads");
				}
				Time.timeScale = 0;
				GUI.Box (missionCompDialogue, string.Empty, ButtonSkin.customStyles [9]);
				float enemyKilled = gameManager.GetComponent<GameManagerNew> ().totalEnemiesKilled;
				float bulletFired = gameManager.GetComponent<GameManagerNew> ().totalBulletsFired;
				// For example, 8 kills from 10 bullets gives 80. The value is stored in the public
				// field as well as shown.
				accuracy = (enemyKilled / bulletFired) * 100;
				string time;
				float currentScore = scoreController.GetComponent<ScoreController> ().currentScore;
				float bestScore = scoreController.GetComponent<ScoreController> ().bestScore;
				// Under a minute shows whole seconds, so 45.3 shows "45 secs". Otherwise it shows
				// decimal minutes, so 90 shows "1.5 mins".
				if (timeTaken < 60) {
						time = timeTaken.ToString ("F0") + " secs";
				} else {
						time = (timeTaken / 60).ToString ("F1") + " mins";
				}
				// Multiplying by 1 leaves the shown score equal to currentScore.
				int bonus = 1;
				fontStyle.normal.textColor = Color.white;
				GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.32f, Screen.width * 0.3f, Screen.width * 0.2f), "Bullets Fired: " + bulletFired, fontStyle);
				GUI.Label (new Rect (Screen.width * 0.52f, Screen.height * 0.32f, Screen.width * 0.3f, Screen.width * 0.2f), "Enemies Killed: " + enemyKilled, fontStyle);
				GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.width * 0.2f), "Accuray: " + accuracy.ToString ("F1") + "%", fontStyle);
				GUI.Label (new Rect (Screen.width * 0.52f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.width * 0.2f), "Time: " + time, fontStyle);
				GUI.Label (new Rect (Screen.width * 0.23f, Screen.height * 0.58f, Screen.width * 0.3f, Screen.width * 0.2f), "Score: " + currentScore * bonus, fontStyle);
				GUI.Label (new Rect (Screen.width * 0.52f, Screen.height * 0.58f, Screen.width * 0.3f, Screen.width * 0.2f), "Best: " + bestScore, fontStyle);
				if (GUI.Button (replayRectMC, string.Empty, ButtonSkin.customStyles [8])) {
						isLevelComplete = false;
						Time.timeScale = 1;
						Application.LoadLevel (Application.loadedLevel);
				}
				if (GUI.Button (mainRectMC, string.Empty, ButtonSkin.customStyles [6])) {
						isLevelComplete = false;
						Time.timeScale = 1;
						Application.LoadLevel (0);
				}
				if (GUI.Button (nextRectMC, string.Empty, ButtonSkin.customStyles [18])) {
						isLevelComplete = false;
						Time.timeScale = 1;
						int currentLevel=Application.loadedLevel;
						// This marks the finished scene index in prefs. For example, finishing
						// scene 3 sets "level3" to 1 and then loads scene 4 by build order.
						PlayerPrefs.SetInt ("level"+currentLevel, 1);
						Application.LoadLevel (Application.loadedLevel + 1);
				}

		}
		void LevelFail ()
		{
				// As with the complete dialog, the ad is requested once on the first frame. This
				// flag is not reset here, so a new instance is needed before it can show again.
				if (isLevelFailAds) {
						HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
						HZInterstitialAd.show ();
						isLevelFailAds = false;
						print ("heyzapads");
				}
				Time.timeScale = 0;
				GUI.Box (missionFailDialogue, string.Empty, ButtonSkin.customStyles [10]);
				if (GUI.Button (MainRectGO, string.Empty, ButtonSkin.customStyles [6])) {
						isLevelFail = false;
						Time.timeScale = 1;
						Application.LoadLevel (0);
				}
				if (GUI.Button (ReplayRectGO, string.Empty, ButtonSkin.customStyles [8])) {
						isLevelFail = false;
						Time.timeScale = 1;
						Application.LoadLevel (Application.loadedLevel);
				}
		}




}
