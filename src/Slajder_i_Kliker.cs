/*
 * Scrolls a horizontal strip of category buttons with the primary mouse button. Dragging moves
 * objekat_koji_se_pomera along local x. Releasing lets the strip coast, then snap to whole steps
 * between two ends computed from the button count. A short press and release on a button or arrow
 * counts as a click. Update runs a state machine over bool_prst_dole (held and tracking),
 * bool_prst_gore (released and coasting) and potencijalni_klik (press has not yet moved past the
 * click threshold). Button clicks go by index to the room component on InterfejsSkripta, and the
 * arrows shift the strip by one step.
 */
using UnityEngine;
using System.Collections;

public class Slajder_i_Kliker : MonoBehaviour 
{
	
	public KontrolaZvuka kojiZvuk;
	public Transform strelicaLevoKategorije, strelicaDesnoKategorije;
	/// <summary>
	/// The children of parent_od_dugmica are the clickable buttons, and their count sets the scroll
	/// range; objekat_koji_se_pomera is what actually moves.
	/// </summary>
	public Transform objekat_koji_se_pomera, parent_od_dugmica, pozadina_za_kliktanje;
	bool pustena_animacija_dugmeta;
	Transform transform_koji_se_animira;

	public Camera HUDCamera;
	public Transform InterfejsSkripta;
	
	Transform temp_transform;
	
	
	/// <summary>
	/// Set once the coasting target has been snapped to the step grid, or found to lie outside the
	/// range, so the snap runs at most once per release.
	/// </summary>
	bool prosao_kroz_petlju;
	
	/// <summary>
	/// Maximum world-space mouse movement on either axis for a press to still count as a click.
	/// </summary>
	float granica_za_klik = 0.2f;
	
	float korak;
	float levo_kraj, desno_kraj;
	float razlika_po_x, razlika_po_y;
	float brzina_kretanja;
	/// <summary>
	/// The coasting speed must fall below this before the target is snapped to the grid.
	/// </summary>
	float granicna_brzina = 2f;
	
	bool bool_prst_dole;
	bool bool_prst_gore;
	bool potencijalni_klik;
	
	/// <summary>
	/// Breaks the tie when the release speed is exactly zero: true snaps toward desno_kraj minus
	/// whole steps, false toward levo_kraj plus whole steps.
	/// </summary>
	bool prethodno_isao_na_desno = true;
	
	Vector3 pocetna_pozicija_misa;
	Vector3 trenutna_pozicija_misa;
	
	/// <summary>
	/// Start position at press time, drag target while held, and resting target while coasting.
	/// </summary>
	Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	Vector3 temp_pozicija_misa;
	Vector3 granica_pozicije;
	
	
	/// <summary>
	/// Local x the strip is placed at on the next OnEnable; the default equals desno_kraj.
	/// </summary>
	float zadnja_zabelezena_pozicija = 1.5f;
	
	void Prst_Dole_Na_Dugme(int indeks)
	{
	}
	
	
	
	void Prst_Gore_Dugme()
	{
		
	}
	
	
	
	public void Dugme_Selektovano(int indeks)
	{
	}
	
	
	
	public void Deselektuj_Sve_Dugmice()
	{
	}
	
	
	
	/// <summary>
	/// Remembers the pressed arrow so that a release is accepted only over the same transform.
	/// </summary>
	void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}
	
	
	
	/// <summary>
	/// Forwards the index to each room component present on InterfejsSkripta; if several are
	/// attached, every one of them receives it.
	/// </summary>
	void Kliknuto_Dugme(int indeks_dugmeta)
	{
		Debug.Log("Kliknuto dugme sa indeksom : " + indeks_dugmeta);
		
		
		Deselektuj_Sve_Dugmice();

		//Dress Up Soba
		if(InterfejsSkripta.GetComponent<DressUpSoba>() != null)
		{
			InterfejsSkripta.GetComponent<DressUpSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		//Decor Sa Spavacam Sobom
		if(InterfejsSkripta.GetComponent<DecorSpavacaSoba>() != null)
		{
			InterfejsSkripta.GetComponent<DecorSpavacaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);	
		}
		
		//Ako kupatilo
		if(InterfejsSkripta.GetComponent<DecorKupatiloSoba>() != null)
		{
			InterfejsSkripta.GetComponent<DecorKupatiloSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		//Ako dnevna soba
		if(InterfejsSkripta.GetComponent<DecorDnevnaSoba>() != null)
		{
			InterfejsSkripta.GetComponent<DecorDnevnaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		//Ako Kuhinja
		if(InterfejsSkripta.GetComponent<DecorKuhinjaSoba>() != null)
		{
			InterfejsSkripta.GetComponent<DecorKuhinjaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

	}
	
	void Kliknuto_OK()
	{	
		
		
		Deselektuj_Sve_Dugmice();
		
	}
	
	
	
	void Kliknuto_Back()
	{
		
		
		Deselektuj_Sve_Dugmice();
		
	}
	
	
	
	void Kliknuto_Unlock()
	{
		
	}
	
	
	
	void Kliknuto_Get_It_Sivo()
	{
		
	}     
	
	
	
	void Kliknuto_Get_It_Zeleno()
	{
		

	}
	
	
	/// <summary>
	/// Gives the strip a resting target exactly one step to the left and enters the coasting state
	/// with speed -1. Speed decays by 10% a frame, so about 18 frames pass before it is under 0.15
	/// and the settle branch runs. If prosao_kroz_petlju is already set, the grid snap is skipped
	/// and the strip just settles on this target.
	/// </summary>
	void KliknutoDesnoKategorije()
	{
		brzina_kretanja = -1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;

		bool_prst_gore = true;
		potencijalni_klik = false;
		
		// Restarting by name cancels a still-running wait from an earlier arrow press.
		StopCoroutine("CekajKlik");		
		StartCoroutine("CekajKlik");
		
		kojiZvuk.PustiZvuk(90); // General Click
	}

	void KliknutoLevoKategorije()
	{
		brzina_kretanja = 1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;

		bool_prst_gore = true;
		potencijalni_klik = false;
		
		StopCoroutine("CekajKlik");		
		StartCoroutine("CekajKlik");
		
		kojiZvuk.PustiZvuk(90); // General Click
	}
	
	
	/// <summary>
	/// Only waits half a second; starting it by string lets StopCoroutine("CekajKlik") cancel it.
	/// </summary>
	IEnumerator CekajKlik()
	{
		yield return new WaitForSeconds(0.5f);
		
		
	}
	
	
	/// <summary>
	/// Stored value is read only in Setuj_Vrednosti, so it takes effect the next time this
	/// component is enabled.
	/// </summary>
	public void Zadnja_pozicija(float poz_x)
	{
		zadnja_zabelezena_pozicija = poz_x;
	}
	
	
	
	void OnEnable()
	{
		// Ends and start position are recomputed on every enable, so a changed button count is
		// picked up then.
		Setuj_Vrednosti(parent_od_dugmica.childCount);
	}
	
	

	
	void Setuj_Vrednosti(int broj_elemenata)
	{
		korak = 1f;
		// With 10 buttons, levo_kraj is -10 + 5.5 = -4.5, so the range up to desno_kraj 1.5 holds
		// 6 steps of korak 1. desno_kraj - levo_kraj is always n - 4, a whole number, so grids
		// counted from either end coincide.
		levo_kraj = -broj_elemenata + 5.5f;
		Debug.Log("br elemenata = " + broj_elemenata);
		Debug.Log("Levi kraj = " + levo_kraj);

		desno_kraj = 1.5f;
		
		// All three tracked positions are set to the placed position, so the first coasting or
		// drag frame starts with no offset.
		objekat_koji_se_pomera.localPosition = new Vector3(zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}
	
	
	
	void Update()
	{
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
				
				// Any press that hits a collider cancels a pending arrow wait.
				StopCoroutine("CekajKlik");
				
				// Runs one extra pass: passes below childCount test the buttons, and only the
				// final pass (i == childCount) tests the background collider.
				for(int i = 0; i < parent_od_dugmica.childCount + 1; i++)
				{
					
                    if(i < parent_od_dugmica.childCount)
					
					{
                        if(hit.transform == parent_od_dugmica.GetChild(i))
						
						{
							
							// A press landing while the strip still coasts only grabs the strip;
							// it cannot become a click.
							if(!bool_prst_gore)
							
								{
								potencijalni_klik = true;
								Prst_Dole_Na_Dugme(i);
								}
							
							
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							// Drag deltas are measured in world units from this press point, and
							// the strip offset from its position at press time.
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
						
			
					}
                    else if(hit.transform == pozadina_za_kliktanje)

                    {
                        if (!bool_prst_gore)

                        {
                            potencijalni_klik = true;
                        }



                        bool_prst_dole = true;
                        bool_prst_gore = false;

                        pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
                        trenutna_pozicija_misa = pocetna_pozicija_misa;

                        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

                        razlika_po_x = 0;
                        razlika_po_y = 0; 

                    }


				}

				
				// An arrow press leaves the drag states, so the release falls through to the
				// branch that checks temp_transform.
				if(hit.transform == strelicaLevoKategorije)
				{
					
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(strelicaLevoKategorije);
				}
				
				else if(hit.transform == strelicaDesnoKategorije)
				{
					
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true;

					Klik_na_dole_na_dugme(strelicaDesnoKategorije);
				}
				

				
				
			}
			
		}
		
		else if(Input.GetMouseButtonUp(0))
		{

			Prst_Gore_Dugme();

			// Rewinding to time 0 restarts the clip even when it is still playing.
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");

				pustena_animacija_dugmeta = false;
			}
			
			// Held, but never moved past granica_za_klik: a tap, so the button under the release
			// point, if any, is clicked.
			if(bool_prst_dole && potencijalni_klik)
			{
				
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					for(int i = 0; i < parent_od_dugmica.childCount; i++)
					{
							if(i < parent_od_dugmica.childCount)
							{
								if(hit.transform == parent_od_dugmica.GetChild(i))
								{
									Kliknuto_Dugme(i);
								}
							}
						}
					
				}


            }
            else if (bool_prst_dole)
            {


                prosao_kroz_petlju = false;

                // While dragging, the strip lags its target through a 0.1 Lerp, so the gap
                // approximates velocity. Example: target 1.0, strip 0.8, deltaTime 0.02 gives 0.05
                // * 0.2 / 0.02 = 0.5.
                brzina_kretanja = (0.05f * (trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x)/Time.deltaTime);

                bool_prst_dole = false;
                bool_prst_gore = true;



                // Released past an end: target that end with a small speed pointing back inside.
                if (objekat_koji_se_pomera.localPosition.x < levo_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
                    brzina_kretanja = 0.1f;
                }

                else if (objekat_koji_se_pomera.localPosition.x > desno_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
                    brzina_kretanja = -0.1f;
                }

                else
                {
                    krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
                }

                // At exactly zero speed the flag keeps its previous value.
                if (brzina_kretanja > 0)
                {
                    prethodno_isao_na_desno = false;
                }
                else
                {
                    if (brzina_kretanja < 0)
                    {
                        prethodno_isao_na_desno = true;
                    }
                }

				
			}
			
			// Ovde se desava klik; 
			
			else
			{
				// Arrow clicks need the press and release to hit the same arrow, which
				// Klik_na_dole_na_dugme stored in temp_transform.
				if(potencijalni_klik)
				{
					Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);

					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
						if(hit.transform == temp_transform)
						{
							if(hit.transform == strelicaLevoKategorije)
							{
								KliknutoLevoKategorije();
							}
							else if(hit.transform == strelicaDesnoKategorije)
							{
								KliknutoDesnoKategorije();
							}
						}
					}

					
				}
			}
			
			
		}
		
		
		else if(bool_prst_dole)
		{
			
			trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
			
			
			
			// Both axes count toward the click threshold, but only the x delta moves the strip.
			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			
			if(potencijalni_klik)
			{
				// Example: moving 0.25 on y alone exceeds 0.2, so the press stops being a click
				// and dragging starts in the same frame.
				if(razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || 	razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
				{
					potencijalni_klik = false;
					
					Prst_Gore_Dugme();
					
				}
			}
			
			
			if(!potencijalni_klik)
			{
				
				// Strip follows the mouse 1:1 in world x from where it was at press time.
				trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x;
				
				// Overscroll is limited: pulled more than 0.25 past an end, the target is held at
				// 0.1 past it.
				if(trenutna_pozicija_objekta_koji_se_pomera.x < levo_kraj - 0.25f)
				{
					trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.1f;
				}
				
				if(trenutna_pozicija_objekta_koji_se_pomera.x > desno_kraj + 0.25f)
				{
					trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.1f;
				}
				
				// Moves 10% of the remaining distance per frame, which smooths the drag.
				objekat_koji_se_pomera.localPosition =  Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
			}
			
		}
		
		else if(bool_prst_gore)
		{
			
			// Decays speed by 10% a frame, e.g. 1.5 becomes 1.35 then 1.215.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.1f);
			
			objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f );
			
			// Snapping waits until the fling has slowed below granicna_brzina and then runs once.
			if(Mathf.Abs(brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju)
			{
				// Targets at or beyond an end are not snapped; the settle branch pulls them back
				// to the end.
				if(krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj)
				{
					if(Mathf.Abs(brzina_kretanja) > 0.2f)
					{
						int i = 0;
						if(brzina_kretanja > 0)
						{
							// Rounds up to the next stop from levo_kraj. With levo_kraj -4.5 and
							// target -2.3, the loop stops at i = 3, giving -1.5.
							while(krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + i * korak)
							{
								i++;
							}
							krajnja_pozicija_objekta_koji_se_pomera.x = i * korak + levo_kraj;
							Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
							prosao_kroz_petlju = true;
						}
						else if(brzina_kretanja < 0)
						{
							
							// Rounds down to the next stop from desno_kraj. With desno_kraj 1.5
							// and target -2.3, the loop stops at i = 4, giving -2.5.
							while(krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - i * korak)
							{
								i++;
							}
							krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i*korak;
							Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
							prosao_kroz_petlju = true;
						}
					}
					
					else
					{
						int i = 0;
						// A slow release snaps by direction, or by prethodno_isao_na_desno when
						// speed is exactly zero.
						if(brzina_kretanja > 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno == false))
						{
							// Raising speed to 1.5 means about 22 frames of 10% decay before it
							// drops under 0.15, so the Lerp nears the target before the exact
							// placement.
							brzina_kretanja = 1.5f;
							while(krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + i * korak)
							{
								i++;
							}
							krajnja_pozicija_objekta_koji_se_pomera.x = i * korak + levo_kraj;
							Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
							prosao_kroz_petlju = true;
						}
						else if(brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno == true))
						{
							brzina_kretanja = -1.5f;
							while(krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - i * korak)
							{
								i++;
							}
							krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i * korak;
							Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
							prosao_kroz_petlju = true;
						}
					}
				}
				else
				{
					// Marks the snap done so later frames go straight to the settle checks.
					prosao_kroz_petlju = true;
				}
			}
			
			else
			{
				// Once slow, a strip still outside the range by more than 0.001 is retargeted to
				// the nearer end. Otherwise it is placed exactly on its target and coasting ends.
				if(Mathf.Abs(brzina_kretanja) < 0.15f)
				{
					if(objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.001f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					}
					else
					{
						if(objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.001f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
						}
						else
						{
							brzina_kretanja = 0;
							bool_prst_gore = false;
							
							if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
							{
								objekat_koji_se_pomera.localPosition =  krajnja_pozicija_objekta_koji_se_pomera;
							}

						}
					}
				}
				
			}
			
			// Hard limit during coasting: the strip is never left more than 0.5 past either end,
			// and its target is reset to that end.
			if(objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.5f)
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
			}
			else if(objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.5f)
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
			}
		}
		
	}
}
