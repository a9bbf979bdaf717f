/*
 * Runs a vertically scrolling list of mini-game buttons. When enabled it either shows a fixed
 * holder or builds one button per consecutively numbered icon file, then textures and labels those
 * buttons from PlayerPrefs and asks Komunikacija to check store downloads, whose answer comes back
 * through ProverioDonwload. Update turns pointer input into drags, which move the holder within
 * granicaDole and granicaGore, and into taps, which must press and release on the same object
 * within 0.14 s. A tap plays a sound, waits 0.1 s in a coroutine, then goes by object name to a
 * scene, a room, an external link or the coins shop. The built buttons are destroyed on disable,
 * so the next enable rebuilds them.
 */
using UnityEngine;
using System.Collections;

public class MiniGamesEkran : MonoBehaviour {
	public Transform sliderHolderOrig;
	public Transform sliderHolderSaNeta;
	/// <summary>
	/// Whichever of the two holders PodesiEkran activated. Dragging, naming and download flags all
	/// work on it, so PodesiEkran must run before the first Update.
	/// </summary>
	private Transform sliderHolder;
	/// <summary>
	/// A language's position in this array is appended to the PlayerPrefs name keys, so the order
	/// must match the order used when those keys were saved.
	/// </summary>
	private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski"
		, "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski"
		, "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski","Rumunski"};
	private Vector3 pocetnaSlider;
	/// <summary>
	/// Lower clamp for the holder's local y. It is never assigned here, so it stays 0, the holder's
	/// resting position.
	/// </summary>
	private float granicaDole;
	/// <summary>
	/// Upper clamp for dragging. PodesiEkran overwrites it with 7 or with the icon count minus 9.
	/// </summary>
	private float granicaGore = 5F;
	private Vector3 pocetnaMis;
	/// <summary>
	/// Time of the press, used on release to tell a quick tap from a drag.
	/// </summary>
	private float vremeKlika;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object under the press. Release compares it with the name under the pointer.
	/// </summary>
	private string rez2dKamera;
	private Komunikacija kom;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	public xmlParser xmlparser;
	string proverenString = string.Empty;
	/// <summary>
	/// Remembers which button was pressed, so the release animation resets that same button even if
	/// the pointer has moved.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// Scene key of the last game tapped. UpaliMiniIgruPoslePotion replays it.
	/// </summary>
	int zadnjaIgra;


	void PodesiEkran()
	{
		// Counts Photo0.png, Photo1.png and so on, stopping at the first missing file. With Photo0
		// to Photo4 present and Photo5 missing, the count is 5, even if Photo7 exists.
		int brojSlika = 0;
		while (System.IO.File.Exists(Application.persistentDataPath + "/IconMiniGames/Photo" + (brojSlika).ToString() + ".png"))
		{
			brojSlika++;
		}
		Debug.Log("broj slika za mini games je " + brojSlika);

		int numOfGames = PlayerPrefs.GetInt("NumOfGames");
		// Below 15 stored games the prebuilt holder is used and jsonTest is asked to load the game
		// list. Otherwise buttons are built from the icon files.
		if (numOfGames < 15)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<jsonTest>().UcitajMiniIgre();
			}
			sliderHolderOrig.gameObject.SetActive(true);
			sliderHolderSaNeta.gameObject.SetActive(false);
			sliderHolder = sliderHolderOrig;
			granicaGore = 7F;
		}
		else
		{
			
			sliderHolderOrig.gameObject.SetActive(false);
			sliderHolderSaNeta.gameObject.SetActive(true);
			sliderHolder = sliderHolderSaNeta;

			// Each button sits 1 unit lower than the last, and about 9 fit on screen. With 20
			// icons the holder may rise 11 units, so the last button scrolls into view. Fewer than
			// 9 icons clamp to 0, which disables scrolling.
			granicaGore = brojSlika - 9;
			if (granicaGore < 0)
			{
				granicaGore = 0;
			}
			float counter = 0;
			float razmak = 0;
			for (int i = 0; i < brojSlika; i++)
			{
				GameObject Dugme;
				// Even and odd indices use different prefabs, so neighbouring rows alternate.
				if (i % 2 == 0)
				{
					Dugme = (GameObject)Instantiate(Resources.Load("MiniGamesDugmici/ParnoDugme"));
				}
				else
				{
					Dugme = (GameObject)Instantiate(Resources.Load("MiniGamesDugmici/NeparnoDugme"));
				}

				// The index in this name is parsed back in UpaliSaZakaznjenjem to find the game's
				// PlayerPrefs keys.
				Dugme.gameObject.name = "MiniIgra" + i.ToString();
				Dugme.transform.parent = sliderHolder.transform;
				Dugme.transform.localScale = new Vector3(1, 1, 1);
				// counter stays 0 and razmak grows by one, so buttons land at y = 0, -1, -2 and so
				// on.
				Dugme.transform.localPosition = new Vector3(0, counter - razmak, 0);
				razmak++;
			}
			// Child i gets Photo i, so the child order must match the creation order above.
			// LoadImage replaces the placeholder size and format with those of the PNG.
			for(int i = 0;i<sliderHolder.transform.childCount;i++)
			{
				Texture2D Slika = new Texture2D(128, 128, TextureFormat.PVRTC_RGB4, false);
				byte[] fileData;

				string path = Application.persistentDataPath + "/IconMiniGames/Photo" + i.ToString()+".png";

				if (System.IO.File.Exists(path))
				{
					fileData = System.IO.File.ReadAllBytes(path);

					Slika.LoadImage(fileData); //..this will auto-resize the texture dimensions.
					// The icon renderer sits at a fixed depth inside the prefab. Changing the
					// prefab hierarchy breaks this path.
					sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material.mainTexture = Slika;
				}
			}

			// A download check is sent for each store game, in child order. ProverioDonwload
			// expects its answer in that same order.
			for (int i = 0; i < sliderHolder.transform.childCount; i++)
			{


				if (PlayerPrefs.GetString("GamesType" + i.ToString()) == "store")
				{
					ProveriDownload(PlayerPrefs.GetString("GamesLink" + i.ToString()));
				}
			}
			PodesiImenaMiniIgrica();


			

			// Sent only after buttons and names are set, so the reply acts on a finished list.
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().VratiNakonProvere();
			}
		}
		

	}

	/// <summary>
	/// Does nothing when no Komunikacija object exists in the scene.
	/// </summary>
	void ProveriDownload(string arg)
	{
		Debug.Log("Proveri Download za  " + arg);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownload(arg);
		}
	}

	/// <summary>
	/// arg holds one character per store game, in child order. 'i' shows the first state object of
	/// the button and any other character shows the second. Non-store games always show the first.
	/// For example, with store games at children 1 and 4 and arg "xi", child 1 gets the second
	/// state and child 4 the first.
	/// </summary>
	public void ProverioDonwload(string arg)
	{

		int brojac = 0;
		for (int i = 0; i < sliderHolder.transform.childCount; i++)
		{


			if (PlayerPrefs.GetString("GamesType" + i.ToString()) == "store")
			{
				if (arg[brojac] == 'i')
				{
					brojac++;
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);

				}
				else
				{
					brojac++;
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
				}
			}
			else
			{
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Labels each button from PlayerPrefs in the saved language, and scales the text to a size
	/// read from xmlparser.
	/// </summary>
	void PodesiImenaMiniIgrica()
	{
		int DokleZelimDaSeZovu=0;
		string lokal = PlayerPrefs.GetString("jezik","Engleski");
		int brojac = -1;
		// If the saved language is not in ImenaLok the index stays 0. If it appears more than
		// once, the last match wins.
		for(int i = 0;i<ImenaLok.Length;i++)
		{
			if(ImenaLok[i]==lokal)
			{
				DokleZelimDaSeZovu = i;
			}
		}
		float vel = xmlparser.VratiVelicinu(73);
		Debug.Log("vel " + vel);
		for (int i = 0; i < sliderHolder.transform.childCount; i++)
		{
			string tip = PlayerPrefs.GetString("GamesType" + i.ToString());
			
			if (tip == "mini")
			{
				
				
				// The key is the button index followed by the language index. Button 2 with
				// language index 5 reads "GameNames25".
				string imeIgre = PlayerPrefs.GetString("GameNames" + i.ToString()+DokleZelimDaSeZovu.ToString());
				Debug.Log("GameName "+imeIgre);
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = imeIgre;
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel, vel, vel);
			}
			else
			{
				
				// Any type other than "mini" reads the GameNamesExt keys instead.
				string imeIgre = PlayerPrefs.GetString("GameNamesExt" + i.ToString()+DokleZelimDaSeZovu.ToString());
				Debug.Log("GameNamesExt " + imeIgre);
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = imeIgre;
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel, vel, vel);
			}
		}
	}

	/// <summary>
	/// The marker key limits this login message to the first run ever, not each start.
	/// </summary>
	void Start() {
		if (!PlayerPrefs.HasKey("LogujSeJednom"))
		{
			PlayerPrefs.SetString("LogujSeJednom", "sss");
			if (GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("LogujSe", false);
			}
			
		}
	}
	/// <summary>
	/// Caches Komunikacija before PodesiEkran, because UpaliIgru and OtvoriExternuIgru test kom for
	/// null.
	/// </summary>
	void OnEnable()
	{
		if (!PlayerPrefs.HasKey("minigamesposletut"))
		{
			PlayerPrefs.SetString("minigamesposletut", "sss");
		}
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		PodesiEkran();
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so looping over childCount while destroying
	/// still reaches every child.
	/// </summary>
	void OnDisable()
	{
			if (!PlayerPrefs.HasKey("ZavrsioTeretanu"))
			{
				PlayerPrefs.SetString("ZavrsioTeretanu", "ss");
			}
			
		for (int i = 0; i < sliderHolderSaNeta.transform.childCount; i++)
		{
			Destroy(sliderHolderSaNeta.transform.GetChild(i).gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	// Escape follows a priority order: first the Komunikacija.Chartboost flag, then a return to
	// the coins shop if the screen was opened from there, and otherwise the previous room.
	if (Input.GetKeyUp(KeyCode.Escape))
	{
		if(Komunikacija.Chartboost)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		else if (ShopZaCoinsEkran.miniGamesIzShopa)
		{
			ShopZaCoinsEkran.miniGamesIzShopa = false;
			kontrolaProtoka.UpaliShopZaCoins();
			
		}
		else
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		
	}
		// The press stores the holder and pointer start positions, so each drag frame moves the
		// holder by the total pointer shift rather than by per-frame steps.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);

			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);
			
			}
			else if (Input.GetMouseButton(0))
			{
				// The pointer is converted through HudCamera, so the offset is in world units and
				// matches the 1-unit button spacing.
				float dy = (HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y);
				float tempY = Mathf.Clamp(pocetnaSlider.y + dy, granicaDole, granicaGore);
				sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, tempY, sliderHolder.localPosition.z);
			}
			else if (Input.GetMouseButtonUp(0))
			{
				
				string rezUp = RaycastFunct2DCamera(Input.mousePosition);
				// A tap needs the same object under press and release within 0.14 s. Longer
				// presses count only as drags. The press animation is released either way.
				if ((rez2dKamera == rezUp) && ((Time.time - vremeKlika) < 0.14f))
				{
					KlikNa2DObjekat(rezUp);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{

		kojiZvuk.PustiZvuk(0);
		// Started by name, so StopCoroutine("UpaliSaZakaznjenjem") can cancel it. The 0.1 s delay
		// lets the click sound begin before a scene load.
		StartCoroutine("UpaliSaZakaznjenjem", imeObjekta);
	}

	IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
	{
		yield return new WaitForSeconds(0.1F);
		// "MiniIgra" must be tested before "Igra", because every MiniIgra name also contains
		// "Igra".
		if (imeObjekta.Contains("MiniIgra"))
		{

			
			// Strips the 8-letter prefix, so "MiniIgra12" gives index 12.
			int num = int.Parse(imeObjekta.Substring(8, imeObjekta.Length - 8));
			string type = PlayerPrefs.GetString("GamesType" + num.ToString());
			if (type == "mini")
			{
				Debug.Log("Otvori Mini Igru sa kljucem" + PlayerPrefs.GetString("GamesKey" + num.ToString()));
				string kljuc = PlayerPrefs.GetString("GamesKey" + num.ToString());
				int kojaScena = int.Parse(kljuc);
				zadnjaIgra = kojaScena;
				UpaliIgru(kojaScena);
			}
			else
			{
				Debug.Log("Otvori link do igre " + PlayerPrefs.GetString("GamesLink" + num.ToString()));
				OtvoriExternuIgru(PlayerPrefs.GetString("GamesLink" + num.ToString()));
			}
		}
		else if (imeObjekta.Contains("Igra"))
		{


			// Handles buttons in the prebuilt holder. "Igra5" gives 5 after the 4-letter prefix is
			// removed.
			int num = int.Parse(imeObjekta.Substring(4, imeObjekta.Length - 4));
			

			// Numbers below 12 are built-in games. Numbers 12 to 16 open fixed external links, and
			// higher numbers do nothing.
			if (num < 12)
			{
				Debug.Log("Otvara Igru Kada nisu ucitane " + num);
				UpaliIgru(num);
				zadnjaIgra = num;
			}
			else
			{
				Debug.Log("Otvara Eksternu Igru Kada nisu ucitane " + num);
				if (num == 12)
				{
					OtvoriExternuIgru("com.mytalkingpanda.virtualpet");
				}
				else if (num == 13)
				{
					OtvoriExternuIgru("com.mytalkingdogvirtualpet.puppygames");
				}
				else if (num == 14)
				{
					OtvoriExternuIgru("com.mytalkingpinocchio.virtualpet");
				}
				else if (num == 15)
				{
					OtvoriExternuIgru("com.mytalkingladydog.virtualpet");
				}
				else if (num == 16)
				{
					OtvoriExternuIgru("com.mytalkingelephant.virtualpet");
				}
			}
		}
		else if (imeObjekta.Contains("CoinsHolderDugme"))
		{
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if (imeObjekta == "xMiniDugme")
		{
			if (ShopZaCoinsEkran.miniGamesIzShopa)
			{
				ShopZaCoinsEkran.miniGamesIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
	}

	/// <summary>
	/// Maps a game number to a scene index, or to a room for 9 and 12. For example, 3 loads scene 9
	/// and 7 loads scene 7. Any other number does nothing beyond the unload and the notification
	/// flag.
	/// </summary>
	void UpaliIgru(int red_broj)
	{
		Resources.UnloadUnusedAssets();
		Komunikacija.moguNotifikacije = false;
		// When the energy flag reports tiredness, no game starts and the tired dialog opens
		// instead.
		if (!KontrolaEnergija.umoranJe)
		{
			if (red_broj == 1)
			{
				// Set before loading so the screen flow knows the next scene was entered from the
				// mini-games list.
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Iks Oks");
				}
				Application.LoadLevel(4);
			}
			else if (red_broj == 2)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jelly Smash");
				}
				Application.LoadLevel(2);
			}
			else if (red_broj == 3)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz CatchTheBone");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajBanana();
				}
				Application.LoadLevel(9);
			}

			else if (red_broj == 4)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jumping");
				}

				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajJump();
				}
				Application.LoadLevel(8);
			}
			else if (red_broj == 5)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Spikes");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajSpikes();
				}
				Application.LoadLevel(5);
			}

			else if (red_broj == 6)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Flappy");
				}
				Application.LoadLevel(3);
			}
			else if (red_broj == 7)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Charlie vs Cat");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajWatchOut();
				}
				Application.LoadLevel(7);
			}
			else if (red_broj == 8)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Snake");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajSnake();
				}
				Application.LoadLevel(6);
			}
			else if (red_broj == 9)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				Debug.Log("Prolazi ovdeeeeee na klik");
				kontrolaProtoka.UpaliKlavirSobu();
			}
			else if (red_broj == 10)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz RedHands");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajRedHands();
				}
				Application.LoadLevel(14);
			}
			else if (red_broj == 11)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz CatchThePuppy");
				}
				if (GameObject.Find("brojacAchivement") != null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().PovecajCatchThePuppy();
				}
				Application.LoadLevel(15);
			}

			else if (red_broj == 12)
			{
				// Unlike the other cases, 12 does not set izMiniIgrica.
				if (kom != null)
				{
					kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Gitara");
				}
				Debug.Log("Prolazi ovdeeeeee nakon potion-a");
				kontrolaProtoka.UpaliKlavirSobu();
			}
		}
		else
		{
			//Ovde ide izlaz u ekran sa porukom da je previse umoran za mini igru
			KontrolaProtokaKrozEkrane.toTiredIzMiniGames = true;
			// Flags that the tired dialog came from this screen.
			kontrolaProtoka.UpaliToTiredDijalog();
		}
		
	}

	void OtvoriExternuIgru(string arg)
	{
		if (kom != null)
		{
			kom.OtvoriExternuIgru(arg);
		}
	}

	/// <summary>
	/// Replays the last game. zadnjaIgra keeps its default of 0 if nothing was tapped, and
	/// UpaliIgru then matches no game.
	/// </summary>
	public void UpaliMiniIgruPoslePotion()
	{
		UpaliIgru(zadnjaIgra);
	}

	/// <summary>
	/// on 0 presses the button found by arg. Any other value releases the button stored in pom, and
	/// arg is ignored.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{

		RaycastHit hit;

		// Casts from HudCamera through the pointer, 30 units at most. It returns the hit object's
		// name, or an empty string when nothing is hit.
		Ray camTIDray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(camTIDray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
