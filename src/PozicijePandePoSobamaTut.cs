/*
 * In Start, reads the player's stored room and styling choices from PlayerPrefs and applies them.
 * Each choice either selects which element of an object array is active, or picks a texture from a
 * Resources path built from the choice number. Tiling for that texture comes from the static Decor
 * tables, indexed by the same number. All of the work happens on the assigned material assets, so
 * every renderer using them shows the change. The living-room setup ends with
 * Resources.UnloadUnusedAssets.
 */
using UnityEngine;

public class PozicijePandePoSobamaTut : MonoBehaviour
{
	// dnevna
	public Material ZidMat;
	public Material PodoviMat;
	public Material TepihMat;
	
	/// <summary>
	/// In each of these arrays, only the element at the stored choice index is made active.
	/// </summary>
	public GameObject[] konzoleGamesDnevna;
	
	public GameObject[] konzoleVezbanjeDnevna;
	
	public GameObject[] dodaciZaZidove;
	
	// stajling
	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;

	public Material skinMaterijal;
	public Material okoMaterijal;
	
	// kuhinja
	
	public GameObject[] frizideri;
	public GameObject[] prozori;
	public Material zidKuhinja;
	public Material stoKuhinja;
	
	// kupatilo
	public Color[] bojeOgledala;
	public Material OgledaloRam;
	
	
	public Material ZidKupatiloMat;
	public Material PodKupatiloMat;
	public Material ZidPlociceKupatiloMat;
	public Material TepihKupatiloMat;
	public Material ZavesaKupatiloMat;
	public Material StakloZidMat;

	
	// spavaca
	
	public GameObject[] Lampe;
	
	public GameObject[] Kreveti;
	
	public Material ZidSpavacaMat;
	
	public Material PosteljinaSpavacaMat;

	
	// Use this for initialization
	void Start()
	{
		
		PodesiStajling();
		PodesiDnevnuSobu();
		PodesiKuhinjuSobu();
		PodesiKupatiloSobu();
		PodesiSpavacuSobu();
		

	
	}
	
	#region SpavacaSoba
	void PodesiSpavacuSobu()
		{
			// A missing key gives index 0, the first pattern or object.
			int izabraniZidSpavaca = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);        
		int izabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);
		
		int izabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
		
		int izabranKrevet = PlayerPrefs.GetInt("SelektovanKrevet", 0);
		
		
		// For example, izabranaLampa = 2 with four lamps leaves only Lampe[2] active. An index
		// outside the array leaves every lamp inactive.
		for (int i = 0; i < Lampe.Length; i++)
		{
			if (i == izabranaLampa)
			{
				Lampe[i].SetActive(true);
				
			}
			else
			{
				Lampe[i].SetActive(false);
				
			}
		}
		
		for (int i = 0; i < Kreveti.Length; i++)
		{
			if (i == izabranKrevet)
			{
				Kreveti[i].SetActive(true);
				
			}
			else
			{
				Kreveti[i].SetActive(false);
				
			}
		}
		
		// Resources.Load returns null when nothing exists at the path, so the material would end
		// up without a texture.
		ZidSpavacaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/PaterniZid/" + izabraniZidSpavaca.ToString()) as Texture2D;
		
		// The X table is used for both axes, giving uniform tiling.
		ZidSpavacaMat.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXZid[izabraniZidSpavaca], DecorSpavacaSoba.TilingXZid[izabraniZidSpavaca]);
		
		PosteljinaSpavacaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + izabranaPosteljina.ToString()) as Texture2D;
		
		PosteljinaSpavacaMat.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXPosteljine[izabranaPosteljina], DecorSpavacaSoba.TilingXPosteljine[izabranaPosteljina]);
			
		}
		#endregion
	
	#region KupatiloSoba
void PodesiKupatiloSobu()
{
	int izabraniZidKupatilo = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);        
		int izabranoOgledaloKupatilo = PlayerPrefs.GetInt("SelektovanOgledaloKupatilo", 0);
		
	int izabraniPodKupatilo = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
		int izabranTepihKupatilo = PlayerPrefs.GetInt("SelektovanTepihKupatilo", 0);
		
		int izabranaZavesaKupatilo = PlayerPrefs.GetInt("SelektovanaZavesaKupatilo", 0);
		
		

		
		TepihKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + izabranTepihKupatilo.ToString()) as Texture2D;
		
		TepihKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXTepisi[izabranTepihKupatilo], DecorKupatiloSoba.TilingXTepisi[izabranTepihKupatilo]);

		// Wall choices 20 and 21 load from the bathroom wall folder. Every other choice loads from
		// the kitchen wall folder, so choice 5 reads "MenjanjeSoba/Kuhinja/PaterniZid/5". Both
		// branches give the wall and glass materials the same texture and tiling.
		if (izabraniZidKupatilo == 20 || izabraniZidKupatilo == 21)
		{
			ZidKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZid/" + izabraniZidKupatilo.ToString()) as Texture2D;
		
			ZidKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo], DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo]);
		
			StakloZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZid/" + izabraniZidKupatilo.ToString()) as Texture2D;
		
			StakloZidMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo], DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo]);
			
		
		}
		else
		{
			ZidKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + izabraniZidKupatilo.ToString()) as Texture2D;
			
			ZidKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo], DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo]);
			
			StakloZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + izabraniZidKupatilo.ToString()) as Texture2D;
			
			StakloZidMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo], DecorKupatiloSoba.TilingXZid[izabraniZidKupatilo]);
	
			
			
			
		}

		
		// The floor choice drives both the tiled wall and the floor. They get the same texture but
		// separate X/Y tiling tables.
		ZidPlociceKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + izabraniPodKupatilo.ToString()) as Texture2D;
		
		ZidPlociceKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXPlociceZid[izabraniPodKupatilo], DecorKupatiloSoba.TilingYPlociceZid[izabraniPodKupatilo]);
		
		PodKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + izabraniPodKupatilo.ToString()) as Texture2D;
		
		PodKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXPlocicePod[izabraniPodKupatilo], DecorKupatiloSoba.TilingYPlocicePod[izabraniPodKupatilo]);
		
		ZavesaKupatiloMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZavesa/" + izabranaZavesaKupatilo.ToString()) as Texture2D;
		
		// The curtain takes its tiling from the TilingXVrata table.
		ZavesaKupatiloMat.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXVrata[izabranaZavesaKupatilo], DecorKupatiloSoba.TilingXVrata[izabranaZavesaKupatilo]);
		
		// Unlike the selection loops, this indexes directly, so a stored choice past the end of
		// bojeOgledala throws.
		OgledaloRam.color = bojeOgledala[izabranoOgledaloKupatilo];
		
		
}
	#endregion
	
	#region KuhinjaSoba
void PodesiKuhinjuSobu()
{
	int izabraniZidKuhinja = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);        
		int izabranStoKuhinja = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
		
		int izabranFriziderKuhinja = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
		
		int izabranProzorKuhinja = PlayerPrefs.GetInt("SelektovanProzorKuhinja", 0);
		
		zidKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + izabraniZidKuhinja.ToString()) as Texture2D;
		
		// Kitchen walls use separate X and Y tiling tables.
		zidKuhinja.mainTextureScale = new Vector2(DecorKuhinjaSoba.TilingXZid[izabraniZidKuhinja], DecorKuhinjaSoba.TilingYZid[izabraniZidKuhinja]);
		
		// Only the texture changes here; the tablecloth tiling is left as it is.
		stoKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/Stoljanjaci/" + izabranStoKuhinja.ToString()) as Texture2D;
		
		// frizideri i prozori
		
		for (int i = 0; i < frizideri.Length; i++)
		{
			if (i == izabranFriziderKuhinja)
			{
				frizideri[i].SetActive(true);

			}
			else
			{
				frizideri[i].SetActive(false);
		
			}
		}
		
		
		for (int i = 0; i < prozori.Length; i++)
		{
			if (i == izabranProzorKuhinja)
			{
				prozori[i].SetActive(true);

			}
			else
			{
				prozori[i].SetActive(false);
		
			}
		}
}
	#endregion
	
	#region Stajling
void PodesiStajling()
	{
		// Accessories default to -1, which matches no index, so with no stored choice every pair
		// of glasses, hat and outfit is hidden.
		int izabranJeNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
		
		
		int izabranJaJeKapa = PlayerPrefs.GetInt("kojeKape", -1);
		
		int izabranJeOdeloPrvi = PlayerPrefs.GetInt("kojeOdelo", -1);
		
		int izabranaSkin = PlayerPrefs.GetInt("kojiSkin", 0);
		
		int izabranoOko = PlayerPrefs.GetInt("kojeOko", 0);
		
	

		for (int i = 0; i < naocareObjekti.Length; i++)
		{
			if (i == izabranJeNaocare)
			{
				naocareObjekti[i].SetActive(true);
				
			}
			else
			{
				naocareObjekti[i].SetActive(false);
				
			}
		}
		
		
		for (int i = 0; i < kapeObjekti.Length; i++)
		{
			if (i == izabranJaJeKapa)
			{
				kapeObjekti[i].SetActive(true);
				
			}
			else
			{
				kapeObjekti[i].SetActive(false);
				
			}
		}
		
		
		for (int i = 0; i < odelaObjekti.Length; i++)
		{
			if (i == izabranJeOdeloPrvi)
			{
				odelaObjekti[i].SetActive(true);
				
			}
			else
			{
				odelaObjekti[i].SetActive(false);
				
			}
		}
		
		
		// Skin and eye choices default to 0 and only replace textures.
		skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + izabranaSkin.ToString()) as Texture2D;
		
		okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + izabranoOko.ToString()) as Texture2D;
		
		
		
	}
	#endregion
	
	#region DnevnaSoba
void PodesiDnevnuSobu()
	{
		int izabraniZidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);        
		int izabraniPodDnevna = PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
		
		int izabranTepihDnevna = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
		
		int izabranaKonzolaGames = PlayerPrefs.GetInt("SelektovanKonzolaGames", 0);
		
		int izabranaKonzolaVezbanje = PlayerPrefs.GetInt("SelektovanKonzolaVezbanje", 0);
		
		ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniZid/" + izabraniZidDnevna.ToString()) as Texture2D;
		

		// All wall extras are turned off, then the one at the wall index is turned on. A wall
		// choice at or past the array length throws here.
		for (int i = 0; i < dodaciZaZidove.Length; i++)
		{
			dodaciZaZidove[i].SetActive(false);
		}
		
		dodaciZaZidove[izabraniZidDnevna].SetActive(true);
		
		
		for (int i = 0; i < konzoleGamesDnevna.Length; i++)
		{
			if (i == izabranaKonzolaGames)
			{
				konzoleGamesDnevna[i].SetActive(true);
				
			}
			else
			{
				konzoleGamesDnevna[i].SetActive(false);
				
			}
		}
		

		for (int i = 0; i < konzoleVezbanjeDnevna.Length; i++)
		{
			if (i == izabranaKonzolaVezbanje)
			{
				konzoleVezbanjeDnevna[i].SetActive(true);
				
			}
			else
			{
				konzoleVezbanjeDnevna[i].SetActive(false);
				
			}
		}
		
		
		
		PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + izabraniPodDnevna.ToString()) as Texture2D;
		
		PodoviMat.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXPodovi[izabraniPodDnevna], DecorDnevnaSoba.TilingYPodovi[izabraniPodDnevna]);
		
		TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + izabranTepihDnevna.ToString()) as Texture2D;
		
		TepihMat.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXTepisi[izabranTepihDnevna], DecorDnevnaSoba.TilingYTepisi[izabranTepihDnevna]);
		
		// Frees loaded assets that nothing references any more, such as textures replaced above.
		Resources.UnloadUnusedAssets();
		
	}
	#endregion
}
