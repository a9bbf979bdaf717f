/*
 * Plays avatar animations from a table of Animacija entries by writing the entry's
 * brojka_animacije into the Animator integer BrojAnimacije. Depending on the entry, it then waits
 * the entry's length and returns to an idle, and plays the entry's sound after a delay. PustiIdle
 * picks an idle entry from a mood string and rotates through variants with per-mood counters. It
 * remembers the mood so that the Cekaj timer returns to the same kind of idle. Coroutines are
 * started by name, which lets the StopCoroutine("Cekaj") calls in the action methods cancel a
 * pending idle return.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaAnimacijaTut : MonoBehaviour
{
	/// <summary>
	/// Callers pass the row's index in niz_animacija, and brojka_animacije is the value the
	/// Animator receives. The wait before idle applies only when vraca_se_u_idle is set; the sound
	/// number and delay apply only when ima_zvuk is set.
	/// </summary>
	[System.Serializable]
	public class Animacija
	{
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool istaAnimacijaVisePuta = true;
		public bool blokirajKlik = true;
		public bool vraca_se_u_idle = true;
	}

	public Animacija[] niz_animacija;
	string imePromenljiveAnimatora = "BrojAnimacije";
	public Animator avatarAnimator;
	public KontrolaZvuka pustiZvuk;
	int brojIdleStandardan;
	int brojIdlePiski;
	int brojIdleGladan;
	int brojIdleUmoran;
	/// <summary>
	/// Index of the entry played last, starting at 0; used to detect a replay of the same entry.
	/// </summary>
	int trenutnaAnimacija;
	int brojIdlePrljaviZubi;
	/// <summary>
	/// Shared with PustiZvukSaKashnjenjem because a coroutine started by name takes only one
	/// argument, the sound number.
	/// </summary>
	float kashnjenje;
	string kojiIdle = "razno";

	public GameObject trideSve;

	void Start ()
	{
		Debug.Log("***** Kontrola Animacije Start ******* ");
	}

	/// <summary>
	/// Stops Cekaj now and again 0.05 s later, catching a Cekaj started in between.
	/// </summary>
	public void ZaustaviCekanja ()
	{
		StopCoroutine ("Cekaj");
		StartCoroutine ("ZaustaviOpet");
	}

	IEnumerator ZaustaviOpet ()
	{
		yield return new WaitForSeconds (0.05f);
		StopCoroutine ("Cekaj");
	}

	public void PustiAnimacijuBre (int anim)
	{
		// Coroutines cannot start on an inactive object, so the object is activated first.
		this.gameObject.SetActive (true);
		StartCoroutine ("PustiAnimaciju", anim);
	}

	IEnumerator PustiAnimaciju (int anim)
	{
		// Replaying the same entry first sets the integer to 0 for a moment, so the Animator sees
		// a change and can enter the state again.
		if (anim == trenutnaAnimacija && niz_animacija [trenutnaAnimacija].istaAnimacijaVisePuta) {
			//prvo resetuj na nula
			avatarAnimator.SetInteger (imePromenljiveAnimatora, 0);
			yield return new WaitForSeconds (0.001f);
		}
		trenutnaAnimacija = anim;
		PustiPravuAnimaciju (anim);
	}

	void PustiPravuAnimaciju (int anim)
	{
		Debug.Log ("pusta animaciju: " + anim + " Zabrana Klika: ");
	
				avatarAnimator.SetInteger (imePromenljiveAnimatora, niz_animacija [anim].brojka_animacije);

				if (niz_animacija [anim].vraca_se_u_idle) {
					Debug.Log ("animacija " + anim + " zove cekaj");
					StopCoroutine ("Cekaj");
					StartCoroutine ("Cekaj", niz_animacija [anim].duzina_animacije);
				}

				// Any pending sound from the previous entry is cancelled, even when the new entry
				// has no sound.
				StopCoroutine ("PustiZvukSaKashnjenjem");
				if (niz_animacija [anim].ima_zvuk) {
					kashnjenje = niz_animacija [anim].kashnjenje_zvuka;
					StartCoroutine ("PustiZvukSaKashnjenjem", niz_animacija [anim].broj_zvuka);
				}
	}

	/// <summary>
	/// After the wait it calls PustiIdle with the remembered mood. An idle entry with
	/// vraca_se_u_idle set starts Cekaj again, which keeps the idle rotation going.
	/// </summary>
	IEnumerator Cekaj (float duzina)
	{		
		Debug.Log ("*********** ceka ******  " + duzina);
		yield return new WaitForSeconds (duzina);
		//ovo svakako posle provere prolazi do idle animacije
		PustiIdle (kojiIdle);

	}

	IEnumerator PustiZvukSaKashnjenjem (int zvuk)
	{
		yield return new WaitForSeconds (kashnjenje);
		kashnjenje = 0f;
		// The sound is skipped when trideSve is inactive.
		if (trideSve.activeInHierarchy) {
			pustiZvuk.PustiZvuk (zvuk);
		}
	}


	/// <summary>
	/// Trace for PiskiMuSe: counter 0 and 1 play 8, 2 plays 9, 3 plays 8, and 4 plays 10 and resets
	/// the counter so it ends at 1. Later cycles therefore play 8, 9, 8, 10. GladanPanda first
	/// plays 4, 6, 4, 5 and then repeats 6, 4, 5. PrekinuoTus only resets the hungry counter and
	/// then falls through to the default idle.
	/// </summary>
	public void PustiIdle (string odakle)
	{

		if(odakle=="PrekinuoTus"){
			brojIdleGladan=0;
		}

		if (odakle == "PiskiMuSe") {

			Debug.Log("Broj IDle Piski "+brojIdlePiski);
			kojiIdle = "PiskiMuSe";
			if (brojIdlePiski == 2) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (9);
			} else if (brojIdlePiski == 4) {
				pustiZvuk.ZaustaviJedanZvuk(2);
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (10);
				brojIdlePiski = 0;
			} else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (8);
			}
			brojIdlePiski++;

		} else if(odakle == "GladanPanda") {
			kojiIdle = "GladanPanda";
			if (brojIdleGladan == 1) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (6);
			} else if (brojIdleGladan == 3) {
				brojIdleGladan = 0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (5);
			} else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (4);
			}
			brojIdleGladan++;
			Debug.Log ("zove idle gladan "+brojIdleGladan);
		}else if(odakle=="PrljaviZubi"){
			// PrljaviZubi plays 0, 0, 0, 13 and then 0, 0, 13; OlaksaoSe sets the counter to 3 so
			// the next dirty-teeth idle plays 13.
			kojiIdle = "PrljaviZubi";
			Debug.Log ("zove idle prljavi zubi "+brojIdlePrljaviZubi);
			if (brojIdlePrljaviZubi == 3) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (13);
				brojIdlePrljaviZubi = 0;
			} else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (0);
			}
			brojIdlePrljaviZubi++;
		}else if(odakle == "UmoranPanda"){
			Debug.Log ("zove idle umoran "+brojIdleUmoran);
			kojiIdle = "UmoranPanda";
			if (brojIdleUmoran == 2) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (15);
				Debug.Log ("zove idle umoran 1");
				brojIdleUmoran = 0;
			} else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre (14);
				Debug.Log ("zove idle umoran 2");
			}
			brojIdleUmoran++;
		}
		else if(odakle == "SmorenPanda"){
			Debug.Log ("zove idle smoren ");
			StopCoroutine("Cekaj");
			PustiAnimacijuBre (20);
		}
		 else {
			kojiIdle = "razno";
			StopCoroutine("Cekaj");
			PustiAnimacijuBre (0);
			brojIdleStandardan++;
			Debug.Log ("zove idle brojIdleSlusanje ");
		}
	}

	public void helloAnim ()
	{
		Debug.Log("helloAnim");
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (1);
		brojIdleStandardan = 0;
	}

	public void PoceoGolicanje()
	{
		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(2);	
	}
	/// <summary>
	/// Petting extras loop: entry 3 plays, 2.66 s later entry 2 plays, and 3 s after that the loop
	/// repeats; ZavrshioGolicanje cancels both the Invoke and the coroutine.
	/// </summary>
	void PustiMazenjeEx1(){
		Debug.Log("Mazenje Extended");
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(3);
		StartCoroutine("MazenjeExtended1");
	}
	IEnumerator MazenjeExtended1(){
		yield return new WaitForSeconds(2.66f);
		PustiAnimacijuBre (2);
		Invoke ("PustiMazenjeEx1", 3f);
	}
	public void ZavrshioGolicanje()
	{		
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan=0;	
		pustiZvuk.ZaustaviJedanZvuk(20);
		pustiZvuk.ZaustaviJedanZvuk(18);
		
	}


	public void JedeKrace()
	{
		Debug.Log("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(7);	
		brojIdleStandardan=0;
	}

	public void Pisanje()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(11);
		brojIdleStandardan=0;
	}

	public void OlaksaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(12);
		brojIdleStandardan=0;
		// Makes the next dirty-teeth idle play entry 13 at once.
		brojIdlePrljaviZubi = 3;
	}

	public void NaspavaoSe(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(18);
		brojIdleStandardan=0;
	}

	public void SpavaLoop(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(17);
		brojIdleStandardan=0;
		pustiZvuk.PustiLoop(19);
		pustiZvuk.PustiLoop(18);
	}

	public void PripremaSpavanja(){
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(16);
		brojIdleStandardan=0;

	}

}
