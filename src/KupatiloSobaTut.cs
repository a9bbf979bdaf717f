/*
 * Runs the tutorial bathroom screen. OnEnable places the model and main camera from the static
 * PozicijePandePoSobama values and resets the curtain. If
 * PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba is false it starts the timed Pisanje coroutine;
 * otherwise it calls UpaliDugmeSpavaca. Pisanje sets flags that make Update lower the curtain,
 * waits 5.04 s, raises it again, and after a further 1.8 s opens the teeth-brushing screen. Update
 * also handles Escape and a press/release click scheme, where a click counts only if press and
 * release raycast to the same object name.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSobaTut : MonoBehaviour
{

	public KontrolaAnimacijaTut animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;
	public Transform zavesa;
	/// <summary>
	/// Name of the object pressed on mouse down, so AnimacijaDugmeta can clear the pressed state of
	/// that same object on mouse up even if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// Names hit by the HUD and main-camera rays on mouse down, compared with the mouse-up hits; an
	/// empty string means the ray hit nothing.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	private bool OnemoguciKlik;
	private bool drziPristisnuto;
	/// <summary>
	/// True while Pisanje is running; while true, mouse-up on HUD objects does not call
	/// KlikNa2DObjekat.
	/// </summary>
	private bool pisaTrenutno;
	
	/// <summary>
	/// When exactly one of these two flags is set, Update moves the curtain toward the matching end
	/// point, and clears the flag once the curtain is within 0.01 of it.
	/// </summary>
	private bool spustiZavesu;
	private bool podigniZavesu;
	private Vector3 pocPozZavesa;
	private Vector3 krajnjaPozZavesa;
	
	private float Sirina;
	
	#region Postavke za model i kameru
	void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu();
		
	}
	void PodesiModel()
	{
		Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
		Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloSobaBaby;
		Velicina3DModela.eulerAngles= Vector3.zero;
	}
	void PodesiKameruZaSobu()
	{
		MainCamera.transform.localPosition = PozicijePandePoSobama.PozKamereKupatiloSobaMaliPas;
		MainCamera.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKupatiloSobaMaliPas;
		MainCamera.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKupatiloSobaMaliPas;
	}
	#endregion
	void OnEnable()
	{
		
		pisaTrenutno = false;
		// This must run before UpaliPisanje, because Pisanje then overrides the model position and
		// scale with the values for that pose.
		PodesiModelIKameru();
		spustiZavesu= false;
		podigniZavesu= false;
		RenderSettings.ambientLight = Color.white;
		// pocPozZavesa is captured in Awake, which runs before the first OnEnable, so this resets
		// the curtain to its scene position.
		zavesa.position = pocPozZavesa;
		// Fixed world position where the lowered curtain stops.
		krajnjaPozZavesa = new Vector3(6.9f, 0, 0);
		
		AktivnoDugmeZaSobu.SetActive(true);
		
		if (!PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba)
		{
			UpaliPisanje();
		}
		else
		{
			kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca();	
		}
		
	}
	
	void OnDisable()
	{
		pisaTrenutno=false;
		// Stopping by string name matches the string overload that UpaliPisanje uses to start
		// Pisanje.
		StopCoroutine("Pisanje");
		
		if(AktivnoDugmeZaSobu!=null)
		{
		if (AktivnoDugmeZaSobu.activeInHierarchy == true)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
		}
		zavesa.position = pocPozZavesa;
		
	}
	void Awake()
	{
		pocPozZavesa = zavesa.position;
	}
	void Start()
	{
		Sirina = Screen.width;
		// Start runs after the first OnEnable has already reset the curtain to pocPozZavesa, so
		// this stores the same position again.
		pocPozZavesa = zavesa.position;
	}
	
	#region Ukljuci druge kontrole
	void UpaliPraljaveZube()
	{
	
		kontrolaProtokaKrozEkrane.UpaliSveZaPranjeZuba();
	}
	#endregion
	
	
	#region Pisanje i ponovo omogucavanje animacija
	void UpaliPisanje()
	{
		StartCoroutine("Pisanje");
	}
	/// <summary>
	/// Timeline: at t=0 the model moves to the Pisa pose and the curtain starts down. At t=5.04 s
	/// the model returns to the room pose and the curtain goes up. At about t=6.84 s
	/// UpaliSveZaPrljaveZube calls UpaliPraljaveZube.
	/// </summary>
	IEnumerator Pisanje()
	{
		Debug.Log("********** Poceo PISANJE ************* ");
		
		Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloPisa;
		Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloPisa;
		
		animacije.Pisanje();
		
		spustiZavesu= true;
		podigniZavesu= false;
		
		animacije.ZaustaviCekanja();
		pisaTrenutno = true;
		
		energije.Pishkio();
		// While this waits, Update moves the curtain toward krajnjaPozZavesa.
		yield return new WaitForSeconds(5.04f);
		
		// Restores the room position and scale set by OnEnable, undoing the Pisa pose.
		PodesiModel();
		spustiZavesu= false;
		podigniZavesu= true;
		
		pisaTrenutno = false;
		animacije.OlaksaoSe();
		StartCoroutine("UpaliSveZaPrljaveZube");
		
	}
	
	IEnumerator UpaliSveZaPrljaveZube()
	{
		animacije.ZaustaviCekanja();
		yield return new WaitForSeconds(1.8f);
		UpaliPraljaveZube();
	}
	
	#endregion
	// Update is called once per frame
	void Update()
	{
		
		#region Zavesa, back kojipadzavetak
		if (spustiZavesu && !podigniZavesu)
			{
				// Speed is 15 units per second regardless of frame rate. For example, 6.9 units of
				// travel takes about 0.46 s. The loop sound is requested on every frame while the
				// curtain moves.
				zavesa.position = Vector3.MoveTowards(zavesa.position, krajnjaPozZavesa, Time.deltaTime* 15);
				
				zvuci.PustiLoop(9);
			}
			else if (!spustiZavesu && podigniZavesu)
			{
				zavesa.position = Vector3.MoveTowards(zavesa.position, pocPozZavesa, Time.deltaTime * 15);
				zvuci.PustiLoop(9);
			}
			
			// Because of the else, when the curtain is at its lowered position only spustiZavesu
			// is cleared in that frame.
			if (Vector3.Distance(zavesa.position, krajnjaPozZavesa) <0.01f)
			{
				spustiZavesu=false;
				
			}
			else if (Vector3.Distance(zavesa.position, pocPozZavesa)<0.01f)
			{
				podigniZavesu=false;
			}
			
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// While the Chartboost flag is set, Escape only sends SkloniChartboost. Otherwise
				// it skips the tutorial, unless a dialog is open.
				if (Komunikacija.Chartboost)
				{
				
					if (GameObject.Find("Komunikacija") !=null)
					{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{
					if (!KontrolaDijaloga.aktivanDijalog)
					{
						kontrolaProtokaKrozEkrane.PreskociTutorijal();
					}
				}
				
			}
			
			
	#endregion
			#region DETECTION 
			if (Input.GetMouseButtonDown(0))  //If left mouse button is BEING PRESSED
			{
				if (OnemoguciKlik == false)
				{
					rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
					rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
					
					// If the HUD ray hit nothing, the press is left to the 3D path. rez3dKamera is
					// still recorded for the mouse-up comparison.
					if (rez2dKamera == string.Empty)
					{
						return;
					}
					else
					{
						AnimacijaDugmeta(rez2dKamera, 0);
					}
					
				}
				
			}
			
			// ONCE
			else if (Input.GetMouseButtonUp(0))
			{
				if (OnemoguciKlik == false)
				{
					string temp = RaycastFunct2DCamera(Input.mousePosition);
					string temp3d = RaycastFunct3DCamera(Input.mousePosition);
					drziPristisnuto = false;
					
					// If the press hit nothing on the HUD, a 3D click needs the same main-camera
					// name on press and release. Otherwise the HUD release must match the press,
					// and the button animation is cleared whether or not it matched.
					if (rez2dKamera == string.Empty)
					{
						if (rez3dKamera == temp3d)
						{
							KlikNa3DObjekat(temp3d);
						}
					}
					else
					{
						if (rez2dKamera == temp)
						{
							if (!pisaTrenutno)
							{
								KlikNa2DObjekat(temp);
							}
						}
						AnimacijaDugmeta(rez2dKamera, 1);
					}
					
				}
				
			}
	#endregion
	}
	
	#region Klikovi na 2d i 3d
	void KlikNa3DObjekat(string imeObjekta)
	{
		if (KontrolaAnimacija.zabranaKlika == false 
		    && KontrolaEnergija.bolestanJe == false)
		{

			
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Sound 0 plays for any matched HUD click, even when the name matches none of the branches
		// below.
		zvuci.PustiZvuk(0);
		if (imeObjekta == "SpavacaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
			
		}

		else if (imeObjekta == "SkipDugme")
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
			
		}
		else if (imeObjekta == "ZubiCol" 
		         && pisaTrenutno == false
		         && PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba == false)
		{
			Debug.Log("Upali Pranje Zuba");
			kontrolaProtokaKrozEkrane.PranjeZubaSoba();
			
		}
	}
	
	/// <summary>
	/// With on == 0, it stores arg in pom and sets dugmePritisnuto on its Animator. Any other value
	/// clears the flag on the object stored in pom and ignores arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent("Animator") != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent("Animator") != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Hits are limited to 30 units along the ray, and the result is the name of the hit
		// transform or an empty string.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Same as RaycastFunct2DCamera but cast from the main 3D camera.
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	#endregion
}
