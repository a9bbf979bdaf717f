using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Audio;



public class GeneralPreferences : MonoBehaviour {
	public AudioMixer mixer;
	public static string currentLanguage = "Engleski";		//Jezik default


	public static List<int> unlockedWorlds;					//Izlistani delovi sveta koji su otkljucani
	public static bool isEndlessUnlocked = true;			//Da li je endless otkljucan


	public static bool chartboostIsShown;					//Da li je chartboost prikazan
	public static int sessionNumber;						//Koja sesija je igre sada
	public static bool returningFromGameplay;				//Da li se vracamo iz igre u izabir levela
	public static int activeWorld;							//0-Jungla 1 - Winter 2 - Maca

	/// <summary>
	/// The list is rebuilt on each Awake, so entries from an earlier scene load are not duplicated.
	/// </summary>
	void Awake(){

		unlockedWorlds = new List<int> ();

		// The presence of this key marks a first run; its value is never read.
		if (PlayerPrefs.HasKey ("gameWasStartedBefore"))
			LoadPreferences ();
		else
			InitialisePreferencesForTheFirstTime ();
		
			

	}


	void InitialisePreferencesForTheFirstTime(){
		// Only the existence of worldUnlocked keys matters. World 0 is always unlocked.
		PlayerPrefs.SetString ("worldUnlocked0","aaa");
		unlockedWorlds.Add (0);
		PlayerPrefs.SetString ("gameWasStartedBefore","aaa");
	}

	void LoadPreferences(){
	

		currentLanguage = PlayerPrefs.GetString ("jezik","Engleski");			//Vracamo jezik i namestamo u xml scriptu
		// This needs an object named xmlParser in the scene, otherwise Find returns null and this
		// throws.
		GameObject.Find ("xmlParser").SendMessage ("ChangeLanguage");


		// World indices 0 through 7 are checked; keys beyond that are ignored.
		for (int i = 0; i < 8; i++) {
			if (PlayerPrefs.HasKey ("worldUnlocked" + i.ToString ()))			//Koji svetovi su otkljucani
				unlockedWorlds.Add (i);
		}
	
		currentLanguage = PlayerPrefs.GetString ("jezik","Engleski");			//Vraca da je engleski ukoliko nema selektovanog

	}


	void CancelLocalNotifications()
	{
	}
}
