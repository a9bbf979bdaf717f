/*
 * Shows ten numbered save slots and saves the game into one of them. The number of saved slots is
 * stored in PlayerPrefs under brojSacuvanihProgresa. OnEnable and OsveziEkran rebuild the list by
 * calling PodesiSlotove for each number from 0 to that count; each call fills one slot's labels
 * from PlayerPrefs and resets which slots look filled. A tap on a filled slot opens
 * OverWriteDijalog and keeps the slot for the public OverWrajtuj, while a tap on an empty slot
 * saves at once. Both paths store a formatted time in vremeCuvanja, then send Save with the slot
 * number to the SaveGame object.
 */
using UnityEngine;

public class SaveGameEkran : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	/// <summary>
	/// The slider moves only between local y 0 and 9, and not at all while blokirajSlajder is set.
	/// </summary>
	private float granicaDole = 0f, granicaGore = 9f;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	
	public GameObject[] Slotovi;
	public GameObject[] SlotoviPrazni;
	public TextMesh[] imenaUredjaja;
	public TextMesh[] level;
	public TextMesh[] brojKoina;
	public TextMesh[] vreme;
	
	private bool blokirajSlajder = false;
	
	/// <summary>
	/// This is static, so the formatted save time can be read without an instance; it holds a
	/// single space until the first save.
	/// </summary>
	public static string vremeCuvanja = " ";
	private int kojiSlot = 0;
	
	private string[] meseci = new string[]{"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
	
	public GameObject OverWriteDijalog;
	
	private string pom = string.Empty;
	
	void OnEnable() 
	{
	
	 	// A missing count reads as 0, which runs a single PodesiSlotove(0) call that hides all
	 	// filled slots and shows SlotoviPrazni[0].
	 	int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		// The loop is inclusive: with 3 saves it calls 0, 1, 2 and 3, call n fills the labels of
		// slot n, and the last call sets the final visibility.
		for(int i = 0; i <= brojSlotova; i++)
			 PodesiSlotove(i);
    }
	
	public void PodesiSlotove(int brojSlotova)
	{
		
		 
		Debug.Log("Broj Slotova je " + brojSlotova);
	
		// Slots below brojSlotova show their filled version and hide their empty one. For the
		// rest, the filled version is hidden and only SlotoviPrazni[brojSlotova] is shown, when
		// brojSlotova is below 10; empty placeholders after it are left as they were.
		for(int i = 0; i < Slotovi.Length; i++)
		{
			if(i < brojSlotova)
			{
				 
				Slotovi[i].SetActive(true);
				SlotoviPrazni[i].SetActive(false);
				 
			}
			else
			{
				
				Slotovi[i].SetActive(false);
				if(brojSlotova < 10)
					SlotoviPrazni[brojSlotova].SetActive(true);
				
			}
		}
		
		// Four or fewer filled slots block dragging; five or more allow it.
		if(brojSlotova <= 4)
		{
			blokirajSlajder = true;
		}
		else
		{
			blokirajSlajder = false;
		}

		// Slot numbers are 1-based here: call 3 reads imeUredjaja3, VremeCuvanja3,
		// TrenutniLevelZaLoadSave3 and brojKoinaZaLoadSave3 into label index 2.
		if(brojSlotova > 0)
		{
			PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
			PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
			PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
			PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
		}
	}
	
	
	/// <summary>
	/// redBroj is 1-based and must be at least 1; an unknown staPodesavam changes nothing.
	/// </summary>
	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost)
	{
		
			Debug.Log(staPodesavam + " rb " + redBroj + " vreme " + vrednost);
			if(staPodesavam == "ime")
			 	imenaUredjaja[redBroj - 1].text = vrednost;
			else if(staPodesavam == "leveli")
				level[redBroj - 1].text = vrednost;
			else if(staPodesavam == "koini")
				brojKoina[redBroj - 1].text = vrednost;
			 else if(staPodesavam == "vreme")
			 	vreme[redBroj - 1].text = vrednost;
		
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0))
		{
			// Dragging follows the pointer's world-space y change since the press, clamped to the
			// slider limits.
			if(!blokirajSlajder)
			{
				float razlika = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
				float konacna = Mathf.Clamp(pocetnaSlider.y + razlika, granicaDole, granicaGore);
				sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, konacna, sliderHolder.localPosition.z);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// The same click test applies here: release over the pressed object within 0.15
			// seconds.
			if(rez2dKamera == rez && (Time.time - vremeKlika < 0.15f))
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{	
		// Dugme1 to Dugme10 are filled slots and only ask to overwrite; EmptyDugme1 to
		// EmptyDugme10 save into that slot at once.
		if(imeObjekta == "xAboutDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta == "Dugme1")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(1);
			
		}
		else if(imeObjekta == "Dugme2")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(2);
		}
		else if(imeObjekta == "Dugme3")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(3);
		}
		else if(imeObjekta == "Dugme4")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(4);
		}
		else if(imeObjekta == "Dugme5")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(5);
		}
		else if(imeObjekta == "Dugme6")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(6);
		}
		else if(imeObjekta == "Dugme7")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(7);
		}
		else if(imeObjekta == "Dugme8")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(8);
		}
		else if(imeObjekta == "Dugme9")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(9);
		}
		else if(imeObjekta == "Dugme10")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(10);
		}
		else if(imeObjekta == "EmptyDugme1")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(1);
			
		}
		else if(imeObjekta == "EmptyDugme2")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(2);
		}
		else if(imeObjekta == "EmptyDugme3")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(3);
		}
		else if(imeObjekta == "EmptyDugme4")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(4);
		}
		else if(imeObjekta == "EmptyDugme5")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(5);
		}
		else if(imeObjekta == "EmptyDugme6")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(6);
		}
		else if(imeObjekta == "EmptyDugme7")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(7);
		}
		else if(imeObjekta == "EmptyDugme8")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(8);
		}
		else if(imeObjekta == "EmptyDugme9")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(9);
		}
		else if(imeObjekta == "EmptyDugme10")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(10);
		}
	}
	
	private void OverWriteProgress(int arg)
	{
		// The slot is kept in kojiSlot, so a later OverWrajtuj call saves into it.
		kojiSlot = arg;
		OverWriteDijalog.SetActive(true);
	}
	
	public void OverWrajtuj()
	{
		// vremeCuvanja is set before SendMessage, which runs the receivers synchronously, so they
		// see the new time; this path leaves the saved count unchanged.
		vremeCuvanja = VratiFormatiranoVreme();
		if(GameObject.Find("SaveGame") != null)
			GameObject.Find("SaveGame").SendMessage("Save", kojiSlot);
	}
	
	private void SnimiProgress(int arg)
	{
		kojiSlot = arg;
		vremeCuvanja = VratiFormatiranoVreme();
		// The count is set to the slot number, not incremented: saving into EmptyDugme3 with two
		// saves stored makes the count 3.
		PlayerPrefs.SetInt("brojSacuvanihProgresa", kojiSlot);
		if(GameObject.Find("SaveGame") != null)
			GameObject.Find("SaveGame").SendMessage("Save", (int)kojiSlot);
	}
	
	public void OsveziEkran()
	{
		// This repeats the OnEnable rebuild and is public, so the list can be rebuilt while the
		// screen stays enabled.
		int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		for(int i = 0; i <= brojSlotova; i++)
			 PodesiSlotove(i);
	}
	
	private string vratiImeUredjaja()
	{
		return SystemInfo.deviceName;
	}
	
	private string vratiLevel()
	{
		return LevelKontroler.level.ToString();
	}
	
	private string vratiBrojKoina()
	{
		return CoinsKontroler.brojKoina.ToString();	
	}
	
	private string VratiFormatiranoVreme()
	{
		string pomocna = string.Empty;
			
		// The month name comes from the array at Month - 1, and the day gets an English ordinal
		// suffix: 1, 21 and 31 give st, 2 and 22 give nd, 3 and 23 give rd, and 11, 12 and 13 give
		// th like every other day.
		pomocna += meseci[System.DateTime.Now.Month - 1];
		pomocna += " ";
		int prvaCifraDatuma = System.DateTime.Now.Day;
		pomocna += prvaCifraDatuma.ToString();
		if(prvaCifraDatuma % 10 == 1 && prvaCifraDatuma != 11)
			pomocna += "st, ";
		else if(prvaCifraDatuma % 10 == 2 && prvaCifraDatuma != 12)
			pomocna += "nd, ";
		else if(prvaCifraDatuma % 10 == 3 && prvaCifraDatuma != 13)
			pomocna += "rd, ";
		else
			pomocna += "th, ";
		
		pomocna += System.DateTime.Now.Year.ToString();
		pomocna += " @ ";
		// ToLongTimeString follows the current culture, so the layout of the time part varies with
		// it.
		pomocna += System.DateTime.Now.ToLongTimeString();
		return pomocna;
	}
	
	private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
        	// pom keeps the pressed name, so the release call un-presses that same object.
        	pom = arg;
        	if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            	GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
	
	private string  RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (16.036f - 11.326f));
        // Returns the nearest collider's name within 30 units, or an empty string on a miss.
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
