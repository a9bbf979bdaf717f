/*
 * Runs a drag-to-brush teeth step. The player presses the object named Cetkica, and the brush then
 * follows the pointer and tilts by screen zone. A ray cast forward from its tip that hits a
 * collider whose name contains UstaKol spawns foam and raises one of six blend-shape weights,
 * indices 4 to 9. Those weights are the only progress record: DaLiJeZavrsioPranjeZuba counts the
 * step done when all six reach 50, and it is checked on release and inside PogodjeniZubi. OnEnable
 * saves the brush pose and sets the weights, while OnDisable and each release clear the foam and
 * put the brush back.
 */
using UnityEngine;
using System.Collections;


public class KontrolaPranjaZubaTut2 : MonoBehaviour
{
	public SkinnedMeshRenderer prljavstinaZubiSkinnedMeshRenderer;
	
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka kojiZvuk;
	
	/// <summary>
	/// Region codes passed from Update to PogodjeniZubi, one per named mouth collider;
	/// PogodjeniZubi maps each to a blend-shape index between 4 and 9.
	/// </summary>
	private const int pogodjeniDoleLevo = 1;
	private const int pogodjeniDoleSredina = 2;
	private const int pogodjeniDoleDesno = 3;
	private const int pogodjeniGoreLevo = 4;
	private const int pogodjeniGoreSredina = 5;
	private const int pogodjeniGoreDesno = 6;
	

	/// <summary>
	/// Sets the starting weights of blend shapes 4 to 9 and the prljaviSuMuZubi flag, which
	/// PogodjeniZubi needs before it shows the finishing hand. The stored PlayerPrefs value is only
	/// logged; the branch depends on the local trenutnaCistoca, which is 1, so the flag becomes
	/// true and all six weights start at 0, below the 50 that DaLiJeZavrsioPranjeZuba needs.
	/// </summary>
	private void PodesiPrljavostZubaNaPocetku()
	{
		Debug.Log("trenutna vrednost cistoce zuba je " + PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25));
			
			prljaviSuMuZubi = false;
			
			int trenutnaCistoca = 1;
			if(trenutnaCistoca < 10)
				prljaviSuMuZubi = true;
			
			if(prljaviSuMuZubi)
			{
				for(int i = 4; i < 10; i++)
				{
					prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i, 0);
				}
			}
			else
			{
				for(int i = 4; i < 10; i++)
				{
					prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i, 100f);
				}
			}
	}
	
	void Start()
	{
	}

	public GameObject efekatKadOpereZube;
	
	public Camera HudCamera;
	
	public GameObject penaPasta;
	
	public KontrolaAnimacijaPranjeZubaTut animacijePranjeZuba;
	
	private string rez2dKamera;
	
	/// <summary>
	/// True while the brush is held; a press on Cetkica sets it and release or disable clears it,
	/// and it gates all per-frame brush work in Update.
	/// </summary>
	private bool UzeoCetkicu;
	
	public Transform CetkicaCelaTransform;
	public Transform drzacPene;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	/// <summary>
	/// Brush pose captured in OnEnable and restored on each release and on disable.
	/// </summary>
	private Vector3 pocetnaPozCetkica;
	private Quaternion pocetRot;
	private float scaleSredine;
	private float pomVrednost;
	/// <summary>
	/// brojac counts frames the tip spends over a mouth collider; brojac1 counts spawned foam
	/// pieces and is used to enable the collider on every second one.
	/// </summary>
	private int brojac;
	private int brojac1;
	private RaycastHit hit;
	private float brzinaKretanja;
	/// <summary>
	/// Speed threshold for the brushing loop sound; prekoGranice records whether speed is above it,
	/// so the sound starts once per crossing instead of every frame.
	/// </summary>
	private float granica = 0.5f;
	private bool prekoGranice = false;
	private Komunikacija kom;
	
	public GameObject closeDugme;
	public GameObject RukaTut;
	public GameObject RukaTut2;
	private bool prljaviSuMuZubi;
	
	/// <summary>
	/// Makes PogodjeniZubi show the close button and second hand only once.
	/// </summary>
	private bool pokaziRuku;
	
	void OnEnable()
	{
		efekatKadOpereZube.SetActive(false);
		
		closeDugme.SetActive(false);
		
		// The pose must be captured before anything moves the brush, because it is the reset
		// target for release and OnDisable.
		pocetnaPozCetkica = CetkicaCelaTransform.position;
		pocetRot = CetkicaCelaTransform.localRotation;
		
			if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		if (kom != null)
			kom.LogujFlurryDogadjaj ("UsaoUPranjeZuba Tutorijal");
		
		PodesiPrljavostZubaNaPocetku();

		animacijePranjeZuba.PokazeDaSuMuPrljaviZubi ();
	}
	
	void OnDisable()
	{
		// Foam pieces live under drzacPene and would otherwise remain into the next enable.
		UnistiPenu();
		UzeoCetkicu = false;
		
		CetkicaCelaTransform.position = pocetnaPozCetkica;
		CetkicaCelaTransform.rotation = pocetRot;
	}
	
	
	protected virtual void Update()
	{
		if(UzeoCetkicu)
		{
			Debug.Log("******Rotacija cetkice " + CetkicaCelaTransform.localRotation);
			Debug.Log("******Pozicija cetkice " + CetkicaCelaTransform.position);
		
			Vector3 staraPoz = CetkicaCelaTransform.position;

			Vector3 pomPoz;
			
			// The pointer is projected 17 units in front of the HUD camera; only its x and y are
			// kept, and z is pinned to -8.
			pomPoz = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 17f));
			
			float kordx = pomPoz.x;
			float kordy = pomPoz.y;
			
			CetkicaCelaTransform.position = new Vector3(kordx, kordy, -8f);

			// Speed is distance per second scaled by 0.05: a 0.2-unit move in a 1/60 s frame gives
			// 0.05 * 0.2 * 60 = 0.6, above granica 0.5, so the loop sound starts.
			brzinaKretanja = 0.05f * Vector3.Distance(CetkicaCelaTransform.position, staraPoz) / Time.deltaTime;
			
			// The sound is started only on the rise above granica, and the flag clears only once
			// speed falls below it, so the next fast stroke can start it again.
			if(prekoGranice == false)
			{
				if(brzinaKretanja > granica)
				{
					prekoGranice = true;
					kojiZvuk.PustiLoop(3);
				}
			}
			else
			{
				if(brzinaKretanja < granica)
				{
					prekoGranice = false;
				}
			}
			
			Quaternion rotacija;
			
			// Outside world x 99 to 102.4 the brush uses the resting tilt. Inside, local y in
			// (0.083, 0.115) or (0.055, 0.083] picks a band, and x below 101 splits each band into
			// two tilts; any other y falls back to the resting tilt.
			if(CetkicaCelaTransform.position.x <= 99f || CetkicaCelaTransform.position.x > 102.4f)//ovaj x je x osa cetkice
			{
				rotacija = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
			}
			else
			{
				// ovaj y je osa za dole gore, na cetkici, gledaj u unity
				if(CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f)
				{
					Debug.Log("Gore " + CetkicaCelaTransform.localPosition.y);
					Debug.Log("Gore " + CetkicaCelaTransform.localRotation);
				
					if(CetkicaCelaTransform.position.x < 101f)//gornje dodje na desnu stranu ekrana i na sredinu
					{
						rotacija = new Quaternion(-0.6f, -0.7f, 0.4f, 0.1f);
					}
					else //donje na ekranu
					{
						rotacija = new Quaternion(-0.7f, -0.7f, 0f, -0.2f);
					}
				}
				else if(CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f)
				{
					Debug.Log("dole " + CetkicaCelaTransform.localPosition.y);
					
					if(CetkicaCelaTransform.position.x < 101f)//gornje dodje na desnu stranu ekrana i na sredinu
					{
						rotacija = new Quaternion(-0.4f, -0.8f, 0.4f, 0f);
					}
					else //donje na ekranu
					{
						rotacija = new Quaternion(-0.7f, -0.5f, 0.3f, -0.4f);
					}
				}
				else
				{
					rotacija = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
				}
			}
			
			// A Lerp factor of 10 * deltaTime eases toward the chosen tilt; at 60 fps each frame
			// covers about a sixth of the remaining gap instead of snapping.
			CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacija, Time.deltaTime * 10f);
			
			// The tip casts along world +z; only colliders whose names contain UstaKol count as
			// mouth contact.
			if(Physics.Raycast(new Ray(vrhCetkice.position, Vector3.forward), out hit))
			{
				if(hit.collider.name.Contains("UstaKol"))
				{
					brojac++;
					
					// Foam and progress come on every fifth frame of contact, so at 60 fps a held
					// stroke gives about 12 foam pieces and 12 region hits per second.
					if(brojac % 5 == 0)
					{
						brojac1++;
						
						GameObject penica = Instantiate(penaPasta, new Vector3(vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), rotacija) as GameObject;
						
						penica.transform.parent = drzacPene;
						
						if(brojac1 % 2 == 0)
						{
							penica.GetComponent<CapsuleCollider>().enabled = true;
						}
						
						// Each region nudges the foam by its own offset, sets z relative to
						// drzacPene and reports its region code. A UstaKol name that matches none
						// of these still gets foam but no progress.
						if(hit.collider.gameObject.name == "UstaKolDoleDesno")
						{
							penica.transform.position = new Vector3(penica.transform.position.x - 0.3f, penica.transform.position.y + 0.15f, drzacPene.transform.position.z + 1.7f);
							PogodjeniZubi(pogodjeniDoleDesno);
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleLevo")
						{
							penica.transform.position = new Vector3(penica.transform.position.x, penica.transform.position.y + 0.1f, drzacPene.transform.position.z + 1.7f);
							PogodjeniZubi(pogodjeniDoleLevo);
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleSredina")
						{
							penica.transform.position = new Vector3(penica.transform.position.x, penica.transform.position.y + 0.07f, drzacPene.transform.position.z + 1.1f);
							
							
							PogodjeniZubi(pogodjeniDoleSredina);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreLevo")
						{
							penica.transform.position = new Vector3(penica.transform.position.x, penica.transform.position.y, drzacPene.transform.position.z + 1.4f);
							
							PogodjeniZubi(pogodjeniGoreLevo);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreDesno")
						{
							penica.transform.position = new Vector3(penica.transform.position.x, penica.transform.position.y, drzacPene.transform.position.z + 1.2f);
							
							PogodjeniZubi(pogodjeniGoreDesno);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreSredina")
						{
							
							penica.transform.position = new Vector3(penica.transform.position.x, penica.transform.position.y, drzacPene.transform.position.z + 0.7f);
							PogodjeniZubi(pogodjeniGoreSredina);
						}
						
						float scale = Random.Range(0.17f, 0.22f);
						penica.transform.localScale = new Vector3(scale, scale, scale);
					}
				}
			}
			
			// Tip-to-mouth offsets drive the mouth animation, horizontal divided by 1.5 and
			// vertical by 3; a tip 0.75 right of and 0.3 above the mouth gives 0.5 and 0.1.
			Vector2 coord1 = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector2 coord2 = new Vector2(vrhCetkice.position.x, vrhCetkice.position.y);

			float razdaljina = coord2.x - coord1.x;
			float razdaljinaUspravno = coord2.y - coord1.y;

			animacijePranjeZuba.PoceoPranjeZuba();
			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(razdaljina / 1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno(razdaljinaUspravno / 3f);
		
		}
		
		// Any press hides the finish effect; only a press that starts on the object named Cetkica
		// picks up the brush.
		if(Input.GetMouseButtonDown(0))
		{
			efekatKadOpereZube.SetActive(false);
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == "Cetkica")
			{
				UzeoCetkicu = true;
				RukaTut.SetActive(false);
				animacijePranjeZuba.PoceoPranjeZuba();
				kojiZvuk.PustiZvuk(11);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			
			// Foam is cleared and the brush returned before completion is judged, so both success
			// and failure leave the brush at its start pose.
			if(UzeoCetkicu)
			{
				UnistiPenu();
				
				UzeoCetkicu = false;
				
				CetkicaCelaTransform.position = pocetnaPozCetkica;
				CetkicaCelaTransform.localRotation = pocetRot;
				
				
				// Success shows the effect, close button and second hand, credits energy through
				// OpraniZubi and switches to idle after a delay; failure replays the dirty-teeth
				// animation.
				if(DaLiJeZavrsioPranjeZuba())
				{
					efekatKadOpereZube.SetActive(true);
					
					closeDugme.SetActive(true);

					animacijePranjeZuba.OpraoZube();
					energije.OpraniZubi();
					
					RukaTut2.SetActive(true);
					
					StartCoroutine("PustiIdlePranjeZuba");
					if (kom != null)
						kom.LogujFlurryDogadjaj ("ZavrsioPranjeZuba Tutorijal");
				}
				else
				{
					efekatKadOpereZube.SetActive(false);
					animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
					Debug.Log("NIJe");
				}
			}
		}
	}
	
	private void ZvukKadNijeOpraoZube()
	{
	}
	
	/// <summary>
	/// Waits 2.04 seconds of scaled time before the idle animation; Update starts it by name.
	/// </summary>
	private IEnumerator PustiIdlePranjeZuba()
	{
		yield return new WaitForSeconds(2.04f);
		
		animacijePranjeZuba.PustiIdle();
	}
	
	/// <summary>
	/// Scans all six weights without stopping early, so each region under 50 is logged; a single
	/// weight below 50 fails the check.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba()
	{
		bool uspeh = true;
		
		for(int i = 4; i < 10; i++)
		{
			if(prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(i) < 50)
			{
				Debug.Log("Zavrsio pranje zuba indeks i = " + i + " stepen nezavrsenosti " + prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(i));
				uspeh = false;
			}
		}
		return uspeh;
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays the same during the loop
	/// and index-based iteration reaches every child.
	/// </summary>
	private void UnistiPenu()
	{
		if(drzacPene.childCount > 0)
		{
			for(int i = 0; i < drzacPene.childCount; i++)
			{
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
	}
	
	/// <summary>
	/// Casts up to 30 units from the HUD camera through the pointer and returns the hit transform's
	/// name, or an empty string when nothing is hit; callers compare names such as Cetkica.
	/// </summary>
	protected string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(new Vector3(tach.x, tach.y, tach.z) + Vector3.forward * 4.71f);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Adds 20 to a weight and snaps any result above 50 to 100, so a region goes 0, 20, 40, then
	/// 60, which becomes 100, on the third hit. Codes outside 1 to 6 leave the index at 4.
	/// </summary>
	private void PogodjeniZubi(int pozicijaKojaJePogodjena)
	{
		int index = 4;
		
		switch(pozicijaKojaJePogodjena)
		{
		case pogodjeniDoleLevo:	
			index = 6;
			break;

		case pogodjeniDoleSredina:	
			index = 4;
			break;

		case pogodjeniDoleDesno:	
			index = 5;
			break;

		case pogodjeniGoreLevo:	
			index = 9;
			break;

		case pogodjeniGoreSredina:	
			index = 7;
			break;

		case pogodjeniGoreDesno:	
			index = 8;
			break;
		}
		
		float vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(index);
		
		// The two middle regions first spend their hits on neighbouring shapes. Index 4 raises 6
		// until it is 100, then 5, and only then 4 itself; index 7 does the same with 9 and then
		// 8. These early returns skip the completion check below.
		if(index == 4)
		{
			float vrednostKutnjaca1 = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(6);
			float vrednostKutnjaca2 =  prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(5);
			
			if(vrednostKutnjaca1 < 100f)
			{
				vrednostKutnjaca1 += 20f;
				
				if(vrednostKutnjaca1 > 50f)
					vrednostKutnjaca1 = 100f;
				
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight (6, vrednostKutnjaca1);	
				return;
			}
			else if(vrednostKutnjaca2 < 100f)
			{
				vrednostKutnjaca2 += 20f;
				
				if(vrednostKutnjaca2 > 50f)
					vrednostKutnjaca2 = 100f;
				
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight (5, vrednostKutnjaca2);
				return;
			}
		}
		else if(index == 7)
		{
			float vrednostKutnjaca1 = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(9);
			float vrednostKutnjaca2 =  prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(8);
			
			if(vrednostKutnjaca1 < 100f)
			{
				vrednostKutnjaca1 += 20f;
				
				if(vrednostKutnjaca1 > 50f)
					vrednostKutnjaca1 = 100f;
				
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight (9, vrednostKutnjaca1);	
				return;
			}
			else if(vrednostKutnjaca2 < 100f)
			{
				vrednostKutnjaca2 += 20f;
				
				if(vrednostKutnjaca2 > 50f)
					vrednostKutnjaca2 = 100f;
				
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight (8, vrednostKutnjaca2);
				return;
			}
		}
		
		vrednostZuba += 20f;
		
		if(vrednostZuba > 50f)
			vrednostZuba = 100f;
		prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight (index, vrednostZuba);
		
		// Shows the close button and second hand the first time all six weights reach 50, but only
		// when prljaviSuMuZubi was set.
		if(DaLiJeZavrsioPranjeZuba() && (prljaviSuMuZubi && !pokaziRuku))
		{
			pokaziRuku = true;
			closeDugme.SetActive(true);
			RukaTut2.SetActive(true);
		}
	}
}
