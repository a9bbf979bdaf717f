/*
 * Runs the bathing room. Pressing on the soap drags it, and inside a fixed area it spawns foam
 * objects under drzacPene. Releasing the soap with foam present reveals the shower, which can then
 * be dragged; releasing the shower with no foam left marks the pet as washed and rewards points.
 * Update reads the PoceoSapun and PoceoTus flags, which mouse down sets and mouse up clears.
 * OnEnable resets these flags and records the soap and shower start poses, which mouse up and
 * OnDisable restore. A timed coroutine shows hint hands between touches, and holding on empty
 * space makes the head follow the pointer.
 */
using System.Collections;
using UnityEngine;

public class TusiranjeSoba : MonoBehaviour {

	/// <summary>
	/// Foam spawns only while the soap's world y lies between minVisinaPena and this value, which
	/// PodesiModel sets for each pet size.
	/// </summary>
	private float maxVisinaPena = -3.5f;
	private float minVisinaPena = -22;

	private float granica = 0.5f;

	public bool velikoKuceTusiranje;

	public GameObject LoaderZaSobuKupatilo;

	public KontrolaAnimacijaTusiranje animacije;

	public Transform Pozicija3DModel;
	public Transform Scale3DModela;
	public Transform Rotacija3DModela;
	public Camera HudCamera;

	public KontrolaZvuka zvuci;

	public Transform SapunCeoTransform;
	public Transform drzacPene;
	public GameObject[] penaPrefab;

	public GameObject vodaTus;

	public Transform TusCeoTransform;
	public SkinnedMeshRenderer TusBlandShape;

	private string rez2dKamera;
	private string rez3dKamera;
	/// <summary>
	/// Set when a press lands on empty space and cleared on release; while it is true, Update
	/// steers the head toward the pointer.
	/// </summary>
	private bool drziPristisnuto; 

	private bool OnemoguciKlik;

	private bool PoceoSapun;
	private bool PoceoTus;
	/// <summary>
	/// True while the soap is outside the foam area; Update uses it to pick the soap's tilt pose.
	/// </summary>
	private bool SundjerVan;

	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

	private Vector3 PozicijaKlika;

	private Vector3 pocetnaPozSapun;
	private Vector3 pocetnaPozTus;

	/// <summary>
	/// Set when the soap is released with foam present; while true, a press on empty space does not
	/// start head following.
	/// </summary>
	private bool nasapunjan;
	private float Sirina;

	private Quaternion pocetRot;
	private float brzinaKretanja;

	private bool prekoGranice;

	public GameObject Hand1, Hand2;

	/// <summary>
	/// Once the pet is washed, ActivateHand shows no more hints.
	/// </summary>
	private bool washed = false;

	private bool activateHand = false;

	public GameObject muve;

	public Material strokaMat;

	/// <summary>
	/// Counts the frames spent in the foam area, so foam spawns on every tenth such frame.
	/// </summary>
	private int brojac;
	/// <summary>
	/// This flag and dodajNovciceZaSapun limit each coin reward to once per enable.
	/// </summary>
	private bool dodatiNovcicZaTusiranje;

	private bool pratiGlavom;

	public Transform pozicijaUsta;

	private bool dodajNovciceZaSapun;

	public GameObject novcic;
	public GameObject novcic2;
	public GameObject novcic3;

	public GameObject zvezdiceEfekat;

	/// <summary>
	/// The delay before a hint: 5 seconds for the first one, then 11 seconds between later ones.
	/// </summary>
	private float timeStep = 5f;

	private string pom = string.Empty;

	private void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu();
	}

	/// <summary>
	/// Reads the size index VelicinaPande (1 if unset). Sizes 1 to 3 use the small position and
	/// sizes 4 to 6 use the large one. Sizes 5 and 6 raise the foam ceiling to -1 and 7 so a taller
	/// model can be soaped. Any other value leaves position and scale as they are, but the rotation
	/// is still set.
	/// </summary>
	private void PodesiModel()
	{
		int velicinaLika = PlayerPrefs.GetInt("VelicinaPande", 1);

		if(velicinaLika==1)
		{
			maxVisinaPena = -3.5f;
			Pozicija3DModel.position = PozicijePandePoSobama.PozMalogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaTusiranjeSobaBaby;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeBaby;
		}
		else if (velicinaLika==2)
		{
			maxVisinaPena = -3.5f;
			Pozicija3DModel.position = PozicijePandePoSobama.PozMalogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaTusiranjeSobaTodller;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeTodller;
		}
		else if (velicinaLika==3)
		{
			maxVisinaPena = -3.5f;
			Pozicija3DModel.position = PozicijePandePoSobama.PozMalogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaTusiranjeSobaKid;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeKid;
		}
		else if (velicinaLika==4)
		{
			maxVisinaPena = -3.5f;
			Pozicija3DModel.position = PozicijePandePoSobama.PozVelikogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaTusiranjeSobaTeen;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeKid;
		}
		else if (velicinaLika==5)
		{
			maxVisinaPena = -1;
			Pozicija3DModel.position = PozicijePandePoSobama.PozVelikogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaTusiranjeSobaStudent;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeKid;
		}
		else if (velicinaLika==6)
		{
			maxVisinaPena = 7;
			Pozicija3DModel.position = PozicijePandePoSobama.PozVelikogPsaTusiranjeSoba;
			Scale3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaTusiranjeSobaAdult;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSobaTusiranjeKid;
		}

		Rotacija3DModela.eulerAngles = PozicijePandePoSobama.RotacijaMalogPsaTusiranjeSoba;
	}

	private void PodesiKameruZaSobu()
	{
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKupatiloSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKupatiloSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKupatiloSobaMaliPas;
	}

	/// <summary>
	/// Shows Hand2 once the shower is visible, meaning soaping has left foam, and Hand1 before
	/// that.
	/// </summary>
	private void ActivateHand()
	{
		if(!washed)
		{
			if(TusCeoTransform.gameObject.activeInHierarchy)
			{ActivateHand2();
			}
			else
			{
				ActivateHand1();

			}
		}
	}


	void DeactivateHands()
	{
		Hand1.SetActive(false);
		Hand2.SetActive(false);
	}

	void ActivateHand1()
	{
			Hand1.SetActive(true);
			
	}

	void ActivateHand2()
	{
			Hand2.SetActive(true);
	}

	/// <summary>
	/// Timeline: the first hint appears at 5 s, hides at 12 s, reappears at 23 s, hides at 30 s,
	/// reappears at 41 s, and so on. It is started by name so that DeactivateHandAndStopSchedule
	/// can stop it by name.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{
		timeStep = 5f;
		yield return new WaitForSeconds(timeStep);
		timeStep = 11f;
		ActivateHand();


		while (true)
		{
			yield return new WaitForSeconds(7);
			DeactivateHands();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}

	void DeactivateHandAndStopSchedule()
	{
		DeactivateHands();
		StopCoroutine("ScheduleHandActivation");
	}

	private void OnEnable()
	{
		washed = false;
		DeactivateHands();
		StartCoroutine("ScheduleHandActivation");

		dodatiNovcicZaTusiranje = false;
		dodajNovciceZaSapun = false;
		
		PoceoSapun = false;
		PoceoTus = false;
		// The shower starts inactive, and inactive colliders are not hit by raycasts, so the
		// shower cannot be grabbed until soaping reveals it.
		TusCeoTransform.gameObject.SetActive(false);
		vodaTus.SetActive(false);
		nasapunjan = false;
		SundjerVan = false;

		PodesiModelIKameru();

		// These start poses are captured on every enable so that releases and OnDisable can put
		// the soap and shower back.
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation; 

		pocetnaPozTus = TusCeoTransform.position;

		TusBlandShape.SetBlendShapeWeight(0, 0); 

		animacije.PustiIdle("ulaz");

		// Defaults to 0 when the key is missing. Below 5, flies appear and the dirt material's
		// alpha is 1 - value*0.02, so a value of 3 gives 0.94; at 5 or more the dirt is fully
		// transparent.
		int trenutnaVrednostCistocae = PlayerPrefs.GetInt("trenutnaVrednostCistoce");
		Debug.Log("Vrednost Cistoce u Kupatilo Sceni "+trenutnaVrednostCistocae);

		Color stMatColor = strokaMat.GetColor ("_TintColor");

		if (trenutnaVrednostCistocae < 5) 
		{
			muve.SetActive (true);
			strokaMat.SetColor ("_TintColor", new Color (stMatColor.r, stMatColor.g, stMatColor.b, 1 - trenutnaVrednostCistocae * 0.02f));
		} 
		else 
		{
			muve.SetActive (false);
			strokaMat.SetColor ("_TintColor", new Color (stMatColor.r, stMatColor.g, stMatColor.b, 0));
		}
	}

	private void OnDisable()
	{
		PlayerPrefs.Save();

		if (drzacPene != null)
		{
			if (drzacPene.childCount > 0) {
				// Destroy takes effect at the end of the frame, so childCount stays fixed during
				// the loop and every foam object is visited.
				for (int i = 0; i < drzacPene.childCount; i++) {
					if (drzacPene.GetChild (i) != null) {
						Destroy (drzacPene.GetChild (i).gameObject);
					}
				}
			}
		}
		else
		{
			nasapunjan = false;
		}

		SapunCeoTransform.position = pocetnaPozSapun;
		SapunCeoTransform.rotation = pocetRot;

		TusCeoTransform.position = pocetnaPozTus;

		TusBlandShape.SetBlendShapeWeight (0, 0);

	}

	private void Start ()
	{
		Sirina = Screen.width;
	}

	/// <summary>
	/// Each frame it first moves whichever tool is being dragged, then handles Escape and the mouse
	/// press or release, and finally runs head following or the coin checks.
	/// </summary>
	void Update () 
	{
		if (PoceoSapun) 
		{
			Vector3 tempSapunPoc = SapunCeoTransform.position;

			// Projects the pointer at depth 84.2 and keeps only x and y; the soap itself sits on
			// the plane z = 66.3.
			Vector3 worldChord = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 84.20052f));

			float soapX = worldChord.x;
			float soapY = worldChord.y;

			SapunCeoTransform.position = new Vector3(soapX, soapY, 66.3f);

			Quaternion soapNewRotation = Quaternion.Euler (90, 45, 0);

			if (SundjerVan) 
			{
				Debug.Log("Van Lika SAm 1");
				soapNewRotation = Quaternion.Euler (348.6f, 191.2015f, 90.00001f);
			} 
			else 
			{
				// The pose is chosen by side of the body (x < 1 counts as left); each frame the
				// rotation moves 10% of the way toward it.
				if (SapunCeoTransform.position.x < 1) 
				{
					Debug.Log("Levo");
					soapNewRotation = Quaternion.Euler (349.7001f, 199.9f, 102.6f);

				} else {
					Debug.Log("Desno");
					soapNewRotation = Quaternion.Euler (341.4028f, 149.5203f, 98.85759f);
				}
			}

			SapunCeoTransform.rotation = Quaternion.Lerp (SapunCeoTransform.rotation, soapNewRotation, 0.1f);

			// A rough speed: moving 0.2 units in 0.02 s gives 0.05 * 0.2 / 0.02 = 0.5. Only
			// whether it is above zero is used, so a soap held still adds no foam.
			brzinaKretanja = 0.05f * Vector3.Distance (SapunCeoTransform.position, tempSapunPoc) / Time.deltaTime;

			Debug.Log("Sirina "+SapunCeoTransform.position.x);
			Debug.Log("Visina "+SapunCeoTransform.position.y);

			// The foam area is x in (-4, 6) and y in (minVisinaPena, maxVisinaPena); leaving it on
			// any side marks the soap as out and stops loop sound 10.
			if (SapunCeoTransform.position.x > -4f)
			{
				if (SapunCeoTransform.position.x < 6)
				{
					if (SapunCeoTransform.position.y > minVisinaPena)
					{
						if (SapunCeoTransform.position.y < maxVisinaPena)
						{
							brojac = brojac + 1;

							if (brojac % 10 == 0) {
								// Foam is capped at 100 objects under drzacPene.
								if (brzinaKretanja > 0 && drzacPene.childCount<100) 
								{
									SundjerVan = false;

									GameObject penaNew;


									// The integer Random.Range excludes its upper bound, so this
									// picks 0 to 3 and penaPrefab needs at least four entries.
									int rand = Random.Range (0, 4);

									penaNew = Instantiate (penaPrefab [rand], new Vector3 (SapunCeoTransform.position.x, SapunCeoTransform.position.y, drzacPene.position.z), soapNewRotation) as GameObject;
									penaNew.transform.parent = drzacPene;
									// Each foam object is placed at the soap's x and y on the
									// holder's z plane, then lowered 8 units.
									penaNew.transform.position = new Vector3 (penaNew.transform.position.x, penaNew.transform.position.y - 8f, drzacPene.transform.position.z);

									float randScale = Random.Range (3.5f, 4.5f);

									penaNew.transform.GetChild (0).localScale = new Vector3 (randScale, randScale, randScale);

									zvuci.PustiLoop (10);
								}
							}	
						}
						else {
							SundjerVan = true;
							zvuci.ZaustaviJedanZvuk (10);
						}
					}
					else
					{
						SundjerVan = true;
						zvuci.ZaustaviJedanZvuk (10);
					}
				}
				else {
					SundjerVan = true;
					zvuci.ZaustaviJedanZvuk (10);
				}
			}
			else {
				SundjerVan = true;
				zvuci.ZaustaviJedanZvuk (10);
			}
		} 
		else if (PoceoTus) 
		{
			Vector3 worldChord = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 124.9336f));

			float tusX = worldChord.x;
			// The shower head is clamped to x in [-6, 6] and y in [-3, 3].
			tusX = Mathf.Clamp (tusX, -6, 6); 

			float tusY = worldChord.y;
			tusY = Mathf.Clamp (tusY, -3, 3); 

			// Maps y from -3 to 3 onto a weight from 100 to 0: y = -3 gives 100, y = 0 gives 50
			// and y = 3 gives 0.
			float blendWeight = 100 - (3f + tusY) * 16.66667f;

			TusCeoTransform.position = new Vector3(tusX, tusY, 108.3f);
			TusBlandShape.SetBlendShapeWeight (0, blendWeight);
			Color stMatColor = strokaMat.GetColor ("_TintColor");
			// While the shower is dragged, the dirt alpha moves 2% of the way toward 0 each frame.
			strokaMat.SetColor ("_TintColor", Color.Lerp (strokaMat.GetColor ("_TintColor"), new Color (stMatColor.r, stMatColor.g, stMatColor.b, 0), 0.02f));	
		}

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When the Komunikacija.Chartboost flag is set, Escape only sends SkloniChartboost to
			// the Komunikacija object; otherwise it leaves the room unless a dialog is open.
			if (Komunikacija.Chartboost) 
			{
				if (GameObject.Find ("Komunikacija") != null) 
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else
			{  
				if (KontrolaDijaloga.aktivanDijalog==false)
				{
					UpaliKupatiloSobu();
				}
			}
		}

		if (Input.GetMouseButtonDown(0) && OnemoguciKlik == false) 
		{
			// Any touch hides the hints and stops their schedule; the release starts the schedule
			// again.
			DeactivateHandAndStopSchedule();
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log ("---->GetMouseButtonDown");

			// A hit on a HUD object takes precedence over the 3D scene, and the 3D result is used
			// only when the HUD ray hits nothing.
			if (rez2dKamera == string.Empty) 
			{
				Debug.Log ("---->rez2dKamera prazno");
				Debug.Log ("---->rez3dKamera = " + rez3dKamera);

				if (rez3dKamera == "Sapunce") 
				{
					zvuci.ZaustaviSveZvuke ();
					PoceoSapun = true;
					PoceoSapunF ();
				} 
				else if (rez3dKamera == "TUSSS") 
				{
					zvuci.ZaustaviSveZvuke ();
					PoceoTus = true;
					PranjeKrece ();
					vodaTus.SetActive (true);
					zvuci.PustiLoop (8);

				} 
				else if (rez3dKamera == string.Empty && nasapunjan == false && KontrolaEnergija.bolestanJe == false) 
				{
					StartCoroutine ("CekajPaPokreniPratiGlavom");
					drziPristisnuto = true;
				}
			} else 
			{
				AnimacijaDugmeta (rez2dKamera, 0);
			}

		}
		else if (Input.GetMouseButtonUp(0) && OnemoguciKlik == false) 
		{
			StartCoroutine("ScheduleHandActivation");
			PozicijaMisKrajnja = Input.mousePosition;

			string rez2DKameraMisUp = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraMisUp = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log ("Mouse button up rez2dKamera2 = " + rez2DKameraMisUp);
			Debug.Log ("Mouse button up rez3dKamera2 = " + rez3dKameraMisUp);

			drziPristisnuto = false;

			// The branch is chosen from what was hit at press time, which is kept in rez2dKamera
			// and rez3dKamera, not from what is under the release point.
			if (rez2dKamera == string.Empty) 
			{
				if (PoceoSapun)
				{
					PoceoSapun = false;
					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;
					// Soaping counts only if at least one foam object exists; then the shower is
					// revealed for the rinse step.
					if (drzacPene.childCount > 0) 
					{
						nasapunjan = true;
						TusCeoTransform.gameObject.SetActive(true);
						animacije.PustiIdle(string.Empty);

					}

					zvuci.ZaustaviJedanZvuk(10);
					CancelInvoke ("ProveriSapunZa4Sek");

					animacije.PustiIdle("Zavrsio Sapun");
				}
				else if (PoceoTus)
				{
					PoceoTus = false;
					TusCeoTransform.position = pocetnaPozTus;

					TusBlandShape.SetBlendShapeWeight (0, 0);
					vodaTus.SetActive(false);
					zvuci.ZaustaviJedanZvuk(8);

					// Releasing the shower with no foam left finishes the wash; if any foam
					// remains, the shower stays out for another pass.
					if (drzacPene.childCount <= 0) 
					{
						TusCeoTransform.gameObject.SetActive(false); 
						nasapunjan = false;
						PranjeOpran();
					}
					else 
					{
						PranjeStao();
						animacije.PustiIdle("PrekinuoTus");

					}
				}
						else if (pratiGlavom && KontrolaEnergija.bolestanJe == false)
						{
							pratiGlavom = false;
							animacije.PustiIdle ("PratioGlavom");
						}
						else if (rez3dKamera == rez3dKameraMisUp) 
							{
								Debug.Log ("Poziva klik na 3d objekat");
								KlikNa3DObjekat (rez3dKameraMisUp);
							}
			}
			else 
			{ 
				if (rez2dKamera == rez2DKameraMisUp) 
				{
					KlikNa2DObjekat (rez2DKameraMisUp);
				}

				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}

		// Head following and the two coin checks below exclude each other, and the coin checks run
		// only on frames where the shower or soap is being dragged.
		if (drziPristisnuto) 
		{		
			Vector2 mousePosNaEkranu = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);

			Vector3 worldChord = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 117.5f));
			Vector2 mousePosNaKnjizi = new Vector2 (worldChord.x, worldChord.y);

			float Xrazlika = mousePosNaKnjizi.x - mousePosNaEkranu.x;
			float YRazlika = mousePosNaKnjizi.y - mousePosNaEkranu.y;

			// Offsets are measured from the mouth to the pointer, projected at depth 117.5. A
			// pointer 3 units right of and 1.5 above the mouth gives (-2, 1); x is divided by
			// -1.5, so the sign is flipped.
			animacije.StelujPracenjeGlavom(Xrazlika / -1.5f, YRazlika / 1.5f);

		} 
		else if (PoceoTus) 
		{
			// The shower reward needs all foam gone while flies are still visible, so it applies
			// only when the room started with cleanliness below 5.
			if (drzacPene.childCount <= 0) 
			{
				if (muve.activeInHierarchy) 
				{
					if (!dodatiNovcicZaTusiranje) 
					{
						dodatiNovcicZaTusiranje = true;
						DodajNovcice ();
					}
				}
			}
		}
		else if(PoceoSapun)
		{
			// The soaping reward needs more than 35 foam objects for the large dog and more than
			// 20 otherwise, and is given once per enable.
			if (velikoKuceTusiranje) 
			{
				if (drzacPene.childCount > 35) 
				{
					if (muve.activeInHierarchy) 
					{
						if (!dodajNovciceZaSapun) 
						{
							dodajNovciceZaSapun = true;
							DodajNovcice ();
						}
					}
				}
			} 
			else
			{
				if (drzacPene.childCount > 20) 
				{
					if (muve.activeInHierarchy) 
					{
						if (!dodajNovciceZaSapun) 
						{
							dodajNovciceZaSapun = true;
							DodajNovcice ();
						}
					}
				}
			}
		}
	}

	void KlikNa3DObjekat(string imeObjekta)
	{
		// Clicks are ignored while KontrolaAnimacija.zabranaKlika is set or while the pet is sick,
		// and the belly and head respond only when there is no foam.
		if (KontrolaAnimacija.zabranaKlika == false) 
		{
			if (KontrolaEnergija.bolestanJe == false) 
			{
				if (imeObjekta == "LevoUvoColider") 
				{
					animacije.KlikNaLevoUvo ();
				} 
				else if (imeObjekta == "DesnoUvoColider") 
				{
					animacije.KlikNaDesnoUvo ();
				} 
				else if (imeObjekta == "StomakColider" && drzacPene.childCount == 0) 
				{
					animacije.KlikNaStomak ();
				} 
				else if (imeObjekta == "GlavaColider" && drzacPene.childCount == 0) 
				{
					Debug.Log ("Poziva KlikNaGlavu");
					animacije.KlikNaGlavu ();
				}
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Only CloseDuggme is handled; it plays sound 0 and then leaves the room.
		if (imeObjekta == "CloseDuggme") 
		{
			zvuci.PustiZvuk (0);
			UpaliKupatiloSobu();
		}

	}

	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) 
		{
			// Stores the pressed name so that the release animation targets the same button even
			// if the pointer has moved.
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);

			}
		}
		else
		{
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);

			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo; 

		Ray terRay = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		// HUD hits are limited to 30 units, and the result is the hit transform's name, or empty
		// when nothing is hit.
		if (Physics.Raycast (terRay, out hitInfo, 30.0f))
		{
			return hitInfo.transform.name ;
		}


		return string.Empty;

	}

	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hitInfo; 

		Ray terRay = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);


		// The 3D ray has no length limit, and it returns an empty string when nothing is hit.
		if (Physics.Raycast (terRay, out hitInfo))
		{
			return hitInfo.transform.name;
		}

		return string.Empty;
	}

	IEnumerator CekajPaPokreniPratiGlavom()
	{
		yield return new WaitForSeconds (0.3f);

		// ako se jos uvek drzi dugme onda je pritisnuto na prazno

		if (drziPristisnuto == true) 
		{
			pratiGlavom = true;
			animacije.PokreniPracenjeGlavom();

			Debug.Log ("Drzi Pritisnuto na Prazno");
		} 
	}

	void PoceoSapunF()
	{
		animacije.SapunjaSe();
	}
	void PranjeKrece()
	{
		animacije.TusiraSe();
	}

	void PranjeStao()
	{
		animacije.PustiIdle(string.Empty);
	}

	void PranjeOpran()
	{
		animacije.PustiAnimRadujeSeZbogPranja();

		washed = true;

		DeactivateHands ();

		// Sets cleanliness to 25, which is at least 5, so the next OnEnable hides the flies.
		// Points grow by 25, for example from 40 to 65.
		PlayerPrefs.SetInt ("trenutnaVrednostCistoce", 25);

		int stariPoeni = PlayerPrefs.GetInt ("TrenutniPoeni");
		PlayerPrefs.SetInt ("TrenutniPoeni", stariPoeni + 25);

		Color stMatColor = strokaMat.GetColor ("_TintColor");
		strokaMat.SetColor ("_TintColor", new Color (stMatColor.r, stMatColor.g, stMatColor.b, 0));

		if (GameObject.Find ("brojacAchivement") != null)
		{
			GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().Okupan ();
		}

		muve.SetActive (false);
	}



	void DodajNovcice()
	{
		// Started by name with a 0.1 argument, which DajNovcic does not read.
		StartCoroutine ("DajNovcic", 0.1f);
	}

	IEnumerator DajNovcic(float time)
	{
		// Shows three coins 0.3 s apart, each with sound 87. It then hides them 0.1 s, 0.4 s and
		// 0.7 s later, each time spawning a star effect and moving the coin's child to x = 100.
		// The whole sequence ends after about 1.3 s and adds 10 coins in total.
		novcic.SetActive (true);
		zvuci.PustiZvuk (87);
		yield return new WaitForSeconds (0.3f);
		novcic2.SetActive (true);
		zvuci.PustiZvuk (87);
		yield return new WaitForSeconds (0.3f);
		novcic3.SetActive (true);
		zvuci.PustiZvuk (87);
		yield return new WaitForSeconds (0.1f);

		GameObject zvez = Instantiate (zvezdiceEfekat);
		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);
		yield return new WaitForSeconds (0.3f);

		GameObject zvez1 = Instantiate (zvezdiceEfekat);
		novcic2.SetActive (false);
		novcic2.transform.GetChild (0).position = new Vector3 (100, 0, 0);
		yield return new WaitForSeconds (0.3f);

		GameObject zvez2 = Instantiate (zvezdiceEfekat);
		novcic3.SetActive (false);
		novcic3.transform.GetChild (0).position = new Vector3 (100, 0, 0);

		CoinsKontroler.brojKoina += 10;

	}

	void UpaliKupatiloSobu()
	{
		// Stores a marker string under UsaoUSobuZaTusiranje before the loader object is activated.
		PlayerPrefs.SetString ("UsaoUSobuZaTusiranje", "ttttt");
		LoaderZaSobuKupatilo.SetActive (true);
	}
}
