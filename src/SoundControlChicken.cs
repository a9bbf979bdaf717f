/*
 * Plays indexed sound effects and turns on background music, both only when the stored MuzikaOn
 * value is 1 or missing. An effect that is already playing is stopped and restarted from the
 * beginning.
 */
using UnityEngine;

public class SoundControlChicken : MonoBehaviour {
	public AudioSource[] sfxSounds;
	public GameObject[] bckMusic;

	public void PustiZvuk(int number){
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			if (sfxSounds [number] != null) {
				if (sfxSounds [number].isPlaying) {
					Debug.Log ("pusta zvuk: " + number);
					sfxSounds [number].Stop ();
				}
				sfxSounds [number].Play ();
			}
		}

	}

	public void EnableBackgroundMusic(int bck){
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) 
			bckMusic [0].SetActive (true);
		
	}
}
