/*
 * Handles the kitchen step. On enable it sets the ambient light, moves the panda and main camera
 * to kitchen values from PozicijePandePoSobama, and shows the room button. Pressing a HUD object
 * whose name contains Hrana starts a drag: the food follows the pointer and the head animator
 * tracks it, and on release the food is eaten if the pointer was within 0.85 of the mouth,
 * otherwise it is put back. Other presses count as clicks only when press and release hit the same
 * HUD object, and Escape either sends SkloniChartboost or skips the tutorial.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour
{
	public KontrolaAnimacijaTut animacije;
	
	public Transform Velicina3DModela;
	public Transform Panda3DModel;
	
	public Camera HudCamera;
	public Camera MainCamera;
	
	public GameObject efekatHrana;
	
	public KontrolaEnergijaTut energije;
	
	public KontrolaZvuka zvuci;
	
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	
	public GameObject AktivnoDugmeZaSobu;
	
	public GameObject buubleKuhinja;
	
	private string rez2dKamera;
	private string rez3dKamera;
	private float Sirina;
	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	/// <summary>
	/// Name of the last pressed HUD object, kept so the release clears the same button's pressed
	/// state; the locals named pom in Update hide this field.
	/// </summary>
	private string pom = string.Empty;

	private Transform hranaJedna;

	public Transform pozicijaUsta;
	public Animator avatarAnim;
	
	private bool prekoGranice;
	private float brzinaKretanja;
	private float granica = 1f;
	
	void OnEnable ()
	{
		RenderSettings.ambientLight = Color.white;
		PodesiModelIKameru();
		AktivnoDugmeZaSobu.SetActive(true);
	}
	
	void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu ();
	}
	
	void PodesiModel()
	{
		Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKuhinjaSoba;
		
		Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKuhinjaSobaBaby;
		Velicina3DModela.eulerAngles = Vector3.zero;
	}
	
	void PodesiKameruZaSobu()
	{
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKuhinjaSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKuhinjaSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKuhinjaSobaMaliPas;
	}

	bool neceDaJede;
	
	/// <summary>
	/// Disabling mid-drag returns the food to where the drag started so it is not left under the
	/// pointer.
	/// </summary>
	void OnDisable()
	{
		if(poceoHrana)
		{
			poceoHrana = false;
			
			hranaJedna.position = pocetnaPozHrana;
		}
		
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
		
		if(AktivnoDugmeZaSobu != null)
			if(AktivnoDugmeZaSobu.activeInHierarchy)
				AktivnoDugmeZaSobu.SetActive(false);
	}
	
	void Start()
	{
		Sirina = Screen.width;
	}
	
	void Update()
	{
		// When Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the Komunikacija
		// object; otherwise, unless a dialog is active, it skips the tutorial.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!KontrolaDijaloga.aktivanDijalog)
			{
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera, 0);
			
			// The food is then looked up by name with GameObject.Find, so two objects sharing a
			// name could resolve to a different one than the one hit.
			if(rez2dKamera.Contains("Hrana"))
			{
				buubleKuhinja.SetActive(false);
				
				hranaJedna = GameObject.Find(rez2dKamera).transform;
				
				pocetnaPozHrana = hranaJedna.position;
				
				poceoHrana = true;
				
				PoceoJeHranu();
			}
		}
		
		if(poceoHrana)
		{
			Vector3 oldPos = hranaJedna.position;
			
			// Food is placed 10 units in front of the HUD camera under the pointer.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			
			Vector2 coord1 = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 pom = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 coord2 = new Vector2(pom.x, pom.y);
			
			float razdaljina = coord2.x - coord1.x;
			float razdaljinaUspravno = coord2.y - coord1.y;

			// The value from the last dragged frame decides on release whether the food is eaten.
			razdaljinaOdUsta = Vector2.Distance(coord1, coord2);
			
			// Horizontal offset is divided by -1.5, which flips its sign, and vertical by 1.5; a
			// pointer 1.5 left of and 0.75 above the mouth gives 1 and 0.5.
			avatarAnim.SetFloat("PozicijaGlaveVodoravno", razdaljina / -1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno", razdaljinaUspravno / 1.5f);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			string pom1 = RaycastFunct3DCamera(Input.mousePosition);
			
			if(poceoHrana)
			{
				ZavrshioJeHranu();
				
				poceoHrana = false;
			}
			else if(rez2dKamera != string.Empty || KontrolaEnergija.bolestanJe)
			{
				if(rez2dKamera == pom)
				{
					KlikNa2DObjekat(pom);
				}
			}
			
			// Runs on every release, so a button released off its bounds still has its pressed
			// state cleared.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	float razdaljinaOdUsta;
	
	
	private void PoceoJeHranu()
	{
		animacije.ZaustaviCekanja();
		
		avatarAnim.SetInteger("BrojAnimacije", 37);
		
		Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
		hranaJedna = GameObject.Find(rez2dKamera).transform;
				
		pocetnaPozHrana = hranaJedna.position;
	}
	
	private void ZavrshioJeHranu()
	{
		Debug.Log("razdaljina je: " + razdaljinaOdUsta);
		
		// Within 0.85 world units of the mouth the food is hidden, sound 34 plays and energy is
		// credited; farther away the food snaps back and the GladanPanda idle plays.
		if(razdaljinaOdUsta < 0.85f)
		{
			if(hranaJedna.name.Contains("Hrana"))
			{
				animacije.JedeKrace();
				
				Debug.Log("PojeoJeHranu generishi drugu ako ima");

				hranaJedna.gameObject.SetActive(false);
				
				zvuci.PustiZvuk(34);
				
				energije.PojeoHranuTut();
			}
		}
		else
		{
			animacije.PustiIdle("GladanPanda");
			
			hranaJedna.position = pocetnaPozHrana;
			
			Debug.Log("NijePojeoHranu");
		}
		
		neceDaJede = false;
	}
	
	private void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		zvuci.PustiZvuk(0);
		
		if(imeObjekta == "KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
		else if(imeObjekta == "SkipDugme")
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
	}
	
	/// <summary>
	/// With on equal to 0 it sets the Animator bool dugmePritisnuto on the named object and
	/// remembers the name; any other value clears it on the remembered object. Objects without an
	/// Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}
	
	/// <summary>
	/// Same 30-unit pick as RaycastFunct3DCamera but from the HUD camera; an empty string means
	/// nothing was hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(new Vector3(tach.x, tach.y, tach.z) + Vector3.forward * 4.71f);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		Ray ray = MainCamera.ScreenPointToRay(new Vector3(tach.x, tach.y, tach.z) + Vector3.forward * 4.71f);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
