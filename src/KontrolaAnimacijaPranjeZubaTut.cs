/*
 * Drives a tooth-brushing Animator by setting its IntSwitch integer, one value per reaction, and
 * plays a matching sound after a short delay. Each IntSwitch reaction and each mouth-movement
 * setter first stops PustiExtendedAnim, so no idle extra plays while the player acts. PustiIdle
 * restarts that loop. Every five seconds the loop plays a wink or a dirty-teeth gesture and then
 * schedules itself again.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacijaPranjeZubaTut : MonoBehaviour
{

	public Animator animatorPasPranjeZuba;
	public KontrolaZvuka kojiZvuk;
	public KontrolaPranjaZubaTut2 kontrolaPranjaZuba;

	/// <summary>
	/// Counts loop passes. While brushing is unfinished, passes 0, 3, 6 and so on wink and the
	/// other passes show dirty teeth; once brushing is finished, every pass winks.
	/// </summary>
	int brojacZaOdabirRandomExtendedAnimacije;

	void Start ()
	{
	
	}
	
	void Update ()
	{
	}

	public void PustiIdle()
	{
		Debug.Log ("Zove Idle Pranje Zuba");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 0);
		PustiRandomExtendedAnimaciju ();
	}

	public void PoceoPranjeZuba ()
	{
		// StopCoroutine with a name only stops coroutines started by that name, which is how
		// PustiRandomExtendedAnimaciju starts the loop.
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 1);
	}

	public void OpraoZube ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 2);
		StartCoroutine(PustiZvukSaKasnjenjem(6,0.2f));
	}

	public void BrknuoUDesnoOko ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 3);
		StartCoroutine(PustiZvukSaKasnjenjem(4,0.001f));
	}

	public void BrknuoULevoOko ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 4);
		StartCoroutine(PustiZvukSaKasnjenjem(4,0.001f));
	}

	public void UdaracUGlavu ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 5);
		StartCoroutine(PustiZvukSaKasnjenjem(58,0.001f));
	}

	public void PipanjeUsta ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 6);
	}

	public void PokazeDaSuMuPrljaviZubi ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 7);
		StartCoroutine (PustiZvukSaKasnjenjem (2,0.6f));
	}

	/// <summary>
	/// The mouth-movement floats also stop the idle loop, so steering the mouth suppresses the
	/// extras.
	/// </summary>
	public void PodesiPomeranjeUstaVodoravno (float pomeraj)
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetFloat ("PomeranjeUstaVodoravno", pomeraj);
	}

	public void PodesiPomeranjeUstaUspravno (float pomeraj)
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetFloat ("PomeranjeUstaUspravno", pomeraj);
	}

	public void Namigne ()
	{
		StopCoroutine ("PustiExtendedAnim");
		animatorPasPranjeZuba.SetInteger ("IntSwitch", 8);
		StartCoroutine(PustiZvukSaKasnjenjem(5,0.001f));
	}

	public void PustiRandomExtendedAnimaciju ()
	{
		Debug.Log ("PustiRandomExtendedAnimaciju");
		// Stopping before starting keeps at most one copy of the loop running.
		StopCoroutine ("PustiExtendedAnim");
		StartCoroutine ("PustiExtendedAnim");
		
	}

	public IEnumerator PustiExtendedAnim ()
	{
		Debug.Log ("PustiExtendedAnim");
		yield return new WaitForSeconds (5f);
		if (!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba ()) {
			if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0) {
				Namigne ();
				Debug.Log("Namigne "+brojacZaOdabirRandomExtendedAnimacije);
			} else {
				PokazeDaSuMuPrljaviZubi ();
				Debug.Log("PokazeDaSuMuPrljaviZubi "+brojacZaOdabirRandomExtendedAnimacije);
			}
		} else {
			Namigne ();
			Debug.Log("Namigne "+brojacZaOdabirRandomExtendedAnimacije);
		}			
		
		brojacZaOdabirRandomExtendedAnimacije++;
		PustiRandomExtendedAnimaciju ();
	}

	/// <summary>
	/// This coroutine is started directly rather than by name, so the StopCoroutine calls by name
	/// in the reaction methods do not cancel a pending sound.
	/// </summary>
	IEnumerator PustiZvukSaKasnjenjem (int zvuk,float time)
	{
		yield return new WaitForSeconds (time);
		kojiZvuk.PustiZvuk (zvuk);		
	}
}
