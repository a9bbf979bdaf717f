/*
 * Scrolls objekat_koji_se_pomera along its local y axis by dragging, with a glide after release.
 * Short taps on direct children of parent_od_dugmica become ButtonClicked messages to
 * transformSaSkriptom. Update runs a state machine on shared fields: bool_prst_dole while held,
 * potencijalni_klik until the pointer moves too far, and bool_prst_gore while gliding and
 * settling. levo_kraj and desno_kraj are the lower and upper y limits. A drag may overshoot them
 * and the glide pulls the object back.
 */
using UnityEngine;

public class SliderClickerNoSnap : MonoBehaviour
{
    public Transform objekat_koji_se_pomera;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;
    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;
    public Transform transformSaSkriptom;
	bool prosao_kroz_petlju;
	float korak,levo_kraj,desno_kraj,razlika_po_x,razlika_po_y;
	float brzina_kretanja;
	
	/// <summary>
	/// These tuning values are applied once per frame, so how closely the drag follows and how the
	/// glide feels depend on the frame rate.
	/// </summary>
	float koeficijent_za_brzinu_kretanja_swipea = 0.25f;
	float koeficijent_za_usporavanje_swipe_a = 0.1f;
	float koeficijent_pracenja_prsta = 0.4f;
	float koeficijent_smanjenja_brzine = 0.1f;
	float granicna_vrednost_za_smanjenje_brzine = 2.0f;
	float koeficijent_smanjenja_brzine_2 = 0.15f;
	float granicna_brzina = 1f;
	
	public bool dozvoljenSwipe = true;
	bool prethodno_isao_na_desno = true;

	/// <summary>
	/// This is the distance in world units, on either axis, that the pointer may move after a press
	/// and still count as a tap.
	/// </summary>
	float granica_za_klik = 0.3f;	
	
	/// <summary>
	/// With exactly this many elements, Setuj_Vrednosti puts both limits at 3. Each extra element
	/// raises the upper limit by c_korak.
	/// </summary>
	int c_osnovni_broj_elemenata = 9;
	float c_korak = 1f;
	bool bool_prst_dole;
	bool bool_prst_gore;
	bool potencijalni_klik;
	Vector3 pocetna_pozicija_misa;
	Vector3 trenutna_pozicija_misa;
	Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	Vector3 temp_pozicija_misa;
	
	Vector3 granica_pozicije;
	
	public Camera HUDCamera;
	
	public int brojElemenata = 13; 
	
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
	
	void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
	}
	
	/// <summary>
	/// Indices are sent 1-based, so the first child gives ButtonClicked(1).
	/// </summary>
	void Kliknuto_Dugme(int indeks_dugmeta)
	{
		transformSaSkriptom.SendMessage("ButtonClicked", indeks_dugmeta +1);
	}
	
	void PrstDole()
	{
		transformSaSkriptom.SendMessage("FingerDownMaydayMayday");
	}
	
	void Kliknuto_OK()
	{
	}
	
	void Kliknuto_Back()
	{
	}
	
	void Start()
	{
		Setuj_Vrednosti(brojElemenata);
	}
	
	/// <summary>
	/// Takes the upper limit first and moves the object to it. It also syncs the three cached
	/// positions, so no drag or glide target points at the old place.
	/// </summary>
	public void Setuj_Granice(float _desno_kraj, float _levo_kraj)
	{
		korak = c_korak;
		levo_kraj = _levo_kraj;
		desno_kraj = _desno_kraj;
		
		objekat_koji_se_pomera.localPosition = new Vector3(objekat_koji_se_pomera.localPosition.x, desno_kraj, objekat_koji_se_pomera.localPosition.z);
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}
	
	/// <summary>
	/// The lower limit is fixed at 3 and the upper one is 3 + (count − 9) × 1. The default 13 gives
	/// 7, while 5 gives −1, which is below the lower limit.
	/// </summary>
	void Setuj_Vrednosti(int broj_elemenata)
	{
		var osnovni_broj_elemenata = c_osnovni_broj_elemenata;
		korak = c_korak;
		levo_kraj = 3;
		desno_kraj = levo_kraj + (broj_elemenata - osnovni_broj_elemenata)*korak;
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
			{
				
			    Ray ray= HUDCamera.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit= new RaycastHit();
				
				if (Physics.Raycast (ray, out hit))
					{
						// The loop runs one past the child count, and that final pass checks the
						// background. Only a hit on a direct child's own collider counts.
						for(var i = 0; i < parent_od_dugmica.childCount+1; i ++)
						{
							if( i < parent_od_dugmica.childCount )	// da li je u pitanju dugme koliko odakle je dodirnuto
							{
								if(hit.transform == parent_od_dugmica.GetChild(i) )
								{
									// A press on a child starts as a possible tap and snapshots
									// the pointer and object positions that the drag is measured
									// from.
									potencijalni_klik = true;
									Prst_Dole_Na_Dugme(i);
								    bool_prst_dole = true;
									bool_prst_gore = false;
									
									pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
									trenutna_pozicija_misa = pocetna_pozicija_misa;
	
									trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
									pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
									krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
									
									razlika_po_x = 0;
									razlika_po_y = 0;
								}
							}
							else if(hit.transform == pozadina_za_kliktanje)	// da li je dodirnut kraj samog kraj od elementa po kojem vise moze da se npr klikne
							{
								// A background press while gliding leaves potencijalni_klik as the
								// last gesture left it. After a swipe it is false, so the press
								// acts as a drag at once and halts the glide.
								if(! bool_prst_gore)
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
					}
			}
		
		else if (Input.GetMouseButtonUp (0))
			{
				Prst_Gore_Dugme();
			
				if(pustena_animacija_dugmeta)
				{
					(transform_koji_se_animira.GetComponent <Animation>()) ["Bounce3"].time = 0.0f;
					(transform_koji_se_animira.GetComponent <Animation>()).Play("Bounce3");
					pustena_animacija_dugmeta = false;
				}
				
				// The tap is confirmed by a second raycast. The child under the pointer at release
				// gets the click and ends the gesture, even if it was not the pressed one. A
				// background hit calls PrstDole. Otherwise bool_prst_gore stays set, so the glide
				// branch runs with whatever speed remains.
				if(bool_prst_dole && potencijalni_klik)
				{
					bool_prst_dole = false;
					bool_prst_gore = true;
					
				    Ray ray= HUDCamera.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit= new RaycastHit();
				
					if (Physics.Raycast (ray, out hit))
					{
						for(var i = 0; i < parent_od_dugmica.childCount; i ++)
						{
							if(i < parent_od_dugmica.childCount )
							{
								if(hit.transform == parent_od_dugmica.GetChild(i))						// ako je ovo dugme koje je ispod misa onda se izvrsi funkcija
								{
									bool_prst_gore = false;
									
									Kliknuto_Dugme(i);
								}
							}
						}
						
						if(hit.transform == pozadina_za_kliktanje)					// ako je ovo pozadina.. onda se izvrsi funkcija
						{
							PrstDole();
						}
					}
					
				}
				else if(bool_prst_dole && ! potencijalni_klik)
				{
					prosao_kroz_petlju = false;
					// Release speed measures how far the object lags the finger target, per
					// second. With target 5.0, object 4.8 and deltaTime 0.02, speed is 0.25 × 0.2
					// / 0.02 = 2.5, and the glide aims at 4.8 + 2.5 = 7.3.
					brzina_kretanja = koeficijent_za_brzinu_kretanja_swipea*(trenutna_pozicija_objekta_koji_se_pomera.y - objekat_koji_se_pomera.localPosition.y)/Time.deltaTime;
					bool_prst_dole = false;
					bool_prst_gore = true;
					
					// When released past a limit, the glide aims straight at that limit with a
					// small speed pointing back inside.
					if(objekat_koji_se_pomera.localPosition.y < levo_kraj)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
						brzina_kretanja = 0.1f; 
					}
					else if(objekat_koji_se_pomera.localPosition.y > desno_kraj)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
						brzina_kretanja = -0.1f; 
					}
					else
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
					}
					
					
					
		    		if (brzina_kretanja > 0)
					{
						prethodno_isao_na_desno = false;
					}
					else if (brzina_kretanja < 0)
					{
						prethodno_isao_na_desno = true;
					}
				}
			}
		
		else if(bool_prst_dole)																	// ovde tabira
			{
				trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
				
				// Offsets are measured from the press point. Beyond ±0.3 on either axis, a
				// possible tap becomes a drag for the rest of the gesture.
				razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
				razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
				
				if(potencijalni_klik)
				{
					if( razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
					{	
						potencijalni_klik = false;
				 		Prst_Gore_Dugme();
					}
				}
				if( !potencijalni_klik && dozvoljenSwipe)
				{
					// Only y follows the finger, and x and z come from the press snapshot. More
					// than 1.25 past a limit, the target is pinned 1 unit beyond it: with a lower
					// limit of 3, a target of 1.5 becomes 2.
					trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;
					if(trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj - 1.25f)
					{
						trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 1;
					}
					if(trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj + 1.25f)
					{
						trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 1;
					}
					// The object moves 40% of the remaining gap each frame, so it trails the
					// finger. That lag is what the release speed measures.
					objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, koeficijent_pracenja_prsta);
				}
			}
		else if(bool_prst_gore && dozvoljenSwipe)
			{
				// Speed decays 10% a frame above magnitude 2 and 15% below it. It never moves the
				// object and only decides when settling starts. The position eases 10% a frame
				// toward krajnja_pozicija_objekta_koji_se_pomera.
				if( brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
				{
					brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, koeficijent_smanjenja_brzine);
				}
				else
				{
					brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, koeficijent_smanjenja_brzine_2);
				}
				
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, koeficijent_za_usporavanje_swipe_a);
				// Settling starts once speed is below 0.15. A position at or past a limit
				// retargets that limit. If more than 0.1 remains, speed resets to 0.15, which the
				// next frame's decay drops to 0.1275, so settling repeats each frame. Once within
				// 0.1, the object snaps to the target and gliding ends.
				if(Mathf.Abs(brzina_kretanja) < 0.15f)
				{
					if(objekat_koji_se_pomera.localPosition.y < levo_kraj + 0.01f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
					}
					else if(objekat_koji_se_pomera.localPosition.y > desno_kraj - 0.01f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
					}
					if(Mathf.Abs(objekat_koji_se_pomera.localPosition.y - krajnja_pozicija_objekta_koji_se_pomera.y) > 0.1f)
					{
						brzina_kretanja = 0.15f;
					}
					else
					{
						brzina_kretanja = 0;
						bool_prst_gore = false;
						if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
						{
							objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
						}
					}
				}
		
				// This is a hard stop 2 units past either limit. The object is placed there at
				// once, taking x and z from trenutna_pozicija_objekta_koji_se_pomera, and the
				// glide retargets the limit.
				if(objekat_koji_se_pomera.localPosition.y > desno_kraj + 2)
				{
					trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2;
					objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
				}
				else if(objekat_koji_se_pomera.localPosition.y < levo_kraj - 2)
				{
					trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2;
					objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
				}
			}
	}
}
