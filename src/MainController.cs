/*
 * Runs one round of a falling-object catching game: it sets up the level, tracks the score and
 * clock, handles taps, and decides between revival, game over and level cleared. Start reads the
 * static level settings and builds the level through SetLevelInTime. SetLevelInTime colours the
 * falling-object pools, lays out two rows of twelve floor bars with SetDownThemeInTime, hands the
 * layout to fallControll and sets the state to Active. While Active, Update advances the clock,
 * and each tap swaps which colour sits on which floor segment. Other components report catches
 * through CaughtOneElement and misses through ElementWasWrong, which chooses the ending dialog
 * after a short delay.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

using UnityEngine.UI;

/// <summary>
/// Only Active lets the clock run and input act; this class sets Revival, ClickDisabled, GameOver,
/// Paused and Unpausing to block input while dialogs, countdowns or bar animations play.
/// </summary>
public enum StateOfTheGame{ Disabled, Active, ClickDisabled, Revival, GameOver, Paused, Unpausing}

public class MainController : MonoBehaviour {

	public Camera HudCamera;
	public SoundControlChicken soundCtrl;

	public  StateOfTheGame currentStateofGame;
	public List<LevelConfiguration> levels;

	public FallingControll fallControll;
	Komunikacija communication;
	
	List<int> unlockedWorlds;

	/// <summary>
	/// These statics keep their values across scene loads and are shared with other classes, so
	/// Start reads s_activeLevel and s_isEndlessLevel as they stand and resets the rest.
	/// </summary>
	public static float s_mainSpeedOfFalling = 0.05f;
	public static int s_activeLevel;
	public static int s_numberOfCaughtElements;
	public static bool s_isEndlessLevel = true;
	public static int s_difficultyOfCurrentLevel = 1;
	/// <summary>
	/// Advanced in Update only while Active, so pauses, the resume countdown and revival do not use
	/// up a timed level's clock.
	/// </summary>
	public static float s_secondsPassed;
	public static float s_secondsLeft;
	float startSeconds;



	public TextMesh numberOfCaughtText;
	public TextMesh timeElapsedText;

	/// <summary>
	/// Start forces this back to false and turns off previewElements.
	/// </summary>
	public bool enablePreview;
	public GameObject[] previewElements;
	public ActiveObjectsHolder activeHolder;

	public GameObject timedHUD;
	public GameObject chickenHUD;
	public TypeOfRevival revivalType;



	[HeaderAttribute("GeneralStuff")]
	string rez2dKamera =string.Empty;
	public bool testRevive = true;
	
	
	/// <summary>
	/// Inspector slider limited to 1 through 40.
	/// </summary>
	[RangeAttribute(1, 40)]
	public int lvlForPreview = 1;	

	float leftSideX;
	float rightSideX;
	float ofsetWidth;
	[Header("DownStuffSetup")]
	public float widthOfPlayField = 4.83f;

	/// <summary>
	/// Each array needs at least twelve entries, because every loop below indexes 0 through 11.
	/// </summary>
	public Transform[] color1DownObjects;
	public Transform[] color2DownObjects;
	/// <summary>
	/// Tells which colour pool fills the first segment of levelConfig; each tap flips it, so the
	/// two colours trade places on the floor.
	/// </summary>
	bool isFirstColor = true;
	
	[Header("UpperStuffSetup")]
	public DropObjectsPool size1Color1Pool;
	public DropObjectsPool size2Color1Pool;
	public DropObjectsPool size3Color1Pool;
	
	public DropObjectsPool size1Color2Pool;
	public DropObjectsPool size2Color2Pool;
	public DropObjectsPool size3Color2Pool;

	//-------- means we died, try stuff
	bool isFirstDeath = true;
	/// <summary>
	/// Name of the last button pressed, kept so ButtonAnim can find it again.
	/// </summary>
	string pom = string.Empty;
	
	//variables for game dialog(win/lose etc)
	public GameplayDialogsControl gameDialogs;
	public TextMesh lastScoreTXT;
	public TextMesh highScoreTXT;
	public TextMesh CoinsScoreTXT;
	public GameObject hud;
	public xmlParserCatchTheChicken xmlParser;

	public GameObject waveObject;

	/// <summary>
	/// Set once the goal is reached and never reset here, so the cleared effect and its sound play
	/// at most once per instance.
	/// </summary>
	bool levelClearedShown;
	public GameObject levelClearedEffect;
	public GameObject tutorialMessage;
	public GameObject nameOfLevelMessage;
	public TextMesh textLevelName;

	float currentSpeed;
	public GameObject countingGame;

	/// <summary>
	/// Returns true only when the KupioIgru key is absent and Komunikacija reports a video ad; it
	/// then sets revivalType to WatchingVideo as a side effect.
	/// </summary>
	bool CheckRevivalMethods ()
	{
		if (PlayerPrefs.HasKey ("KupioIgru")) {
			return false;		
		}

		if (Komunikacija.imaVideoReklame) {//play video ad to revive the game
			revivalType = TypeOfRevival.WatchingVideo;
			return true;
				}

		Debug.Log ("ovde ispitaj da li ima video ili ako nema da li moze nesto drugo da odradi(tweet, like, subsc., invite etc");
		return false;
	}


	/// <summary>
	/// Called on a miss, with the colour of the bar that was touched. result is true when a
	/// non-endless level's goal was already met, so a miss after a catch goal or the full time
	/// counts as a clear and not a loss. Example: numberToReach 30 and 32 caught gives result true
	/// and ShowLevelCleared one second later.
	/// </summary>
	public void ElementWasWrong (bool steptOnFirstColor)
	{
		bool result = false;
		StartCoroutine ("DeathSounds");
	
		// Stops new drops and freezes the ones already falling before any dialog appears.
		fallControll.gameObject.SetActive (false);
		activeHolder.DisableFalling ();
		
		activeHolder.ReturnAllToParent ();

	
		if (s_isEndlessLevel) {
			result = false;
		} else if (levels [s_activeLevel].type == TypeOfLevel.CountElements) {
			if (levels [s_activeLevel].numberToReach <= s_numberOfCaughtElements) {
				result = true;	
			}	
		} else if (levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
			if (levels [s_activeLevel].timeToLast <= s_secondsPassed) {
				result = true;	
			}	
		}

		// Revival is offered only when the goal is not met, no KupioIgru key exists and an ad is
		// available; the floor is lowered and dialog 3 opens one second later.
		if (isFirstDeath && CheckRevivalMethods () && !result && !PlayerPrefs.HasKey ("KupioIgru")) {
			currentStateofGame = StateOfTheGame.Revival;
			if (!testRevive) {
				isFirstDeath = false;	
			}
			
			StartCoroutine ("RemoveDownStuff", steptOnFirstColor);
			Invoke ("ShowReviveDialog", 1.0f);

		} else {
			Debug.Log ("ovde ispitaj da li je presao granicu i ukljuci game over ili cleared");
			
			if (s_isEndlessLevel) {
				Invoke ("ShowGameOver", 1.0f);	
			} else if (levels [s_activeLevel].type == TypeOfLevel.CountElements) {
				
				if (levels [s_activeLevel].numberToReach <= s_numberOfCaughtElements) {
					Debug.Log ("presao je granicu pilica bravo");
					Invoke ("ShowLevelCleared", 1.0f);	
				} else {
					Invoke ("ShowGameOver", 1.0f);
				}
				
			}else if (levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
				
				if (levels [s_activeLevel].timeToLast <= s_secondsPassed) {
					Debug.Log ("presao je granicu vremena bravo");
					Invoke ("ShowLevelCleared", 1.0f);	
				} else {
						Invoke ("ShowGameOver", 1.0f);
				}
				
			}

			// ClickDisabled blocks input while the bars drop, and ShowDeath then moves the state
			// to GameOver.
			currentStateofGame = StateOfTheGame.ClickDisabled;
			StartCoroutine ("ShowDeath", steptOnFirstColor);
		}
	}

	/// <summary>
	/// Lowers the touched colour's twelve bars first, 0.02 s apart, pauses 0.1 s, then lowers the
	/// other colour's. The whole sequence takes about 0.24 + 0.1 + 0.24 = 0.58 s.
	/// </summary>
	IEnumerator RemoveDownStuff (bool steptOnFirstColor)
	{
		if (steptOnFirstColor) {
			for (int i = 0; i<12; i++) {
								color1DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
								yield return new WaitForSeconds (0.02f);
			}

			yield return new WaitForSeconds (0.1f);
			for (int i = 0; i<12; i++) {
								color2DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
								yield return new WaitForSeconds (0.02f);
			}
		} else {
			for (int i = 0; i<12; i++) {
								color2DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
								yield return new WaitForSeconds (0.02f);
			}

			yield return new WaitForSeconds (0.1f);
			for (int i = 0; i<12; i++) {
								color1DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
								yield return new WaitForSeconds (0.02f);
			}
		}
	}
	
	/// <summary>
	/// Hides the HUD, saves a new high score under ScoreChicken only if this run beat it, and adds
	/// this run's catches to the coin total under brojKoina. It sends the high score, not this
	/// run's score, to the Komunikacija object if one exists. Dialog 9 is for endless play, 6 for
	/// count levels, and 5 for any other level type.
	/// </summary>
	public void ShowGameOver ()
	{
		hud.SetActive (false);

		int oldScore = PlayerPrefs.GetInt ("ScoreChicken", 0);
		int currentScore = s_numberOfCaughtElements;
		if (currentScore > oldScore) {
			oldScore = currentScore;
			PlayerPrefs.SetInt ("ScoreChicken", oldScore);
		}
		
		lastScoreTXT.text = currentScore.ToString () + "PT";
		highScoreTXT.text = oldScore.ToString () + "PT";
		
		CoinsScoreTXT.text = currentScore.ToString ();
		int previousCoins = PlayerPrefs.GetInt ("brojKoina");
		int totalCoins = previousCoins + currentScore;
		
		
		PlayerPrefs.SetInt ("brojKoina", totalCoins);
		int Korona = oldScore;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaChicken", Korona);	
		}
		
		if (s_isEndlessLevel) {
			gameDialogs.EnableDialog (9);					
		} else if (levels [s_activeLevel].type == TypeOfLevel.CountElements) {
			gameDialogs.EnableDialog (6);			
		} else {
			gameDialogs.EnableDialog (5);
			
		}
		
	}
	
	/// <summary>
	/// Levels are grouped five to a world. Example: s_activeLevel 7 gives world 2, level 3, stored
	/// under ProgressWorld2 only if that value is not already higher.
	/// </summary>
	public void ShowLevelCleared ()
	{
		PlayerPrefs.SetInt ("TopLevel", s_activeLevel);
		int currentWorld = s_activeLevel / 5 + 1;
		int currentLevelInWorld = s_activeLevel % 5 + 1; 
		int currentTopLevel = PlayerPrefs.GetInt ("ProgressWorld" + currentWorld.ToString (), 0);
		
		if (currentTopLevel <= currentLevelInWorld) {
			PlayerPrefs.SetInt ("ProgressWorld" + currentWorld.ToString (), currentLevelInWorld);	
			Debug.Log ("-------podesava: ProgressWorld" + currentWorld.ToString () + " na: " + currentLevelInWorld.ToString ());
		}
		
		// The last level of a world (index 4, 9 or 14) unlocks the next world: index 4 unlocks 1
		// and index 14 unlocks 3. Index 19 and later unlock nothing here.
		if ((s_activeLevel + 1) % 5 == 0 && s_activeLevel < 15) {
			int worldUnlock = (s_activeLevel + 1) / 5; //which world we unlock
			if (GeneralPreferences.unlockedWorlds != null) {
				GeneralPreferences.unlockedWorlds.Add (worldUnlock);	
			}
			
			PlayerPrefs.SetString ("worldUnlocked" + worldUnlock.ToString (), "aaa");		
		}
		
		if (levels [s_activeLevel].type == TypeOfLevel.CountElements) {
			gameDialogs.EnableDialog (8);			
		} else {
			gameDialogs.EnableDialog (7);	//timed level
		}
		
	}

	public void ShowReviveDialog ()
	{
		gameDialogs.EnableDialog (3);	
	}

	/// <summary>
	/// Rebuilds the current level's floor and resumes play; the catch count and clock are not
	/// reset, so the run continues where it stopped.
	/// </summary>
	public void ReviveTheGame ()
	{
		Debug.Log ("Oziveo je");
		StartCoroutine ("SetLevelInTime", s_activeLevel);
	}
	
	/// <summary>
	/// Same as ReviveTheGame but after a two-second wait.
	/// </summary>
	IEnumerator Revive ()
	{
		yield return new WaitForSeconds (2.0f);
		StartCoroutine ("SetLevelInTime", s_activeLevel);
		
	}

	/// <summary>
	/// Waits for the bars to finish dropping before setting GameOver, so the state changes only
	/// after the animation.
	/// </summary>
	IEnumerator ShowDeath (bool steptOnFirstColor)
	{
		yield return StartCoroutine ("RemoveDownStuff", steptOnFirstColor);
		
		currentStateofGame = StateOfTheGame.GameOver;
	}

	/// <summary>
	/// Shows text entry 48 from xmlParser followed by the wave number for two seconds.
	/// </summary>
	IEnumerator ShowWave (int wave)
	{
		string waveTXT = this.xmlParser.VratiTextCatchTheChicken (48);
		this.waveObject.transform.GetChild (0).GetComponent<TextMesh> ().text = waveTXT + " " + wave.ToString ();
		waveObject.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		waveObject.SetActive (false);
	}
	
	//for caught one element
	public void CaughtOneElement ()
	{
		// Every fifth catch raises difficulty and adds speedStep × difficulty × 0.000003 to the
		// fall speed. Example: speedStep 10 and difficulty moving from 50 to 51 adds 10 × 51 ×
		// 0.000003 = 0.00153.
		s_numberOfCaughtElements++;
		
		//curve of gravity go up - pseudo running 
		if (s_numberOfCaughtElements % 5 == 0) {
			s_difficultyOfCurrentLevel++;
			s_mainSpeedOfFalling += levels [s_activeLevel].speedStep * (s_difficultyOfCurrentLevel * 3.0f * 0.000001f);			
			
		}
		
		// In endless play every twentieth catch starts a new wave (20 catches shows wave 2, 40
		// shows wave 3) and jumps to a random level index from 0 to 39, so levels needs at least
		// 40 entries.
		if (s_numberOfCaughtElements % 20 == 0 && s_isEndlessLevel) {
			StartCoroutine (ShowWave (s_numberOfCaughtElements / 20 + 1));
			
			s_activeLevel = UnityEngine.Random.Range (0, 40);
			StartCoroutine ("SwitchLevel", s_activeLevel);
		}
		
		if (s_isEndlessLevel) {
			numberOfCaughtText.text = s_numberOfCaughtElements.ToString ();
		} else if (levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
			// Reaching the goal here only starts the cleared effect; the level ends on the next
			// miss, when ElementWasWrong sees the goal met.
			if (s_secondsLeft >= 0.0f) {
				timeElapsedText.text = s_secondsLeft.ToString ("F1");
			} else {
				timeElapsedText.text = "0.0";
				timeElapsedText.color = Color.green;
				ShowLevelClearedRightNow ();
			}
		} else { //CountElements level
			numberOfCaughtText.text = s_numberOfCaughtElements.ToString () + "/" + levels [s_activeLevel].numberToReach;
			
			if (s_numberOfCaughtElements >= levels [s_activeLevel].numberToReach) {
				numberOfCaughtText.color = Color.green;
				ShowLevelClearedRightNow ();
			}
		}
		
	}

	/// <summary>
	/// Guarded by levelClearedShown so repeated calls after the goal play the effect and sound 11
	/// only once.
	/// </summary>
	void ShowLevelClearedRightNow ()
	{
		if (!levelClearedShown) {
			levelClearedShown = true;
			levelClearedEffect.SetActive (true);
			this.soundCtrl.PustiZvuk (11);
		}
	}

	/// <summary>
	/// Run every 0.1 s by InvokeRepeating from Start, so a timed level's countdown shows 0.0 in
	/// green and triggers the cleared effect even when nothing is caught.
	/// </summary>
	void CheckTime ()
	{
		if (!s_isEndlessLevel && levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
			if (s_secondsLeft >= 0.0f) {
				timeElapsedText.text = s_secondsLeft.ToString ("F1");
			} else {
				timeElapsedText.text = "0.0";
				timeElapsedText.color = Color.green;
				ShowLevelClearedRightNow ();
			}
		}
	}
	
	
	//preview all level stuff
	void TurnOffPreview ()
	{
		for (int i=0; i<previewElements.Length; i++) {
			previewElements [i].SetActive (false);
		}
	}

	/// <summary>
	/// The tutorial appears only on the first run ever, because the key it sets is never removed
	/// here; on every run the message is hidden after three seconds.
	/// </summary>
	IEnumerator ShowOnBegining ()
	{
		if (!PlayerPrefs.HasKey ("tutorialShown")) {
			PlayerPrefs.SetString ("tutorialShown", "aaa");
			tutorialMessage.SetActive (true);
			
		}
		
		yield return new WaitForSeconds (1.0f);
		yield return new WaitForSeconds (2.0f);
		tutorialMessage.SetActive (false);
	}
	
	void Start ()
	{
		// Komunikacija may be absent, so communication can stay null and every use is guarded.
		if (GameObject.Find ("Komunikacija") != null) {
			communication = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
			
		}
		
		
		if (communication != null) {
			communication.ProveriVideoReklame ("minigames");
		}

		s_secondsPassed = 0.0f;
		// Uses timeToLast of the level selected before this scene loaded.
		startSeconds = levels [s_activeLevel].timeToLast;
		s_secondsLeft = startSeconds - s_secondsPassed;
		InvokeRepeating ("CheckTime", 0.1f, 0.1f);

		currentStateofGame = StateOfTheGame.ClickDisabled;
		enablePreview = false;
		this.TurnOffPreview ();
		this.soundCtrl.PustiZvuk(9);
		
		
		if (s_isEndlessLevel) {
			StartCoroutine ("ShowOnBegining");
			StartCoroutine ("ShowWave",1);
			SetBackground (TypeOfBackground.EndlessTheme);
			
			s_activeLevel = 0;									
			s_numberOfCaughtElements = 0;
			// Endless play starts at level 0 with difficulty 50, so speed increases are large from
			// the first few catches. Speed is startingSpeed × 0.001, so 50 gives 0.05.
			s_difficultyOfCurrentLevel = 50;
			s_mainSpeedOfFalling = levels [s_activeLevel].startingSpeed * 0.001f;
			this.chickenHUD.SetActive(true);
			// Endless play goes through SwitchLevel, while a normal level calls SetLevelInTime
			// directly; both leave the state at ClickDisabled until the floor is built.
			StartCoroutine ("SwitchLevel", s_activeLevel);
			
		} else {///NOT ENDLESS LEVEL
			StartCoroutine ("ShowOnBegining");
			
			//make the settings for current level
			s_numberOfCaughtElements = 0;
			s_difficultyOfCurrentLevel = levels [s_activeLevel].difficulty;
			s_mainSpeedOfFalling = levels [s_activeLevel].startingSpeed * 0.001f;
			StartCoroutine ("SetLevelInTime", s_activeLevel);
			if (levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
				timedHUD.SetActive (true);
				
			} else {
				this.chickenHUD.SetActive(true);
			}
			
		}
		
		if (s_isEndlessLevel) {
			numberOfCaughtText.text = s_numberOfCaughtElements.ToString ();
			
		} else if (levels [s_activeLevel].type == TypeOfLevel.TimedLevel) {
			
			if (s_secondsLeft >= 0.0f) {
				timeElapsedText.text = s_secondsLeft.ToString ("F1");
			} else {
				timeElapsedText.text = "0.0";
				timeElapsedText.color = Color.green;
			}
			
		} else { //CountElements level
			numberOfCaughtText.text = s_numberOfCaughtElements.ToString () + "/" + levels [s_activeLevel].numberToReach;
			
		}
		
	}


	/// <summary>
	/// Lowers all 24 bars at once, waits one second for their animation, then builds the new level.
	/// </summary>
	IEnumerator SwitchLevel (int lvlNumber)
	{
		//this remove the dow stuff
		for (int i = 0; i<12; i++) {
						color1DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
						color2DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", false);
				}
		yield return new WaitForSeconds (1.0f);
		StartCoroutine ("SetLevelInTime", lvlNumber);
	}
	
	void SetLevel (int lvlNumber)
	{	//this make the level
		
		StartCoroutine ("SetLevelInTime", lvlNumber);
		
	}
	
	/// <summary>
	/// Repaints and hides all 24 floor pieces, recolours the six drop pools, then waits for the
	/// animated layout. Only after that does it copy the layout into fresh arrays on fallControll
	/// and enable it. levelConfigYpositions must be at least as long as levelConfig.
	/// </summary>
	IEnumerator SetLevelInTime (int lvlNumber)
	{
		//first move down stuf
		for (int i = 0; i<12; i++) {
			color1DownObjects [i].GetComponent<ColorFieldPainting> ().PaintFields (levels [lvlNumber].firstColor);
			color2DownObjects [i].GetComponent<ColorFieldPainting> ().PaintFields (levels [lvlNumber].secondColor);

			//deactivate before
			color1DownObjects [i].gameObject.SetActive(false);
			color2DownObjects [i].gameObject.SetActive(false);
				}

		SetUpperTheme1 (levels [lvlNumber].firstColor, levels [lvlNumber].firstChicken);
		SetUpperTheme2 (levels [lvlNumber].secondColor, levels [lvlNumber].secondChicken);
		
		if (!s_isEndlessLevel) {
			SetBackground (levels [lvlNumber].background);
		}
		yield return StartCoroutine (SetDownThemeInTime (levels [lvlNumber].levelConfig, isFirstColor, lvlNumber));
		
		fallControll.levelSetup = new int[levels [lvlNumber].levelConfig.Length];
		fallControll.configYPositions = new float[levels [lvlNumber].levelConfig.Length];
		
		for (int i=0; i<fallControll.levelSetup.Length; i++) {
			fallControll.levelSetup [i] = levels [lvlNumber].levelConfig [i];
			fallControll.configYPositions [i] = levels [lvlNumber].levelConfigYpositions [i];
		}
		
		currentStateofGame = StateOfTheGame.Active;
		fallControll.gameObject.SetActive (true);
	}

	void SetBackground (TypeOfBackground back)
	{
	}

	/// <summary>
	/// Gives all three drop-size pools of the first colour the same colour and chicken type;
	/// SetUpperTheme2 does the same for the second colour.
	/// </summary>
	void SetUpperTheme1 (Color color, TypeOfChicken type)
	{
		this.size1Color1Pool.SetColorOfChildren (color, type);
		this.size2Color1Pool.SetColorOfChildren (color, type);
		this.size3Color1Pool.SetColorOfChildren (color, type);
	}

	void SetUpperTheme2 (Color color, TypeOfChicken type)
	{
		this.size1Color2Pool.SetColorOfChildren (color, type);
		this.size2Color2Pool.SetColorOfChildren (color, type);
		this.size3Color2Pool.SetColorOfChildren (color, type);
	}

	/// <summary>
	/// Waits one frame, then places floor pieces left to right in twelve slots. Each levelConfig
	/// entry is a run of pieces in one colour, and the colour alternates between runs. Example:
	/// width 4.83 gives slots 0.4025 wide, and slot k sits at x = −2.415 + 0.20125 + 0.4025k, so
	/// slot 0 is at −2.21375. A run like {3,4,5} needs at most twelve pieces in total and twelve
	/// per colour.
	/// </summary>
	IEnumerator SetDownThemeInTime (int[] levelConfig, bool firstColor, int level)
	{
		yield return null;
		leftSideX = -widthOfPlayField / 2.0f;
		rightSideX = -leftSideX;
		ofsetWidth = widthOfPlayField / 12.0f;
		int usedColor1 = 0;
		int usedColor2 = 0;
		int numberOfOfsets = 0;
		for (int i=0; i<levelConfig.Length; i++) {
			for (int j=0; j<levelConfig[i]; j++) {
				if (firstColor) {
					// A run of one piece takes only the leftEdge shape, because j == 0 is tested
					// first.
					if (j == 0) {//left edge
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					} else if (j == levelConfig [i] - 1) {//right edge
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
										
					} else {//sredina
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}
					
					color1DownObjects [usedColor1].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * numberOfOfsets, 
					                                                      levels [level].levelConfigYpositions [i], 	0.0f);
					color1DownObjects [usedColor1].gameObject.SetActive (true);
					color1DownObjects [usedColor1].GetComponent<Animator> ().SetBool ("bar_goUp", true);
					
					numberOfOfsets++;
					usedColor1++;
				} else {
					if (j == 0) {//left edge
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					} else if (j == levelConfig [i] - 1) {//right edge
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					} else {//sredina
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}	
					
					color2DownObjects [usedColor2].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * numberOfOfsets, 
					                                                      levels [level].levelConfigYpositions [i], 	0.0f);
					color2DownObjects [usedColor2].gameObject.SetActive (true);
					color2DownObjects [usedColor2].GetComponent<Animator> ().SetBool ("bar_goUp", true);
					
					numberOfOfsets++;
					usedColor2++;
				}
				// One piece appears every 0.05 s, so twelve pieces take about 0.6 s.
				yield return new WaitForSeconds (0.05f);
			}		
			firstColor = !firstColor;
		}
		soundCtrl.PustiZvuk(8);
		// Unused pieces are parked at x = 100, out of the play field, but are still activated and
		// raised so that all 24 are in the same animator state.
		for (int i = 0; i<12; i++) {
			if (i >= usedColor1) {
				color1DownObjects [i].position = new Vector3 (100.0f, 0.0f, 0.0f);
				color1DownObjects [i].gameObject.SetActive (true);
				color1DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", true);
					
			} else {
				color1DownObjects [i].gameObject.SetActive (true);	
			}
			if (i >= usedColor2) {
				color2DownObjects [i].position = new Vector3 (100.0f, 0.0f, 0.0f);
				color2DownObjects [i].gameObject.SetActive (true);
				color2DownObjects [i].GetComponent<Animator> ().SetBool ("bar_goUp", true);
					
			} else {
				color2DownObjects [i].gameObject.SetActive (true);	
			}
		}
	}
	
	/// <summary>
	/// Same layout as SetDownThemeInTime but done instantly with no animation. Used on each tap to
	/// swap the colours while play continues. Unused pieces are moved away but not deactivated.
	/// </summary>
	void SetDownTheme (int[] levelConfig, bool firstColor, int level)
	{
		leftSideX = -widthOfPlayField / 2.0f;
		rightSideX = -leftSideX;
		ofsetWidth = widthOfPlayField / 12.0f;
		int usedColor1 = 0;
		int usedColor2 = 0;
		int numberOfOfsets = 0;
		for (int i=0; i<levelConfig.Length; i++) {
			for (int j=0; j<levelConfig[i]; j++) {
				if (firstColor) {
					if (j == 0) {//left edge
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					} else if (j == levelConfig [i] - 1) {//right edge
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
										
					} else {//sredina
						color1DownObjects [usedColor1].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}
					
					color1DownObjects [usedColor1].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * numberOfOfsets, 
					                                                      levels [level].levelConfigYpositions [i], 	0.0f);
					
					numberOfOfsets++;
					usedColor1++;
				} else {
					if (j == 0) {//left edge
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					} else if (j == levelConfig [i] - 1) {//right edge
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					} else {//sredina
						color2DownObjects [usedColor2].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}	
					
					color2DownObjects [usedColor2].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * numberOfOfsets, 
					                                                      levels [level].levelConfigYpositions [i], 	0.0f);
					numberOfOfsets++;
					usedColor2++;
				}
			}		
			firstColor = !firstColor;
		}
		for (int i = 0; i<12; i++) {
			if (i >= usedColor1) {
				color1DownObjects [i].position = new Vector3 (100.0f, 0.0f, 0.0f);
					
			} else {
				color1DownObjects [i].gameObject.SetActive (true);	
			}
			if (i >= usedColor2) {
				color2DownObjects [i].position = new Vector3 (100.0f, 0.0f, 0.0f);
					
			} else {
				color2DownObjects [i].gameObject.SetActive (true);	
			}
		}
	
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (currentStateofGame == StateOfTheGame.Active) {
			s_secondsPassed += Time.deltaTime;
			s_secondsLeft = startSeconds - s_secondsPassed;
		}

		// Escape and Space act only while Active; Space flips the colours the same way a tap on
		// the play field does.
		if (Input.GetKeyUp (KeyCode.Escape) && currentStateofGame == StateOfTheGame.Active) {
						PauseTheGame ();
				}

		if (Input.GetKeyUp (KeyCode.Space) && currentStateofGame==StateOfTheGame.Active) {
			isFirstColor = !isFirstColor;
			
			SetDownTheme (levels [s_activeLevel].levelConfig, isFirstColor, s_activeLevel);
		}

		// A press on an object whose name contains Button starts its press animation; any other
		// press plays sound 0 and swaps the floor colours at once.
		if (Input.GetMouseButtonDown (0)) {
			if (currentStateofGame == StateOfTheGame.Active) {
				rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
				if (rez2dKamera.Contains ("Button")) {
					ButtonAnim (rez2dKamera, 0);
					
				} else {
					this.soundCtrl.PustiZvuk (0);
					
					isFirstColor = !isFirstColor;
					
					SetDownTheme (levels [s_activeLevel].levelConfig, isFirstColor, s_activeLevel);
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {				
			if (currentStateofGame == StateOfTheGame.Active) {
				
				// A button counts as clicked only if the release lands on the same object that was
				// pressed.
				if (rez2dKamera.Contains ("Button")) {
					string rezUp = RaycastFunct2DCamera (Input.mousePosition);
					if (rez2dKamera == rezUp) {
						ClickOn (rezUp);
					}
					
				}
				
			}
		}
	}
	/// <summary>
	/// Pauses automatically when the app is sent to the background during play.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(paused==true && currentStateofGame == StateOfTheGame.Active){
			PauseTheGame();
		}
	}

	void ClickOn (string boxName)
	{
		print (boxName);
		
			if (boxName.Contains ("Button")) {
				soundCtrl.PustiZvuk (0);
			}
			
			if (boxName == "PauseButton") {
				PauseTheGame ();
			}
	}
				

	/// <summary>
	/// on 0 presses the named button and remembers it in pom; any other value releases the button
	/// stored in pom.
	/// </summary>
	void ButtonAnim (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Casts from HudCamera through the touch point to a distance of 30 units and returns the name
	/// of the object hit, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30)) {
			
			return hit.transform.name + "";
				}
		return "";
	}



	/// <summary>
	/// Stops the spawner and the falling objects before opening dialog 10, so nothing moves behind
	/// the pause dialog.
	/// </summary>
	public void PauseTheGame ()
	{
		currentStateofGame = StateOfTheGame.Paused;
		fallControll.gameObject.SetActive (false);
		activeHolder.DisableFalling ();
		this.gameDialogs.EnableDialog (10);
	
	}


	/// <summary>
	/// The Unpausing state keeps input and the clock stopped during the countdown.
	/// </summary>
	public void UnPauseTheGame ()
	{
		this.gameDialogs.TurnOffAllDialogs ();
		currentStateofGame = StateOfTheGame.Unpausing;
		StartCoroutine ("UnpauseInTime");
	}

	/// <summary>
	/// Shows the countdown object for 3.2 s, then restores Active and restarts falling and
	/// spawning.
	/// </summary>
	IEnumerator UnpauseInTime ()
	{
		countingGame.SetActive(true);
		yield return new WaitForSeconds (3.2f);
		countingGame.SetActive(false);
	
		currentStateofGame = StateOfTheGame.Active;
		activeHolder.EnableFalling ();
		fallControll.gameObject.SetActive(true);
	}


	/// <summary>
	/// Plays sound 6, then sound 7 half a second later.
	/// </summary>
	IEnumerator DeathSounds(){
	
		
		soundCtrl.PustiZvuk (6);
		
		yield return new WaitForSeconds (0.5f);
		soundCtrl.PustiZvuk (7);
	}
}
