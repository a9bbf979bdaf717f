/*
 * Keeps the screen awake and, when set, wipes all PlayerPrefs first, then marks worlds 0 to 7
 * unlocked and sets ProgressWorld1 to ProgressWorld8 to 5.
 */
using UnityEngine;

public class PermanentStuff : MonoBehaviour {

	public bool deleteAll;			//Brise sve
	public bool unlockAll;			//Otkljucava sve

	void Awake () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (deleteAll)
			PlayerPrefs.DeleteAll ();

		if (unlockAll) {
			for (int i = 0; i < 8; i++) {
				PlayerPrefs.SetString ("worldUnlocked" + i.ToString (), "aaa");
			}
			for (int i = 1; i < 9; i++) {
				PlayerPrefs.SetInt ("ProgressWorld" + i.ToString (), 5);
			}

		}
		
	}
}
