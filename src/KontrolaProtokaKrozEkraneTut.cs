/*
 * Drives the tutorial's room sequence. Start resets time scale and orientation, hides every shared
 * room object and speech bubble, then opens room 0. Each step switches the 3D and HUD screen
 * controllers to the same room index and changes which speech bubble is visible. The arrays must
 * hold at least four shared objects and six bubbles for the indices used here.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{
	
	public KontrolaEkrana3D ekrani3d;
	
	public KontrolaEkranaHUDTut hudEkrani;
	
	public KontrolaAnimacijaTut animacije;
	
	public KontrolaZvuka kojiZvuk;
	
	public GameObject[] ZajednickoZaSobe;
	
	public GameObject[] SpeechBubbles;
	
	private Komunikacija kom;
	
	public GameObject lodaer;

	public GameObject rukaKuhinja;
	public GameObject rukaKupatilo;
	
	// Use this for initialization
	void Start()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba = false;
		
		// Time scale 1 lets the WaitForSeconds in UpaliBubblesDnevna advance.
		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.Portrait;
		for(int i = 0; i < ZajednickoZaSobe.Length; i++)
		{
			ZajednickoZaSobe[i].SetActive(false);
		}
		for(int i = 0; i < SpeechBubbles.Length; i++)
		{
			SpeechBubbles[i].SetActive(false);
		}
		
		UpaliSobuDnevnu();
	}
	
	
	/// <summary>
	/// Skipping stores a value under PrikazaoReward, stops all sounds and activates the loader
	/// object.
	/// </summary>
	public void PreskociTutorijal()
	{
		if (kom != null)
			kom.LogujFlurryDogadjaj ("Tutorijal: Skip");
		
		PlayerPrefs.SetString("PrikazaoReward", "sadsa");
		
		
		kojiZvuk.ZaustaviSveZvuke();
		
		lodaer.SetActive(true);
	}
	
	public void PranjeZubaSoba()
	{
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}
	
	/// <summary>
	/// This works because UpaliSobuDnevnu starts the coroutine by its string name; calling it
	/// within the first second keeps bubble 0 hidden.
	/// </summary>
	public void StopirajKorutinuMazenjeDnevna()
	{
		StopCoroutine("UpaliBubblesDnevna");
	}
	
	private IEnumerator UpaliBubblesDnevna()
	{
		yield return new WaitForSeconds(1f);
		
		SpeechBubbles[0].SetActive(true);
	}
	
	public void UpaliSobuDnevnu()
	{
		ZajednickoZaSobe[0].SetActive(true);
		
		StartCoroutine("UpaliBubblesDnevna");
		
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
	}
	
	/// <summary>
	/// Entering a room hides its pointing hand and the earlier bubbles before both screen
	/// controllers switch to the same index.
	/// </summary>
	public void UpaliSobuKuhinju()
	{
		rukaKuhinja.SetActive(false);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(true);
		
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}
	
	public void UpaliSobuKupatilo()
	{
		rukaKupatilo.SetActive(false);
		
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}
	
	public void UpaliSobuSpavacu()
	{
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}

	/// <summary>
	/// Each button step turns on the next shared room object, shows its hand and bubble, and sets
	/// the panda's idle animation by name.
	/// </summary>
	public void UpaliDugmeKuhinja() {

		kojiZvuk.FadeOut(86);
		ZajednickoZaSobe[1].SetActive(true);
		
		rukaKuhinja.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(true);
		animacije.PustiIdle("GladanPanda");
	}
	public void UpaliDugmeKupatilo() {
		ZajednickoZaSobe[2].SetActive(true);

		rukaKupatilo.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(true);
		animacije.PustiIdle("PiskiMuSe");
	}
	
	public void UpaliSveZaPranjeZuba()
	{
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(true);
		
		
		animacije.PustiIdle("PrljaviZubi");
	}
	
	public void UpaliDugmeSpavaca()
	{
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(false);
		ZajednickoZaSobe[3].SetActive(true);
		
		SpeechBubbles[5].SetActive(true);
		
		animacije.PustiIdle("UmoranPanda");
	}
}
