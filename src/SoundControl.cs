using UnityEngine;

/// <summary>
/// SoundControlChicken with loops (brush, watercolour, music) started and stopped by index in the same
/// sfxSounds array.
/// </summary>
public class SoundControl : SoundControlChicken {

	/// <summary>
	/// Like PustiZvuk it stays silent while MuzikaOn is off; a loop already playing goes on.
	/// </summary>
	public void PustiLoop(int number){
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1 && !sfxSounds [number].isPlaying) {
			sfxSounds [number].Play ();
		}
	}

	public void ZaustaviLoop(int number){
		sfxSounds [number].Stop ();
	}
}
