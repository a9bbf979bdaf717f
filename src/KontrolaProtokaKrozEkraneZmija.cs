/*
 * Switches between the gameplay, revive and end screens of the snake game. Start calls
 * PokreniIgru, which hides all screens and enables the controls and the first theme.
 * UpaliReviveEkran and UpaliKrajEkran disable input and show screens 0 and 1 through ekrani, and
 * Ozivi returns from revive to play. The end screen reads the round's score and coins from
 * KomunikacijaZmija statics, so those must be filled before it runs.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneZmija : MonoBehaviour {

	public static bool upaliPocetni = true;
	public GameObject[] teme;
	public GameObject kontroleSve;
	public KontrolaEkranaZmija ekrani;
	public KontrolaDijalogaZmija dijalozi;
	public KontrolaMatriceExpert kontrolaExpert;
	public static bool prvoUlazenjeUIgru = true;
	public GameObject loader;
	public GameObject splash;
	public GameObject Muzika;
	public GameObject ceoHUD;

	//rezultati na krajuekrana
	public TextMesh brojOsvojenihCoina;
	public TextMesh brojOsvojenihPoena;
	public TextMesh highscorePoena;

	public void UgasiLoader()
	{
	}


	void Start () {

		Muzika.SetActive(true);

		PokreniIgru ();
	
	}


	public void UpaliReviveEkran()
	{
		kontroleSve.SetActive(false);
		ekrani.UpaliEkran(0);
	}

	public void UpaliKrajEkran()
	{
		// Adds this round's coins to the saved total and keeps the saved high score as the larger
		// of old and new. For example, a stored total of 40 plus 7 coins earned saves 47.
		int trenutanSkor = KomunikacijaZmija.trenutanSkor;
		int brojNovcica = KomunikacijaZmija.brojKoina;

		brojOsvojenihCoina.text =  brojNovcica.ToString();
		brojOsvojenihPoena.text = trenutanSkor.ToString();
		
		//dodaj novcice u players prefs

		int stariBroj = PlayerPrefs.GetInt("brojKoina");

		Debug.Log("Stari Broj Novcica je " + stariBroj);

		Debug.Log("Treba da dodas " + brojNovcica);
		int noviBroj = stariBroj + brojNovcica;

		Debug.Log ("Ukupan broj Novcica je " + noviBroj);
		
		PlayerPrefs.SetInt("brojKoina",noviBroj);

		int highScore = PlayerPrefs.GetInt ("highscoreZmija", 0);

		if (trenutanSkor > highScore) {

			highScore = trenutanSkor;
			PlayerPrefs.SetInt ("highscoreZmija", highScore);
		}

		// The high score is sent even when it did not change, but only if an object named
		// Komunikacija exists.
		if ((GameObject.Find ("Komunikacija") != null))
		{
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaSnakes",highScore);
		}

		highscorePoena.text =  highScore.ToString();
		ceoHUD.SetActive(false);

		 


		ekrani.UpaliEkran(1);
	}

	public void PokreniIgru()
	{
		Muzika.SetActive (false);
		ekrani.UgasiSve();
		kontroleSve.SetActive(true);
		teme[0].SetActive(true);

	}

	/// <summary>
	/// On revive it clears the screens, restores the controls and HUD, has kontrolaExpert put the
	/// snake back, then plays sound index 3 on ZvuciSveZmija.
	/// </summary>
	public void Ozivi()
	{
		ekrani.UgasiSve();
		kontroleSve.SetActive(true);
		ceoHUD.SetActive(true);


		kontrolaExpert.VratiZmiju();
	
		GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",3);


	}

	public void UpaliPauzaDijalog()
	{
		dijalozi.PrikaziDijalog(0);
	}



}
