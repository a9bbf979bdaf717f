/*
 * Runs the language screen: a vertical slider of flags that the player drags, with a marker and
 * full colour on the chosen flag. On enable, the stored language name is looked up and
 * highlighted. A tap on a "JezikDugmeN" button saves entry N of ImenaLok under "jezik" and asks
 * JezikSkripta to switch language. A tap only counts if press and release hit the same object
 * within 0.2 seconds, so dragging the slider never picks a language.
 */
using UnityEngine;

public class JezikEkran : MonoBehaviour {

	/// <summary>
	/// A language's position in this list is its index, and it must match the flag order in
	/// zastaveDrzava and okvirIkonica and the number in each button name.
	/// </summary>
	string[] ImenaLok = new string[] {"Engleski", "Francuski","Spanski", "Ruski", "Portugalski", "Nemacki",
		"Arapski", "Holandski", "Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski"
		, "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

	string prethodniJezik = string.Empty;

	public static int brojJezika = 0;

	Vector3 pocetnaSlider;
	float granicaGore = 3.6f;
	/// <summary>
	/// Never assigned in this class, so it stays 0 and the slider y is kept between 0 and 3.6.
	/// </summary>
	float granicaDole;

	Vector3 pocetnaMis;

	public Camera HudCamera;
	float vremeKlika;

	string rez2dKamera;

	void OnEnable(){
		ProveriJezik();
	}


	void ProveriJezik()
	{
		string kojiJezik = PlayerPrefs.GetString("jezik","Engleski");			//uzima koji je trenutni jezik
		// Stays -1 when the saved name is not in the list, and then every flag is drawn with
		// Providna.
		int jezikBroj = -1;
		for (int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == kojiJezik)
			{
				jezikBroj = i;
				prethodniJezik = ImenaLok[i];
			}
		}
		for (int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// Parenting the marker to the chosen flag makes it move with the slider.
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		
	}
	
	void PromeniJezik(int jezikBroj)			//poziva skriptu da promeni jezik i menja boje na odgovarajuce
	{
		for (int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		
		PlayerPrefs.SetString("jezik",ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: "+ImenaLok[jezikBroj]);
		JezikSkripta.PromeniJezik();
	}

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Transform sliderHolder;

	void Update(){

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
				{
					if(GameObject.Find("Komunikacija")!=null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");		//za reklamu
					}
					
				}
				else
				{
					kontrolaProtoka.UpaliSettings();
				}
		}


		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			
			vremeKlika = Time.time;
			
		}
		else
		if(Input.GetMouseButton(0))
		{
			// Drag distance in world units since the press, added to the slider's starting y.
			// Starting at 1.0 and dragging up 0.5 gives 1.5; dragging up 3 gives 4.0, which is
			// clamped to 3.6.
			float pom = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			
			
			float pomPoz = Mathf.Clamp(pocetnaSlider.y + pom, granicaDole, granicaGore);
			
			
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, pomPoz, sliderHolder.localPosition.z);
			
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string tmpKliknutiObj = RaycastFunct2DCamera(Input.mousePosition);
			float vremeRazlike;
			vremeRazlike = Time.time - vremeKlika;
			if(rez2dKamera == tmpKliknutiObj && vremeRazlike<0.2f)
			{
				KlikNa2DObjekat(tmpKliknutiObj);
			}		
			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta.Contains("JezikDugme"))
		{
			kojiZvuk.PustiZvuk(0);
			// "JezikDugme" is ten characters long, so the rest is the index: "JezikDugme7" gives
			// 7, "Holandski".
			string brojIzObektaString = imeObjekta.Substring(10);
			int brojIzObjekta = int.Parse(brojIzObektaString);
			Debug.Log("Prethodni Jezik je "+prethodniJezik);
			Debug.Log("Kliknuti Jezik je "+ImenaLok[brojIzObjekta]);
			// Tapping the language already in use only plays the sound.
			if(ImenaLok[brojIzObjekta]!=prethodniJezik)
			{
				prethodniJezik = ImenaLok[brojIzObjekta];
				PromeniJezik(brojIzObjekta);
			}
			
		}
		else
			if(imeObjekta == "xDugme")
			{
				
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliSettings();
			}
	}
	
	
	string pom = string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	public KontrolaZvuka kojiZvuk;			//script koji kontroliše muziku
	public xmlParser JezikSkripta;
	public Transform Obelezivac;

	public GameObject[] zastaveDrzava;
	public GameObject[] okvirIkonica;

	public Color Providna;
	public Color Neprovidna;
}
