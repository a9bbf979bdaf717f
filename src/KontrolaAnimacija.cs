/*
 * Drives a character's Animator from an inspector-filled table of clips. Public reaction methods,
 * called by input handlers and other scripts, pass a table index to PustiAnimacijuBre, which hides
 * hand props and starts PustiAnimaciju. That coroutine hands off to PustiPravuAnimaciju, which
 * writes the clip's number into the "BrojAnimacije" parameter, sets the static click lock,
 * schedules a delayed sound and, for clips that return to idle, starts Cekaj. Cekaj later calls
 * PustiIdle, which picks the next idle clip from the static need flags of KontrolaEnergija and
 * per-need call counters; when that clip also returns to idle, the cycle repeats until a caller
 * runs StopCoroutine("Cekaj"). Coroutines are started and stopped by string name, and
 * StopCoroutine with a string only reaches coroutines started that way.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every id passed to PustiAnimacijuBre indexes niz_animacija directly, so the inspector array
/// needs an entry for each id used in this class; the highest is 77.
/// </summary>
public class KontrolaAnimacija : MonoBehaviour 
{
	/// <summary>
	/// Only their activeInHierarchy is read, in PadanjePesleUdaracaUGlavu, to choose between a
	/// plain head hit and a fall; dnevnaSoba also receives a SendMessage in PaliMeduNakonHvatanja.
	/// </summary>
	public GameObject dnevnaSoba, kuhinjaSoba, kupatiloSoba, spavacaSoba;
	//klase
	[System.Serializable]
	public class Animacija
	{
		/// <summary>
		/// Read only by the debug log in PustiAnimaciju.
		/// </summary>
		public string ime_animacije;
		/// <summary>
		/// Value written to the Animator integer named by imePromenljiveAnimatora; it can differ
		/// from the entry's index in the array.
		/// </summary>
		public int brojka_animacije;
		/// <summary>
		/// Seconds; Cekaj waits this divided by 1.5 before returning to idle, so 3 s gives 2 s.
		/// </summary>
		public float duzina_animacije;
		public bool ima_zvuk;
		/// <summary>
		/// Id passed to KontrolaZvuka.PustiZvuk after kashnjenje_zvuka seconds.
		/// </summary>
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		/// <summary>
		/// When the same entry is requested twice in a row, true makes PustiAnimaciju pulse the
		/// parameter to another value for two frames so the Animator sees a change; false writes
		/// the same value again without the pulse.
		/// </summary>
		public bool istaAnimacijaVisePuta = true;
		/// <summary>
		/// Copied into the static zabranaKlika when the clip starts; the click handlers ignore
		/// input while it is set, and it stays set until Cekaj clears it or another entry
		/// overwrites it.
		/// </summary>
		public bool blokirajKlik = true;
		/// <summary>
		/// Only when true does PustiPravuAnimaciju start Cekaj; otherwise no automatic return to
		/// idle is scheduled for the clip.
		/// </summary>
		public bool vraca_se_u_idle = true;
	}
	//mene
	public Animacija[] niz_animacija;
	public Animator avatarAnimatorKuce;
	/// <summary>
	/// Name of the main parameter; ZavrsioSkokNaTopPoziciji writes the same name as a literal.
	/// </summary>
	private string imePromenljiveAnimatora = "BrojAnimacije";
	public KontrolaZvuka pustiZvuk;
	public KontrolaBubbles bubblesKontrola;
	public Animator PropelerKapaAnim;
	//varjalbe
	private int brojIdleBolestan, brojIdleStandardan, brojIdlePiski, brojIdleGladan, brojIdleUmoran, brojIdleSlusanje;
	/// <summary>
	/// Index of the last entry handed on by PustiAnimaciju; it starts at 0, so a first request for
	/// entry 0 is handled as a repeat.
	/// </summary>
	private int trenutnaAnimacija;
	private int brojIdlePrljaviZubi;
	public static bool RadujeSeZbogPromeneDekora;
	public static bool PromenioOutfit;
	/// <summary>
	/// Suppresses the listening object and bubbles in PustiIdle, which clears it at its end, so
	/// setting it affects only the next idle pick unless OdblokirajSlusanje clears it earlier.
	/// </summary>
	private bool blokirajSlusanje;
    public GameObject viljuska, noz, toplomer, pistolj, meda;
	public GameObject pulsirajuceSrce, partikliMalihSrca, poljubac;
	/// <summary>
	/// StartCoroutine by name accepts only one argument, so the sound delay travels through this
	/// field; PustiZvukSaKashnjenjem reads it as soon as it starts.
	/// </summary>
	private float kashnjenje;
	public GameObject objekatZaSlushanje, trideSve;
	/// <summary>
	/// brojUdaracaGlava counts hits toward a fall and is cleared 5 s after the last hit; glava
	/// alternates the two fall clips; ukupanBrojUdaracaUGlavu counts every accepted head click and
	/// turns each fourth one into a bark.
	/// </summary>
	private int brojUdaracaGlava, glava, ukupanBrojUdaracaUGlavu;
	public GameObject senkaNormalna, senkaPada;
	//controller
	private float vremePocetkaMazenja;
	//VARIJABLE ZA LJUBAVNE ANIMACIJE
	private int indexAnimLubavna;
	//VARIJABLE ZA EXTENDED PUTANJE
	private int pocetniIndexAnim = 56;//pocetak serije animacija u animatoru
	private int stomak, levaRuka, desnaRuka;
	/// <summary>
	/// brojAnim holds the offset last picked by ReakcijaNakonGutanja.
	/// </summary>
	private int brojAnim, brojAnimIgranje;
	/// <summary>
	/// Toggles between entries 60 and 61 in ReakcijaNakonZvakanja, starting with 60.
	/// </summary>
	private bool pustiPrviAnimZaGutanje = true;
	private int PrvaAnimacijaIgranje = 52;

	/// <summary>
	/// Static, so other scripts can read it and it keeps its value beyond this instance; Start
	/// clears it so a lock left from earlier does not block clicks.
	/// </summary>
	public static bool zabranaKlika = false;



	void Start()
	{
		zabranaKlika = false;
	}



	/// <summary>
	/// Hides the pistol, which PustiAnimacijuBre leaves visible for entries 69, 76 and 77.
	/// </summary>
	public void UgasiPunchObjekat()
	{
		pistolj.SetActive(false);
	}
	/////////////////////////////////////////////////////////////////////////////////////////
	///// Animacije sa zvukom
	/////////////////////////////////////////////////////////////////////////////////////////
	public void PustiAnimacijuBre(int anim)
	{
		// Props are hidden before every clip, so a caller that needs one visible must enable it
		// after this call returns.
		if (viljuska != null)
		{
			viljuska.SetActive(false);
		}
		if (noz != null)
		{
			noz.SetActive(false);
		}
		if (toplomer != null)
		{
			toplomer.SetActive(false);
		}
		// The pistol is kept for 69, 76 and 77 so the head-punch clips can follow one another with
		// it shown.
		if (pistolj != null && anim != 76 && anim != 69 && anim != 77)
		{
			pistolj.SetActive(false);
		}
		if (meda != null)
		{
			meda.SetActive(false);
		}
		if (pulsirajuceSrce != null)
		{
			pulsirajuceSrce.GetComponent<Animator>().SetInteger("ScaleState", 0);
			pulsirajuceSrce.SetActive(false);
		}
		// In the non-repeat case the coroutine runs through to PustiPravuAnimaciju before this
		// call returns; in the repeat case the real value is written two frames later.
		StartCoroutine("PustiAnimaciju", anim);
	}



	IEnumerator PustiAnimaciju(int anim)
	{
		// Logs the name of the previous entry, because trenutnaAnimacija is read before it is
		// updated.
		Debug.Log("********************* " + niz_animacija[trenutnaAnimacija].ime_animacije + " id : " + anim);
		if (anim == trenutnaAnimacija)
		{
			// For entry 77 the pulse value is 99, for every other entry it is 0.
			if (niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
			{
				if (trenutnaAnimacija == 77)
				{
					avatarAnimatorKuce.SetInteger(imePromenljiveAnimatora, 99);
				}
				else
				{
					avatarAnimatorKuce.SetInteger(imePromenljiveAnimatora, 0);
				}
				// Two end-of-frame waits give the Animator at least one update with the pulse
				// value before the real value is written back; without them the write would repeat
				// the same integer and would not count as a change.
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
			}
		}
		
		
		trenutnaAnimacija = anim;
	
		PustiPravuAnimaciju(anim);	
	}



	void PustiPravuAnimaciju(int anim)
	{
		// The lock comes from the table before anything else, so the new entry decides whether
		// clicks are blocked.
		zabranaKlika = niz_animacija[anim].blokirajKlik;
		Debug.Log("pusta animaciju: " + anim + " Zabrana Klika: " + zabranaKlika);
		avatarAnimatorKuce.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
		if (niz_animacija[anim].vraca_se_u_idle == true)
		{
			// Callers run StopCoroutine("Cekaj") before PustiAnimacijuBre, so normally only one
			// return timer is pending.
			StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
		}
		// Stopping the previous delayed sound first keeps a late sound from the replaced clip from
		// playing over the new one.
		StopCoroutine("PustiZvukSaKashnjenjem");
		if (niz_animacija[anim].ima_zvuk == true)
		{
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;

			StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
		}
	}



	void ResetujIdleBrojace()
	{
		// brojIdleBolestan is left out, so the sick cycle keeps its place across these resets.
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
	}


	public void UgasiSlushanje()
	{
		objekatZaSlushanje.SetActive(false);	
	}


	public void BlokirajSlusanjeZbogZvuka()
	{
		// Blocks listening for the next idle pick and restarts the idle variant cycles.
		blokirajSlusanje = true;
		ResetujIdleBrojace();
	}


	public void ZaustaviCekanje(int arg)
	{
		// With a nonzero arg, Cekaj is stopped again 0.05 s later, which catches one started by a
		// PustiAnimaciju still in its two-frame wait; listening stays blocked for 0.2 s.
		blokirajSlusanje = true;
		StopCoroutine("Cekaj");
		if (arg != 0)
		{
			StartCoroutine("ZaustaviAnimacijeCekanja");
		}
		StartCoroutine("OdblokirajSlusanje");
	}



	IEnumerator ZaustaviAnimacijeCekanja()
	{
		yield return new WaitForSeconds(0.05f);
		StopCoroutine("Cekaj");
	}



	IEnumerator OdblokirajSlusanje()
	{
		yield return new WaitForSeconds(0.2f);
		blokirajSlusanje = false;
	}


	IEnumerator Cekaj(float duzina)
	{
		// With duzina 3 s the idle starts after 2 s; the click lock is cleared first, and the idle
		// entry then sets it again from its own table flag.
		yield return new WaitForSeconds(duzina / 1.5f);
		zabranaKlika = false;
		PustiIdle("cekaj");
	}



	IEnumerator PustiZvukSaKashnjenjem(int zvuk)
	{
		// The wait length is taken when the coroutine starts, so zeroing the field afterwards does
		// not shorten it.
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0;
		// The sound is dropped if trideSve is inactive when the delay ends.
		if (trideSve.activeInHierarchy)
		{
			pustiZvuk.PustiZvuk(zvuk);
		}
	}

		/////////////////////////////////////////////////////////////////////////////////////////
		//pali void Idle
		/////////////////////////////////////////////////////////////////////////////////////////
	public void PustiIdle(string odakle)
	{
		// odakle names the caller; some values reset counters, block listening for this call,
		// choose entry 19, or keep the listening object hidden.
		if (viljuska != null)
		{
			viljuska.SetActive(false);
		}
		if (noz != null)
		{
			noz.SetActive(false);
		}
		if (toplomer != null)
		{
			toplomer.SetActive(false);
		}
		if (pulsirajuceSrce != null)
		{
			pulsirajuceSrce.GetComponent<Animator>().SetInteger("ScaleState", 0);
			pulsirajuceSrce.SetActive(false);
		}
		// Puts back the normal shadow that PadanjePesleUdaracaUGlavu swaps out for a fall.
		senkaPada.SetActive(false);
		senkaNormalna.SetActive(true);
		if (objekatZaSlushanje != null)
		{
			objekatZaSlushanje.SetActive(false);
		}
		// These sources reset every counter except brojIdleBolestan before the choice below.
		if (odakle == "PrekinuoTus" || odakle == "zavrsioMazenje" || odakle == "PratioGlavom" || odakle == "PratioIgracku")
		{
			ResetujIdleBrojace();
		}
		else if (odakle == "gasenjeDijaloga")
		{
			// The block is set before the checks below, so this call never shows the listening
			// object; the end of the method clears it again.
			blokirajSlusanje = true;
		}
		if (KontrolaEnergija.prljavJe)
		{
			Debug.Log("------------> Prljav je upali musice!!!!!!!");
		}
		else
		{
			Debug.Log("------------> Nije Prljav ugasi musice!!!!!!!");
		}
		//Idle animacija za bolestnog
		if (KontrolaEnergija.bolestanJe == true)
		{
			// Need flags are tested in a fixed order (sick, needs to pee, hungry, dirty teeth,
			// tired, bored), and only the first true one picks the idle; "promenaSobe" applies
			// only when none is set.
			objekatZaSlushanje.SetActive(false);
			// Trace: counters 0, 1 and 2 play 34, and 3 plays 28 and resets to 0 before the
			// increment, so after the first round 28 comes every third call.
			if (brojIdleBolestan >= 3)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(28);
				brojIdleBolestan = 0;
			}
			else
			{
				Debug.Log("Bolestan je Idle ");
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(34);
				brojIdleSlusanje++;
				// Every second sick idle shows bubble 7 and plays sound 1 in place of the
				// listening object; this test does not check sleep, the odakle values or the video
				// block.
				if ((brojIdleSlusanje % 2) == 0 && trideSve.activeInHierarchy && !blokirajSlusanje)
				{
					bubblesKontrola.UpaliBubble(7);
					pustiZvuk.PustiZvuk(1);
				}
				else if (!SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive(true);
				}
				// Enabled after PustiAnimacijuBre, which hides it.
				if (toplomer != null)
				{
					toplomer.SetActive(true);
				}
			}
			brojIdleBolestan++;
			Debug.Log("zove idle bolestan " + brojIdleBolestan);
		}
		//Idle animacija za piski mu se
		else if (KontrolaEnergija.pishkiMuSe == true)
		{
			objekatZaSlushanje.SetActive(false);
			Debug.Log("Broj IDle Piski " + brojIdlePiski);
			// Trace from 0: 26, 26, 27, 26, then 26 at counter 4, which also stops sound 2 and
			// leaves the counter at 1, so later rounds run 26, 27, 26, 26.
			if (brojIdlePiski == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(27);
			}
			else if (brojIdlePiski == 4)
			{
				pustiZvuk.ZaustaviJedanZvuk(2);
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(26);
				brojIdlePiski = 0;
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(26);
			}
			brojIdlePiski++;
		}
		//Idle animacija za gladan je
		else if (KontrolaEnergija.gladanJe == true)
		{
			objekatZaSlushanje.SetActive(false);
			// Trace from 0: 23, 23, 24, 23, then 25 with fork and knife at counter 4, which resets
			// it; later rounds run 23, 24, 23, 25.
			if (brojIdleGladan == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(24);
			}
			else if (brojIdleGladan == 4)
			{
				brojIdleGladan = 0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(25);
				// Shown after PustiAnimacijuBre because that call hides them.
				if (viljuska != null)
				{
					viljuska.SetActive(true);
				}
				if (noz != null)
				{
					noz.SetActive(true);
				}
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(23);
				// brojIdleSlusanje is shared by several need branches, so the every-second
				// listening pattern carries over when the active need changes.
				brojIdleSlusanje++;
				if ((brojIdleSlusanje % 2) == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdleGladan++;
			Debug.Log("zove idle gladan " + brojIdleGladan);
		}
		//prljavi zubi
		else if (KontrolaEnergija.prljaviZubi == true)
		{
			objekatZaSlushanje.SetActive(false);
			Debug.Log("zove idle prljavi zubi " + brojIdlePrljaviZubi);
			// At 2 the extended clip runs and zeroes the counter itself, so the increment leaves
			// 1; after the first round, entry 0 and the extended clip alternate.
			if (brojIdlePrljaviZubi == 2)
			{
				PustiExtendedPrljaviZubiAnim();
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(0);
				brojIdleSlusanje++;
				if ((brojIdleSlusanje % 2) == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdlePrljaviZubi++;
		}
		//umoranLokalni
		else if (KontrolaEnergija.umoranJe == true)
		{
			objekatZaSlushanje.SetActive(false);
			Debug.Log("zove idle umoran " + brojIdleUmoran);
			// Counters 0 and 1 play 21; 2 plays 22 and resets, leaving 1 after the increment, so
			// afterwards 21 and 22 alternate.
			if (brojIdleUmoran == 2)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(22);
				Debug.Log("zove idle umoran 1");
				brojIdleUmoran = 0;
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(21);
				Debug.Log("zove idle umoran 2");
				brojIdleSlusanje++;
				if ((brojIdleSlusanje % 2) == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdleUmoran++;
		}
		else if (KontrolaEnergija.smorenJe == true)
		{
			objekatZaSlushanje.SetActive(false);
			Debug.Log("zove idle smoren " + brojIdleSlusanje);
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(20);
			brojIdleSlusanje++;
			if ((brojIdleSlusanje % 2) == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
			{
				objekatZaSlushanje.SetActive(true);
			}
			// Bubble 9 shows on multiples of 3 of the shared counter; at 6 both it and the
			// listening object can appear.
			if ((brojIdleSlusanje % 3) == 0 && trideSve.activeInHierarchy && !blokirajSlusanje)
			{
				bubblesKontrola.UpaliBubble(9);
			}
		}
		else if (odakle == "promenaSobe")
		{
			// A room change with no need flag plays entry 19 and never shows the listening object.
			objekatZaSlushanje.SetActive(false);
			Debug.Log("zove idle ako je energija puna pri promene sobe");
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(19);
		}
		else
		{
			// Trace: counters 0 to 4 play entry 0, and 5 plays 18 and resets to 0 before the
			// increment, so 18 first comes on the sixth call and then every fifth; most reaction
			// methods zero this counter, which pushes 18 further back.
			objekatZaSlushanje.SetActive(false);
			//pali idle koja nije umoran, gladan i bolestan
			if (brojIdleStandardan == 5)
			{
				brojIdleStandardan = 0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(18);
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(0);
				if (!SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdleStandardan++;
			Debug.Log("zove idle brojIdleSlusanje " + brojIdleSlusanje + blokirajSlusanje);
		}
		// Cleared only after all checks, so a block set before this call affects exactly this idle
		// pick.
		blokirajSlusanje = false;
		SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = false;
	}

	
/////////////////////////////////////////////////////////////////////////////////////////
		//Idle 1------------pokazuje da je udaren u glavu
/////////////////////////////////////////////////////////////////////////////////////////
	public void KlikNaGlavu() //pozvan OCT2018
	{
		// The listening object and counters are reset even when clicks are locked.
		objekatZaSlushanje.SetActive(false);
		ResetujIdleBrojace();
		if (!zabranaKlika)
		{
			ukupanBrojUdaracaUGlavu++;
			// Every fourth accepted click barks and returns early, which skips both the hit count
			// and the restart of the 5 s timer.
			if ((ukupanBrojUdaracaUGlavu % 4) == 0)
			{
				ukupanBrojUdaracaUGlavu = 0;
				Lajanje();
				return;
			}
			Debug.Log("KlikNaGlavu");
			brojIdleStandardan = 0;
			StopCoroutine("Cekaj");
			brojUdaracaGlava++;
			// Trace within 5 s: hit 1 plays entry 1 with sound 57, hit 2 plays entry 1 with sound
			// 58, hit 3 falls and resets, and the fourth click overall barks.
			if (brojUdaracaGlava > 2)
			{
				brojUdaracaGlava = 0;
				PadanjePesleUdaracaUGlavu();
			}
			else
			{
				if (brojUdaracaGlava == 1)
				{
					pustiZvuk.PustiZvuk(57);
				}
				else
				{
					pustiZvuk.PustiZvuk(58);
				}
				PustiAnimacijuBre(1);
			}
			CancelInvoke("VratiBrojUdarca");//-->resetuje brojac nenamerenog padanja
			Invoke("VratiBrojUdarca", 5f);// pokrece InvokovaniBrojac
		}
	}



	/// <summary>
	/// Plays entry 1, then the given entry 0.5 s later; VratiBrojUdarca stops it by name.
	/// </summary>
	IEnumerator UdaracUGlavuDveAnim(int arg)
	{
		PustiAnimacijuBre(1);
		yield return new WaitForSeconds(0.5f);
		PustiAnimacijuBre(arg);
	}


	void VratiBrojUdarca()
	{
		StopCoroutine("UdaracUGlavuDveAnim");
		Debug.Log("vraca broj udaraca na 0");
		brojUdaracaGlava = 0;
	}


//pali void Idle
/////////////////////////////////////////////////////////////////////////////////////////
	//Padanje 2 i 3-----------pada udareen u glavu i pali se idle 2 sec nakon padanja
/////////////////////////////////////////////////////////////////////////////////////////
	public void PadanjePesleUdaracaUGlavu()
	{
		// In the kitchen, bedroom or bathroom a fall only replays entry 1; elsewhere glava
		// alternates entries 2 and 3 and the fall shadow replaces the normal one until PustiIdle
		// or VratiSenkuNaPocetnu restores it.
		StopCoroutine("Cekaj");
		objekatZaSlushanje.SetActive(false);
		//Detektuje scenu u kojoj je pozvao animaciju
		if (kuhinjaSoba.activeInHierarchy)
		{
			PustiAnimacijuBre(1);
		}
		else if (spavacaSoba.activeInHierarchy)
		{
			PustiAnimacijuBre(1);
		}
		else if (kupatiloSoba.activeInHierarchy)
		{
			PustiAnimacijuBre(1);
		}
		else
		{
			if (Komunikacija.test)
			{
				//varijacije padanja
				if (glava == 0)
				{
					glava++;
					PustiAnimacijuBre(2);
					senkaNormalna.SetActive(false);
					Debug.Log("Pali senku za pad -------------> 1");
					senkaPada.SetActive(true);
				}
				else if (glava == 1)
				{
					glava = 0;
					PustiAnimacijuBre(3);
					senkaNormalna.SetActive(false);
					Debug.Log("Pali senku za pad -------------> 2");
					senkaPada.SetActive(true);
				}
			}
			else
			{
				//varijacije padanja
				if (glava == 0)
				{
					glava++;
					Debug.Log("pusti onesvesti se2");
					PustiAnimacijuBre(2);
					senkaNormalna.SetActive(false);
					Debug.Log("Pali senku za pad -------------> 3");
					senkaPada.SetActive(true);
				}
				else if (glava == 1)
				{
					glava = 0;
					Debug.Log("pusti onesvesti se2");
					PustiAnimacijuBre(3);
					senkaNormalna.SetActive(false);
					Debug.Log("Pali senku za pad -------------> 4");
					senkaPada.SetActive(true);
				}
			}
		}
	}
	//controller
	public void PrekidGolicanja()
	{
		// Both halves of the tickle loop, the pending Invoke and the running MazenjeExtended1, are
		// stopped, since each one restarts the other.
		StopCoroutine("Cekaj");
		Debug.Log("PrekidGolicanja");
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		PustiAnimacijuBre(0);
		pustiZvuk.ZaustaviSveZvuke();
	}
	//controller reset zapocetke masaze - pali se na aktivaciju objekta
	public void ResetujVremePocetakMazenja()
	{
		vremePocetkaMazenja = Time.time;
	}
	/// <summary>
	/// Loop: entry 16 now; after 5 s PustiMazenjeEx1 plays 17; 2.6386666 s later MazenjeExtended1
	/// plays 16 and schedules PustiMazenjeEx1 again, until a stop method cancels both.
	/// </summary>
	public void PoceoGolicanje() //Pozvan 2018DEC
	{
		vremePocetkaMazenja = Time.time;
		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(16);
		pustiZvuk.PustiZvuk(20);
		Invoke("PustiMazenjeEx1", 5f);
	}
	void PustiMazenjeEx1()
	{
		Debug.Log("Mazenje Extended");
		// Cancelling here drops any other pending call of the same name, so only one loop step
		// runs.
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(17);
		StartCoroutine("MazenjeExtended1");
	}
	IEnumerator MazenjeExtended1()
	{
		yield return new WaitForSeconds(2.6386666f);
		PustiAnimacijuBre(16);
		Invoke("PustiMazenjeEx1", 5f);
	}
	public void ZavrshioGolicanje() //pozvan 2018DEC
	{
		pustiZvuk.ZaustaviJedanZvuk(86);
		StopCoroutine("Cekaj");
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan = 0;
		pustiZvuk.ZaustaviJedanZvuk(20);
		pustiZvuk.ZaustaviJedanZvuk(18);
		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		BlokirajSlusanjeZbogZvuka();
		UgasiSlushanje();
		// Tickling longer than 5 s, for example 7 s, ends with the next love clip; a shorter one
		// ends with an idle from "zavrsioMazenje".
		if (Time.time - vremePocetkaMazenja > 5)
		{
			Debug.Log("****************************Pusta random ljubavnu animaciju odavde");
			PustiRandomLjubavnuAnimaciju();
		}
		else
		{
			PustiIdle("zavrsioMazenje");
		}
	}
	/// <summary>
	/// Same cleanup as ZavrshioGolicanje, except that sound 86 is not stopped and it always ends
	/// with an idle.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp()
	{
		StopCoroutine("Cekaj");
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan = 0;
		pustiZvuk.ZaustaviJedanZvuk(20);
		pustiZvuk.ZaustaviJedanZvuk(18);
		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		BlokirajSlusanjeZbogZvuka();
		UgasiSlushanje();
		PustiIdle("zavrsioMazenje");
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//  Idle 19---------random love animacije
/////////////////////////////////////////////////////////////////////////////////////////
	public void PustiRandomLjubavnuAnimaciju()
	{
		// Not random: indexAnimLubavna cycles 0, 1, 2, so ILoveYou, Kiss and PraviSrce play in
		// turn.
		if (indexAnimLubavna == 0)
		{
			ILoveYou();
		}
		else if (indexAnimLubavna == 1)
		{
			Kiss();
		}
		else if (indexAnimLubavna == 2)
		{
			PraviSrce();
		}
		indexAnimLubavna = (indexAnimLubavna + 1) % 3;
	}
	public void KlikNaStomak() //pozvan OCT2018
	{
		// The click handlers here do nothing while zabranaKlika is set.
		if (!zabranaKlika)
		{
			Debug.Log("KlikNaStomak");
			brojIdleStandardan = 0;
			StopCoroutine("Cekaj");
			if (Komunikacija.test)
			{
				PustiAnimacijuBre(33);
			}
			else
			{
				PustiAnimacijuBre(33);
			}
		}
	}
	public void KlikNaLevoUvo() //pozvan OCT2018
	{
		bool jelIHelmet = false;
		// Reads the stored value for "kojeKape" (-1 when absent); 7, 10 and 11 set jelIHelmet,
		// which disables the ear reaction.
		int sTavKapa = PlayerPrefs.GetInt("kojeKape", -1);
		if (sTavKapa == 7 || sTavKapa == 10 || sTavKapa == 11)
		{
			jelIHelmet = true;
		}
		if (!zabranaKlika && jelIHelmet == false)
		{
			Debug.Log("KilikNaLevoUvo");
			// Ear reactions use the separate BrojAnimacijeLayerUsi parameter, so they leave
			// trenutnaAnimacija, the click lock and Cekaj unchanged.
			PustiAnimUlayeruUsi(1);
		}
	}
	public void KlikNaDesnoUvo() //pozvan OCT2018
	{
		bool jelIHelmet = false;
		int sTavKapa = PlayerPrefs.GetInt("kojeKape", -1);
		if (sTavKapa == 7 || sTavKapa == 10 || sTavKapa == 11)
		{
			jelIHelmet = true;
		}
		if (!zabranaKlika && jelIHelmet == false)
		{
			PustiAnimUlayeruUsi(2);
		}
	}


	bool VratiRandomTrueIliFalse()
	{
		// Integer Random.Range excludes the upper bound, giving 0 to 999, so 500 of the 1000
		// values return true: an even chance.
		if (Random.Range(0, 1000) < 500)
		{
			return true;
		}
		return false;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Klik na noge
/////////////////////////////////////////////////////////////////////////////////////////
	public void KlikNaLevuNogu() //pozvan OCT2018
	{
		if (!zabranaKlika)
		{
			Debug.Log("KlikNaLevuNogu");
			brojIdleStandardan = 0;
			StopCoroutine("Cekaj");
			// Half the time 12, otherwise 54, which the right leg also uses.
			if (VratiRandomTrueIliFalse())
			{
				PustiAnimacijuBre(12);
			}
			else
			{
				PustiAnimacijuBre(54);
			}
		}
	}
	public void KlikNaDesnuNogu() //pozvan OCT2018
	{
		if (!zabranaKlika)
		{
			Debug.Log("KlikNaDesnuNogu");
			brojIdleStandardan = 0;
			StopCoroutine("Cekaj");
			if (VratiRandomTrueIliFalse())
			{
				PustiAnimacijuBre(10);
			}
			else
			{
				PustiAnimacijuBre(54);
			}
		}
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 36
/////////////////////////////////////////////////////////////////////////////////////////
	//DaJeDosta // Jede
	public void NeceViseDajede()
	{
		Debug.Log("NeceViseDajede");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(36);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 38
/////////////////////////////////////////////////////////////////////////////////////////
	//UstoJedeKrace --> idle 3 sek
	public void JedeKrace()
	{
		Debug.Log("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(38);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 29
/////////////////////////////////////////////////////////////////////////////////////////
	public void Pisanje()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(29);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 32
/////////////////////////////////////////////////////////////////////////////////////////
	//useOmarao_01 --> idle
	public void OlaksaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(32);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 39
/////////////////////////////////////////////////////////////////////////////////////////
	public void Kaki()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(39);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 30
/////////////////////////////////////////////////////////////////////////////////////////
	public void KlikNaDesnuNoguDokKaki()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(30);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 31
/////////////////////////////////////////////////////////////////////////////////////////
	public void KlikNaLevuNoguDokKaki()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(31);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 40
/////////////////////////////////////////////////////////////////////////////////////////
	//TrljaSe --> Idle 4 sek
	public void TrljaSapunom()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(40);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 41
/////////////////////////////////////////////////////////////////////////////////////////
	public void TusiraSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(41);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Zavrsio kupatilo
/////////////////////////////////////////////////////////////////////////////////////////
	public void KadSeOkupa()
	{
		// PustiIdle advances the counter of the branch it takes, so the counters are zeroed again
		// afterwards; brojIdleBolestan, which ResetujIdleBrojace skips, is cleared here as well.
		StopCoroutine("Cekaj");
		PustiIdle("PrekinuoTus");
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdleBolestan = 0; // ---> resetuje brojace za idle animacije
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Idle 43------Hvata mede navijene
/////////////////////////////////////////////////////////////////////////////////////////
	public void UhvatiMeduKadaSePriblizi()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(42);
		brojIdleStandardan = 0;
		// Enabled after PustiAnimacijuBre, which hides it.
		if (meda != null)
		{
			meda.SetActive(true);
		}
	}
/////////////////////////////////////////////////////////////////////////////////////////
	//Skok na top poziciji
/////////////////////////////////////////////////////////////////////////////////////////
	public void SkaciNaTopPoziciji()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(65);
		brojIdleStandardan = 0;
	}
/////////////////////////////////////////////////////////
	//Zavrsio skok na top poziciji
/////////////////////////////////////////////////////////
	public void ZavrsioSkokNaTopPoziciji()
	{
		StopCoroutine("Cekaj");
		DnevnaSoba.pratiIgracku = true;
		DnevnaSoba.usaoUTopZonuZaSkakanje = false;
		// Writes the parameter directly and bypasses PustiAnimacijuBre, so trenutnaAnimacija, the
		// click lock and the props stay as they were; with Cekaj stopped, no return to idle is
		// scheduled.
		avatarAnimatorKuce.SetInteger("BrojAnimacije", 51);
	}
/////////////////////////////////////////////////////////
	//Idle 44
/////////////////////////////////////////////////////////
	public void NaspavaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(43);
		brojIdleStandardan = 0;
	}
	//Idle --45
	public void NijeSeNaspavao()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(44);
		brojIdleStandardan = 0;
	}

	//Idle 46--
	public void SpavaLoop() // --> SAM SE UKLJUCUJE!
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(45);
		brojIdleStandardan = 0;
		// Sounds 19 and 18 are unmuted before looping so the loops are heard even if they were
		// muted earlier.
		pustiZvuk.UnMuteSound(19);
		pustiZvuk.UnMuteSound(18);
		pustiZvuk.PustiLoop(19);
		pustiZvuk.PustiLoop(18);

	}
	//Idle 47--
	public void PripremaSpavanja()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(46);
		brojIdleStandardan = 0;
	}
	//6stand ili useistao --Idle 48
	public void PrekidSpavanja()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(47);
		brojIdleStandardan = 0;
	}

/////////////////////////////////////////////////////////////////////////////////////////
	//Mil 4------------Obrstan
/////////////////////////////////////////////////////////////////////////////////////////
	public void PustiMiddleAnim()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(55);
		brojIdleStandardan = 0;
	}

/////////////////////////////////////////////////////////
	//LevelUpAnim
/////////////////////////////////////////////////////////
	public void LevelUpAnim()
	{
		StopCoroutine("Cekaj");
		// The key's presence is a toggle kept in PlayerPrefs across sessions: without it the key
		// is set and 62 plays, and with it the key is removed and 72 plays.
		if (PlayerPrefs.HasKey("PustiPrvuLevelUpAnim"))
		{
			PlayerPrefs.DeleteKey("PustiPrvuLevelUpAnim");
			PustiAnimacijuBre(72);
		}
		else
		{
			PlayerPrefs.SetString("PustiPrvuLevelUpAnim", "aaa");
			PustiAnimacijuBre(62);
		}
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		//indicira radi slusanja / ne sluska manual dok je level up anim da ne puca app
		blokirajSlusanje = true;
	}

	//Broj Anime----------4B
	public void MenjaStajling()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(63);
		brojIdleStandardan = 0;
	}
	//------------4C
	public void SamGasiSvetlo()
	{

	}
	///////////////////
	//Slusa 5----------Novi dekor
	///////////////////
	public void RadujeSeZbogPromeneDekoraAnim()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(68);
		brojIdleStandardan = 0;
		// Keeps the next idle pick from showing the listening object; that pick clears the flag.
		blokirajSlusanje = true;
	}

	///////////////////
	//Slusa 6-----------Novi outfit
	///////////////////
	public void PromenioOutfitAnim()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(59);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
	}
	///////////////////
	//Mil 1---- ILoveYou
	///////////////////
	public void ILoveYou()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(13);
		brojIdleStandardan = 0;
		if (partikliMalihSrca != null)
		{
			partikliMalihSrca.SetActive(true);
		}
	}
	///////////////////
	//MIL 2  Poljubac
	///////////////////
	public void Kiss()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(14);
		poljubac.SetActive(true);
		brojIdleStandardan = 0;
	}

	public void PraviSrce()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(73);
		if (pulsirajuceSrce != null)
		{
			// The heart's first child starts at zero scale, and ScaleState 1 on layer 1 at full
			// weight drives it; PustiAnimacijuBre and PustiIdle reset ScaleState to 0 and hide the
			// heart.
			pulsirajuceSrce.transform.GetChild(0).transform.localScale = new Vector3(0, 0, 0);
			pulsirajuceSrce.SetActive(true);
			if (pulsirajuceSrce.GetComponent<Animator>() != null)
			{
				pulsirajuceSrce.GetComponent<Animator>().SetLayerWeight(1, 1);
				pulsirajuceSrce.GetComponent<Animator>().SetInteger("ScaleState", 1);
				Debug.Log("Postavlja animator ScaleState na 1");
			}
		}
		brojIdleStandardan = 0;
	}

	///////////////////
	//SHORT
	///////////////////
	public void Lajanje()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(8);
		brojIdleStandardan = 0;
	}//pokrece se pri 4 klika na glavu

	public void HvatanjeMede() //-------Idle Vraca!
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(49);
		brojIdleStandardan = 0;
	}
	public void ReakcijaNakonGutanja()//-------Idle Vraca!
	{
		StopCoroutine("Cekaj");
		// Picks an offset 0 to 2 that never equals the previous one: from 0, Random.Range(1, 3)
		// gives 1 or 2; from 2, Random.Range(0, 2) gives 0 or 1; from 1, a coin flip gives 0 or 2.
		// Added to 56 this gives entries 56 to 58.
		if (brojAnim == 0)
		{
			brojAnim = Random.Range(1, 3);
		}
		else if (brojAnim == 2)
		{
			brojAnim = Random.Range(0, 2);
		}
		else
		{
			if (Random.Range(0, 100) < 50)
			{
				brojAnim = 0;
			}
			else
			{
				brojAnim = 2;
			}
		}
		PustiAnimacijuBre(pocetniIndexAnim + brojAnim);
		brojIdleStandardan = 0;
	}
	public void ReakcijaNakonZvakanja()//1 i 2 animacija GOTOVO
	{
		StopCoroutine("Cekaj");
		if (pustiPrviAnimZaGutanje)
		{
			PustiAnimacijuBre(60);
		}
		else
		{
			PustiAnimacijuBre(61);
		}
		pustiPrviAnimZaGutanje = !pustiPrviAnimZaGutanje;
		brojIdleStandardan = 0;
	}
	public void KlikNaRepLevo()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(5);
		brojIdleStandardan = 0;
	}
	public void KlikNaRepDesno()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(4);
		brojIdleStandardan = 0;
	}

	public void TakeASelfie()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(9);
		brojIdleStandardan = 0;
	}
	public void ZakociUSelfieMod()
	{
		Debug.Log("Pozvao zakoci u selfie mod");
		// Playback mode holds the Animator until CekajPaPustiIdlePosleSelfieModa calls
		// StopPlayback; the message target is found by name, and GameObject.Find returns null when
		// no active object has that name.
		avatarAnimatorKuce.StartPlayback();
		Debug.Log("Pozvao funkciju stop playback animatora");
		GameObject.Find("0.DnevnaSoba2D").SendMessage("StartSelfieCam");
	}//pozvala animacija
	public void VratiSeIzSelfieModa()
	{
		StartCoroutine("CekajPaPustiIdlePosleSelfieModa");
	}


	IEnumerator CekajPaPustiIdlePosleSelfieModa()
	{
		// Playback ends first, then after 2 s the idle starts with a source name that triggers
		// none of PustiIdle's special cases.
		avatarAnimatorKuce.StopPlayback();
		yield return new WaitForSeconds(2);
		PustiIdle("Vraca se iz selfieModa");
	}
	public void PustiExtendedPrljaviZubiAnim()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(48);
		// Zeroing the counter here makes PustiIdle's increment leave 1, which restarts the
		// dirty-teeth cycle.
		brojIdlePrljaviZubi = 0;
		if (trideSve.activeInHierarchy && !blokirajSlusanje)
		{
			bubblesKontrola.UpaliBubble(5);
		}
	}
	public void PaliMeduNakonHvatanja()
	{
		// With DontRequireReceiver the call passes quietly if nothing on dnevnaSoba handles this
		// message.
		dnevnaSoba.SendMessage("UpaliMeduNaStartnojPoziciji", SendMessageOptions.DontRequireReceiver);
	}

	public void FunnyHeadPunch()
	{
		pistolj.GetComponent<BoxCollider>().enabled = true;
		// Layer 2 is turned off for the one-shot punch (69); PokreniLoopFunnyHeadPunch turns it
		// back on for the loop (76), and OpaliPistolj turns it off for 77. The pistol is shown
		// after PustiAnimacijuBre, which leaves it alone for these entries.
		avatarAnimatorKuce.SetLayerWeight(2, 0);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(69);
		brojIdleStandardan = 0;

		if (pistolj != null)
		{
			pistolj.SetActive(true);
		}
	}

	public void OpaliPistolj()
	{
		avatarAnimatorKuce.SetLayerWeight(2, 0);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(77);
		brojIdleStandardan = 0;
	}

	public void PokreniLoopFunnyHeadPunch()
	{
		// Restarts layer 2 from DefaultState at normalized time 0 before giving it full weight, so
		// the loop layer starts from its beginning each time.
		avatarAnimatorKuce.Play("DefaultState", 2, 0);
		avatarAnimatorKuce.SetLayerWeight(2, 1);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(76);
		brojIdleStandardan = 0;
	}

	public void PokreniLoopGilickanjePercetom()
	{
		Debug.Log("Pusta loop golicanje");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(75);
		brojIdleStandardan = 0;
	}
	public void PustiOdlazakIzGolicanja()
	{
		Debug.Log("Pusta odlazak golicanje");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(74);
		brojIdleStandardan = 0;
	}
	public void PustiDolazakGolicanje()
	{
		Debug.Log("Pusta dolazak golicanje");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(70);
		brojIdleStandardan = 0;
	}

	public void VratiSenkuNaPocetnu()
	{
		senkaPada.SetActive(false);
		senkaNormalna.SetActive(true);
	}


	public void PropelerKapaAnimacija()
	{
		// Triple speed for 2 s; earlier VratiBrzinu coroutines are not stopped, so after repeated
		// calls the first one to finish restores speed 1.
		PropelerKapaAnim.speed = 3f;
		StartCoroutine("VratiBrzinu");
	}

	IEnumerator VratiBrzinu()
	{
		yield return new WaitForSeconds(2f);
		PropelerKapaAnim.speed = 1f;
	}



	void PustiAnimUlayeruUsi(int brAnimLayerUsi)
	{
		// Stopping the previous run first makes a quick second ear click restart the sequence, so
		// two sequences never run at once.
		StopCoroutine("PustiOdgovarajuciAnimLayerUsi");
		StartCoroutine("PustiOdgovarajuciAnimLayerUsi", brAnimLayerUsi);
	}



	IEnumerator PustiOdgovarajuciAnimLayerUsi(int brAnimLayerUsi)
	{
		yield return new WaitForEndOfFrame();
		// The parameter passes through 0 for two frames so that clicking the same ear again still
		// writes a changed value; 1 is the left ear and 2 the right, and sound 74 plays on every
		// ear click.
		avatarAnimatorKuce.SetInteger("BrojAnimacijeLayerUsi", 0);
		pustiZvuk.PustiZvuk(74);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		avatarAnimatorKuce.SetInteger("BrojAnimacijeLayerUsi", brAnimLayerUsi);
	}
}
