/*
 * Dresses the avatar from choices saved in PlayerPrefs each time the object is enabled, then sets
 * the scale of duvaljka from the loaded scene. PodesiStajling reads the saved choices and applies
 * the eye and skin textures. It then takes one of two paths: a saved costume hides the hat, beard,
 * glasses and outfit before showing the costume, while no costume hides the costume and its extras
 * and applies the separate items. Each item setter activates only the chosen child in its array
 * and deactivates the rest, so -1 hides the whole group. Colours come from DressUpSoba palettes,
 * indexed by per-item PlayerPrefs keys.
 */
using UnityEngine;

public class PodesiAvataraKadRaste : MonoBehaviour 
{
	public GameObject duvaljka;
	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public GameObject[] Outfiti;
	public GameObject[] bradeBrkoviObjekti;
	
	public GameObject zevsBrada;
	
	public GameObject piratNaocare;
	public GameObject ronilacNaocare;
	
	public GameObject kaubojKapa;
	public GameObject mornarKapa;

	public Material skinMaterijal;
	public Material okoMaterijal;
	
	void OnEnable() 
	{
		PodesiStajling();
		SrediDuvaljku();
    }
	
	private void SrediDuvaljku()
	{
		// Scaling to zero hides duvaljka in the scene whose index is
		// PozicijePandePoSobama.indeksGlavneSceneMali while leaving it active; any other scene
		// gets normal scale back.
		if(Application.loadedLevel == PozicijePandePoSobama.indeksGlavneSceneMali)
			duvaljka.transform.localScale = new Vector3(0f, 0f, 0f);
		else
			duvaljka.transform.localScale = new Vector3(1f, 1f, 1f);
		
	}
	
	private void PostaviSkin(int kojiSkin)
	{
	
		// Textures are loaded from Resources by number, so skin 3 reads Skins/TextureSkin/3.
		skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + kojiSkin.ToString())  as Texture2D;
		
		// A colourable skin takes its colour from the palette slot saved under BojaSkinaModela
		// plus the skin number, defaulting to slot 0; any other skin is reset to white, so no tint
		// from an earlier skin stays on skinMaterijal.
		if(DressUpSoba.DaLiSeBojiElement(4, kojiSkin))
		{
			string pom = "BojaSkinaModela" + kojiSkin.ToString();
			int indeks = PlayerPrefs.GetInt(pom, 0);
			skinMaterijal.SetColor("_NewColor", DressUpSoba.bojeZaBojenjeSkinaModela[indeks]);
		}
		else
		{
			skinMaterijal.SetColor("_NewColor", new Color(1f, 1f, 1f));
		}
	}
	
	private void PostaviOci(int kojeOci)
	{
		okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + kojeOci.ToString())  as Texture2D;
	}
	
	private void PostaviKapu(int koja)
	{
		// The colour goes on the chosen hat's own material before the toggling loop;
		// Renderer.material gives that object its own instance, so other hats keep their colours.
		if(DressUpSoba.DaLiSeBojiElement(0, koja))
		{
			string pom = "BojaKapeModela" + koja.ToString();
			int indeks = PlayerPrefs.GetInt(pom, 0);
			kapeObjekti[koja].transform.GetComponent<Renderer>().material.SetColor("_NewColor", DressUpSoba.bojeZaBojenjeKapa[indeks]);
		}
        Resources.UnloadUnusedAssets();
		// Null entries are skipped, so kapeObjekti may contain empty places.
		for(int i =0; i<kapeObjekti.Length; i++)
		{
			if(i == koja)
			{
				if(kapeObjekti[i] != null)
					kapeObjekti[i].SetActive(true);
			}
			else
			{
				if(kapeObjekti[i] != null)
					kapeObjekti[i].SetActive(false);
			}
		}
		
	}
	
	private void PostaviNaocare(int koje)
	{
		 // Every entry in naocareObjekti must be assigned, since this loop calls SetActive on each
		 // one without a null check.
		 for(int i =0; i<naocareObjekti.Length; i++)
		 {
			if(i == koje)
			 	naocareObjekti[i].SetActive(true);
			else
				naocareObjekti[i].SetActive(false);
		 }
	}
	
	private void PostaviBradeBrkovi(int koja)
	{
		Resources.UnloadUnusedAssets();
		for(int i =0; i<bradeBrkoviObjekti.Length; i++)
		{
			if(i == koja)
			{
				if(bradeBrkoviObjekti[i] != null)
					bradeBrkoviObjekti[i].SetActive(true);
			}
			else
			{
				if(bradeBrkoviObjekti[i] != null)
					bradeBrkoviObjekti[i].SetActive(false);
			}
		}
		
		
	}
	
	/// <summary>
	/// Turns off the five pieces that belong to particular costumes; PostaviOdelo calls it before
	/// switching on the piece for the new costume.
	/// </summary>
	private void PogasiDodatneElementeKostima()
	{
		zevsBrada.SetActive(false);
		kaubojKapa.SetActive(false);
		mornarKapa.SetActive(false);
		piratNaocare.SetActive(false);
		ronilacNaocare.SetActive(false);
	}
	
	private void PostaviOdelo(int koji)
	{	
		
		// All costume meshes go off first, so a number outside the mapping below leaves no costume
		// visible.
		for(int i =0; i<odelaObjekti.Length; i++)
		{
			odelaObjekti[i].SetActive(false);
		}
		
		int indeks = 0;
		
		// Maps a costume number to a mesh slot, with several costumes sharing one mesh: 0 and 4
		// use slot 0, 5 uses slot 4, 10 and 14 use slot 9, 11 and 12 use slot 10, and 15 uses slot
		// 12. Any other number, including -1, logs and returns before the extras are touched.
		if( koji == 0 || koji == 4)
			indeks = 0;
		else if(koji == 1)
		  indeks = 1;
		else if(koji == 2)
		  indeks = 2;
		else if(koji == 3)
		  indeks = 3;
		else if(koji == 5)
		  indeks = 4;
		else if(koji == 6)
		  indeks = 5;
		else if(koji == 7)
		  indeks = 6;
		else if(koji == 8)
		  indeks = 7;
		else if(koji == 9)
		  indeks = 8;
		else if(koji == 10 || koji == 14)
		  indeks = 9;
		else if(koji == 11 || koji == 12)
		  indeks = 10;
		else if(koji == 13)
		  indeks = 11;
		else if(koji == 15)
		  indeks = 12;
		else
		{
			Debug.Log("Problem with logic :(");
			return;
		}
		
		// The costume is shown only when koji is below DressUpSoba.OdelaLeveli.Length. Its texture
		// is loaded from Skins/Costumes/ by costume number, so costumes 11 and 12 put different
		// textures on the same mesh.
		for(int i = 0; i < DressUpSoba.OdelaLeveli.Length; i++)
		{
			if(i == koji)
			{
				
				
				odelaObjekti[indeks].GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load("Skins/Costumes/" + koji.ToString())  as Texture2D;
				odelaObjekti[indeks].SetActive(true);
				Debug.Log("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + odelaObjekti[indeks].name);
			}
		}
		
		PogasiDodatneElementeKostima();
		
		// At most one extra is switched on. The cowboy hat is tested against the mapped mesh slot
		// indeks, while the other four are tested against the costume number koji.
		if(koji == DressUpSoba.indeksZaZevsKostim)
		{
			zevsBrada.SetActive(true);
		}
		else if(indeks == DressUpSoba.indeksZaKaubojKostim)
		{
			kaubojKapa.SetActive(true);
		}
		else if(koji == DressUpSoba.indeksZaMornarKostim)
		{
			mornarKapa.SetActive(true);
		}
		else if(koji == DressUpSoba.indeksZaPiratKostim)
		{
			piratNaocare.SetActive(true);
		}
		else if(koji == DressUpSoba.indeksZaRonilacKostim)
		{
			ronilacNaocare.SetActive(true);
		}
	}
	
	private void PostaviOutfit(int koji)
	{
		// Every outfit mesh is hidden before the chosen one is shown.
		for(int i = 0; i < Outfiti.Length; i++)
		{
			Outfiti[i].SetActive(false);
			Outfiti[i].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_ColorifyMaskTex", Resources.Load("pogresna putanja") as Texture2D);
		}
		
		int indeks = 0;
		
		// Outfit numbers fall into ranges that share a mesh: 0 to 11 use Outfiti[0], 12 to 14 use
		// [1], 15 to 20 use [2], and 21 uses [3]; anything above 21 logs and returns. Negative
		// numbers pass with slot 0, but the loop below matches no index, so -1 leaves every outfit
		// hidden.
		if(koji <= 11)
			indeks = 0;
		else if(koji <= 14)
			indeks = 1;
		else if(koji <= 20)
			indeks = 2;
		else if(koji <= 21)
			indeks = 3;
		else
		{
			Debug.Log("Problem with logic :(");
			return;
		}
		
		Debug.Log("Outfit indeks: " + koji);
		Debug.Log("costumeIndexForOutfit: " + indeks);
		
		// Outfit 13, for example, puts Skins/Outfits/13 on Outfiti[1] when 13 is below
		// DressUpSoba.OutfitiLeveli.Length.
		for(int i = 0; i < DressUpSoba.OutfitiLeveli.Length; i++)
		{
			if(i == koji)
			{
				
				
				Outfiti[indeks].GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load("Skins/Outfits/" + koji.ToString())  as Texture2D;
				Outfiti[indeks].SetActive(true);
				
				// A colourable outfit also gets a mask texture named by the outfit number plus
				// _mask, and the palette colour saved under BojaOutfitaModela plus the number.
				if(DressUpSoba.DaLiSeBojiElement(5, koji))
				{
					string pom = "BojaOutfitaModela" + koji.ToString();
					int indeksZaBoju = PlayerPrefs.GetInt(pom, 0);
					Outfiti[indeks].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_ColorifyMaskTex", Resources.Load("Skins/Outfits/" + koji.ToString() + "_mask")  as Texture2D);
					Outfiti[indeks].GetComponent<SkinnedMeshRenderer>().material.SetColor("_NewColor", DressUpSoba.bojeZaBojenjeOutfita[indeksZaBoju]);
				}
				
				
				
				Debug.Log("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + Outfiti[indeks].name);
			}
		}
		
	}
	
	private void PodesiStajling()
	{
		Debug.Log("**************************Poziva podesi styling");
		
		// Item choices default to -1, meaning none, while skin and eye default to 0, so a fresh
		// profile shows skin 0 and eye texture 0.
		int kojeNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
		int kojeKape = PlayerPrefs.GetInt("kojeKape", -1);
		int kojeOdelo = PlayerPrefs.GetInt("kojeOdelo", -1);
		int kojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
		int kojeOko = PlayerPrefs.GetInt("kojeOko", 0);
		int kojiOutfit = PlayerPrefs.GetInt("kojiOutfit", -1);
		int kojeBradeBrkovi = PlayerPrefs.GetInt("kojeBradeBrkovi", -1);
		
		
		
		PostaviOci(kojeOko);
		PostaviSkin(kojiSkin);
	
		// A saved costume wins over the separate items: the hat, beard, glasses and outfit are
		// hidden even when their own choices are saved.
		if(kojeOdelo != -1)
		{
			PostaviKapu(-1);
			PostaviBradeBrkovi(-1);
			PostaviNaocare(-1);
			
			Debug.Log("Gasi outfit, tj stavlja ga na -1");
			PostaviOutfit(-1);
			PostaviOdelo(kojeOdelo);
		}
		else
		{ 
			
			// PostaviOdelo(-1) returns before it reaches the costume extras, so they are turned
			// off here instead.
			PogasiDodatneElementeKostima();
			PostaviOdelo(-1);
			PostaviKapu(kojeKape);
			PostaviBradeBrkovi(kojeBradeBrkovi);
			PostaviNaocare(kojeNaocare);
			PostaviOutfit(kojiOutfit);
		}
		
	}
}
