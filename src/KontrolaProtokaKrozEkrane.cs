/*
 * Routes the game between rooms and overlays. Each room method sets the shared objects, discount
 * buttons and gym layout, stores the room index in the static kojaSoba (and the old one in
 * prethodnaSoba), and passes that index to both the 3D and HUD room controllers. Full-screen
 * panels first hide all rooms through UgasiSobe, and UpaliPrethodnuSobu later rebuilds the room
 * from kojaSoba. Dialog methods map to fixed dialog indexes, and the reward path adds coins to
 * CoinsKontroler's static balance when the dialog is prepared. Start picks the opening room from
 * flags and PlayerPrefs keys, then shows at most one startup dialog.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka kojiZvuk;
	public KontrolaBubbles kontrolaBubbles;

	public GameObject ZajednickoZaSobe;
	public GameObject dodatneAnimacijeDnevnaSoba;
	public GameObject loaderZaPranjeZuba;
	public GameObject loaderZaKupanje;
	public GameObject loaderZaBojanke;


    /// <summary>
    /// Static, so other classes can read them; Start resets aktivanBubble, RasteSad and
    /// toTiredIzMiniGames each time this scene starts.
    /// </summary>
    public static bool aktivanBubble;
    public static int kojaSoba;
    public static int prethodnaSoba;
    public static bool RasteSad;
    public static bool toTiredIzMiniGames;
    public static bool paliBojankeIzDekora;


	public GameObject[] ugasiUTeretatni;


	public DugmiciSredina podesiDugmiceDnevna;


	public GameObject discountDugme;
    public GameObject discountDugmeKupatilo;
    public GameObject teretanaSoba;

	public TextMesh rewardText;
	public GameObject[] rewardObjekti;
	public GameObject SpavacaSobaObjekat;

	public LevelKontroler lvlKontroler;

    void Awake()
	{
		// Runs only while the key is absent. It stores the current time as the last exit time in
		// DateTime.ToBinary form, which Start later parses with Convert.ToInt64.
		if (!PlayerPrefs.HasKey ("PrvuiPutPodesiVreme")) 
		{
			PlayerPrefs.SetString ("PrvuiPutPodesiVreme", "sss");
			PlayerPrefs.SetString ("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
		}

	}

	/// <summary>
	/// Start reads and clears this flag; when it is true, the scene opens on the mini-games panel.
	/// </summary>
	public static bool izMiniIgrica = false;
	void Start () 
	{
        Komunikacija.mozeDisable = true;
        RasteSad = false;
		aktivanBubble=false;
		toTiredIzMiniGames = false;
		Time.timeScale = 1f;
		Screen.orientation = ScreenOrientation.Portrait;
		Komunikacija.moguNotifikacije = true;
		
		prethodnaSoba = 0;
		LevelKontroler.level = PlayerPrefs.GetInt("TrenutniLevel",1);

        System.DateTime staroVremeZaLockovanje = System.DateTime.Now;
		
		// A missing key falls back to the current time, giving a gap of zero days.
		long staroVreme = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
		System.DateTime staroVremeIzlaza = System.DateTime.FromBinary(staroVreme);
		System.TimeSpan razlikaUOpet = staroVremeZaLockovanje.Subtract(staroVremeIzlaza);

        // The cast truncates toward zero: 9.9 days gives 9 and no reward, while 10.2 days gives 10
        // and the 500-coin "notif" reward below.
        int razlikaUDanima = (int)razlikaUOpet.TotalDays;

            Debug.Log ("_______________________Sesija je _______________________" + PlayerPrefs.GetInt("Sesija"));
            Debug.Log("_______________________Da li treba volume ekran_______________________ " + Komunikacija.upaliVolumeEkran);
        Debug.Log("_______________________Razlika u danima je_______________________ " + razlikaUDanima);
        Debug.Log ("_______________________Vracam se iz mini igrica_______________________ " + izMiniIgrica);


        // The cases are checked in priority order and only the first match runs: mini-game return,
        // the coloring flag that leads to the decor room, the sleeping key, then the two bathroom
        // keys. The mini-game flag, the coloring flag and the bathroom keys are cleared here, so
        // the next load does not repeat them.
        if (izMiniIgrica) 
		{
            Resources.UnloadUnusedAssets();
            izMiniIgrica = false;
			
			UpaliMiniGames ();
			
			
		} 
		else if (CommunicationColoringPages.RoomDecorIzBojanke) 
		{
			CommunicationColoringPages.RoomDecorIzBojanke = false;
			UpaliDecorSobuDnevnu();
			

		}
        else if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            SpavacaSoba.spavaAvatar = true;
            UpaliSobuSpavacu();
        }
		else if(PlayerPrefs.HasKey("UsaoUSobuZaPranjeZuba"))
		{
			PlayerPrefs.DeleteKey("UsaoUSobuZaPranjeZuba");
            UpaliSobuKupatilo();
		}
		else if(PlayerPrefs.HasKey("UsaoUSobuZaTusiranje"))
		{
			PlayerPrefs.DeleteKey("UsaoUSobuZaTusiranje");
            UpaliSobuKupatilo();
		}
		else
		{
            UpaliSobuDnevnu ();
            // A startup dialog is shown only on this default path, and at most one, in this order.
            // Time.timeScale 0 pauses the game behind it, but the update dialog leaves time
            // running.
            if (Komunikacija.upaliMikrofonGlavnaScena) 
			{
				UpaliMikrofonEkranIOS();
				Time.timeScale = 0;
			}

            else if (razlikaUDanima >= 10) 
			{
                UpaliRewardDijalog("notif"); 
                Time.timeScale = 0;
			} 
			else if (PlayerPrefs.GetInt ("Sesija") == 4) 
			{
                // Moving the session to 5 means the rate prompt fires only when the stored session
                // is exactly 4.
                UpaliRate1Dijalog();
                PlayerPrefs.SetInt("Sesija",5);
                Time.timeScale = 0;
			}
			else if (Komunikacija.upaliVolumeEkran) 
			{
				// If the volume flag is set but the dialog was already shown, the else chain still
				// ends here, so the update dialog is not shown on this load.
				if (!PlayerPrefs.HasKey("PrikazaoVolumeDijalog")) 
				{
					PlayerPrefs.SetString("PrikazaoVolumeDijalog", "ssss");
					UpaliVolumeDijalog();
					Time.timeScale = 0;
				}
				
			}
			else if(Komunikacija.updateDostupan)
			{
				Komunikacija.updateDostupan = false;
				UpaliUpdateDostupanDialog ();
			}
        }





		// Cleared on every start, so a volume request counts only for the load that follows it.
		Komunikacija.upaliVolumeEkran = false;
	}
    
	/// <summary>
	/// UgasiZaTeretanu and UpaliPosleTeretane form a pair. The first hides ugasiUTeretatni and
	/// switches the centre buttons to the gym set, and the second restores both; every non-gym base
	/// room calls the second, so leaving the gym undoes the first.
	/// </summary>
	private  void UgasiZaTeretanu()
	{
        
		podesiDugmiceDnevna.PodesiDugmiceTeretana ();
		for (int i=0; i<ugasiUTeretatni.Length; i++) 
		{	
			ugasiUTeretatni[i].SetActive(false);
		}
		
	}
	private void UpaliPosleTeretane()
	{
		podesiDugmiceDnevna.PodesiDugmice ();
		for (int i=0; i<ugasiUTeretatni.Length; i++) 
		{	
			ugasiUTeretatni[i].SetActive(true);
		}
	}

	
	/// <summary>
	/// prethodnaSoba takes the old room before kojaSoba becomes 14, so UpaliPrethodnuSobu returns
	/// to index 14 after a full-screen panel.
	/// </summary>
	public void TeretanaSoba()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive (true);
		discountDugme.SetActive(false);
        discountDugmeKupatilo.SetActive(false);

        UgasiZaTeretanu ();
		dodatneAnimacijeDnevnaSoba.SetActive (false);
        prethodnaSoba = kojaSoba;
        kojaSoba = 14;
            ekrani3d.PromeniSobu(14);
		


        hudEkrani.PromeniSobu(14);
    }

	/// <summary>
	/// Does not switch rooms: after stopping the animations it only activates the loader object.
	/// </summary>
	public void PranjeZubaSoba()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        UpaliLoaderZaPranjeZuba();
    }
	public void UpaliBojanke()
	{
		// Cleared so that the next Start of this scene does not route to the mini-games panel.
		izMiniIgrica = false;
        loaderZaBojanke.SetActive(true);
    }
    public void UpaliLoaderZaPranjeZuba()
    {
        loaderZaPranjeZuba.SetActive(true);
    }

	public void KupanjeSoba()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        UpaliLoaderZaKupanje();
    }
    private void UpaliLoaderZaKupanje()
    {
        loaderZaKupanje.SetActive(true);
    }
    
    /// <summary>
    /// Uses index 0 for both controllers. Of the base rooms 0 to 3, only this one turns on
    /// dodatneAnimacijeDnevnaSoba, and only UpaliSobuKupatilo (index 2) swaps in
    /// discountDugmeKupatilo; discount buttons are set here whatever the offer key says.
    /// </summary>
    public void UpaliSobuDnevnu()
	{
        fullscreenEkrani.UgasiSveEkrane ();
        ZajednickoZaSobe.SetActive(true);
        discountDugme.SetActive(true);
        discountDugmeKupatilo.SetActive(false);

        UpaliPosleTeretane ();
		dodatneAnimacijeDnevnaSoba.SetActive (true);
        prethodnaSoba = kojaSoba;
		kojaSoba = 0;
		ekrani3d.PromeniSobu (0);
		hudEkrani.PromeniSobu (0);
	}
	
	public void UpaliSobuKuhinju()
	{

        discountDugme.SetActive(true);
        discountDugmeKupatilo.SetActive(false);
        fullscreenEkrani.UgasiSveEkrane ();
		ZajednickoZaSobe.SetActive (true);

		UpaliPosleTeretane ();
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 1;
		ekrani3d.PromeniSobu (1);
		hudEkrani.PromeniSobu (1);
	}
	public void UpaliSobuKupatilo()
	{
       
        fullscreenEkrani.UgasiSveEkrane ();
		ZajednickoZaSobe.SetActive (true);
        discountDugme.SetActive(false);
        discountDugmeKupatilo.SetActive(true);

        UpaliPosleTeretane ();
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 2;
		ekrani3d.PromeniSobu (2);
		hudEkrani.PromeniSobu (2);
	}
	public void UpaliSobuSpavacu()
	{
        discountDugme.SetActive(true);
        discountDugmeKupatilo.SetActive(false);
        fullscreenEkrani.UgasiSveEkrane ();
		ZajednickoZaSobe.SetActive (true);

		UpaliPosleTeretane ();
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		prethodnaSoba = kojaSoba;
		kojaSoba = 3;
		ekrani3d.PromeniSobu (3);
		hudEkrani.PromeniSobu (3);
	}
	
	/// <summary>
	/// The decor rooms 4 to 7 and the rooms 8, 9 and 12 leave kojaSoba unchanged and hide
	/// ZajednickoZaSobe, so UpaliPrethodnuSobu returns to the base room that was open before them.
	/// </summary>
	public void UpaliDecorSobuDnevnu()
	{
        fullscreenEkrani.UgasiSveEkrane ();
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (true);
		ekrani3d.PromeniSobu (4);
		hudEkrani.PromeniSobu (4);
	}
	public void UpaliDecorSobuKuhinju()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		ekrani3d.PromeniSobu (5);
		hudEkrani.PromeniSobu (5);
	}
	
	public void UpaliDecorSobuKupatilo()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		ekrani3d.PromeniSobu (6);
		hudEkrani.PromeniSobu (6);
	}
	public void UpaliDecorSobuSpavacu()
	{
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		ekrani3d.PromeniSobu (7);
		hudEkrani.PromeniSobu (7);
	}
	
	
	public void UpaliDressUpSobu()
	{
        fullscreenEkrani.UgasiSveEkrane ();
        animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		ekrani3d.PromeniSobu (8);
		hudEkrani.PromeniSobu (8);
	}
    public void UpaliKlavirSobu()
    {
        
        animacije.UgasiSlushanje();
        // Unlike the other room methods, this passes 0 to ZaustaviCekanje and also calls
        // UgasiPunchObjekat.
        animacije.ZaustaviCekanje(0);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);
        dodatneAnimacijeDnevnaSoba.SetActive(false);
        animacije.UgasiPunchObjekat();
        ekrani3d.PromeniSobu(9);
        hudEkrani.PromeniSobu(9);
    }
    public void UpaliSlikanjeKameromSobu()
    {
      
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);
        dodatneAnimacijeDnevnaSoba.SetActive(false);
        ekrani3d.PromeniSobu(12);
        hudEkrani.PromeniSobu(12);
    }

   
	
	/// <summary>
	/// Hides the rooms without touching kojaSoba, which lets UpaliPrethodnuSobu restore the same
	/// room after a panel closes.
	/// </summary>
	private void UgasiSobe()
	{
		ZajednickoZaSobe.SetActive (false);
		dodatneAnimacijeDnevnaSoba.SetActive (false);
		ekrani3d.UgasiSve ();
		hudEkrani.UgasiSve ();
	}
	
	/// <summary>
	/// Rebuilds the room stored in kojaSoba, not prethodnaSoba. Shared objects turn on for 0 to 3,
	/// 13 and 14 and are left unchanged for any other index; the gym layout is used only for 14,
	/// and the extra animations only for 0 and 4.
	/// </summary>
	public void UpaliPrethodnuSobu()
	{
        fullscreenEkrani.UgasiSveEkrane ();
		if (kojaSoba < 4 || kojaSoba == 13 || kojaSoba == 14) 
		{
			ZajednickoZaSobe.SetActive(true);
		}
		
		
		if (kojaSoba == 14)
		{
			UgasiZaTeretanu();
		}
		else
		{
			UpaliPosleTeretane();
		}
		
		Debug.Log (" Prethodna SOBA JE  " + kojaSoba);
		if (kojaSoba == 0 || kojaSoba == 4) 
		{
			dodatneAnimacijeDnevnaSoba.SetActive (true);
		}
		else
		{
			dodatneAnimacijeDnevnaSoba.SetActive (false);
		}
		
		// Discount buttons are set only when the UpaliSpecialOffer key exists; without it they
		// keep their last state. For example, kojaSoba 2 shows only discountDugmeKupatilo, and
		// kojaSoba 14 hides both.
		if (PlayerPrefs.HasKey("UpaliSpecialOffer"))
        {
            if (kojaSoba == 0 || kojaSoba == 1 || kojaSoba == 3)
            {
                discountDugme.SetActive(true);
                discountDugmeKupatilo.SetActive(false);
            }
            else if (kojaSoba == 2)
            {
                discountDugme.SetActive(false);
                discountDugmeKupatilo.SetActive(true);

            }
            else
            {
                discountDugme.SetActive(false);
                discountDugmeKupatilo.SetActive(false);
            }
        }
        ekrani3d.PromeniSobu(kojaSoba);
        hudEkrani.PromeniSobu(kojaSoba);
    }
	/// <summary>
	/// Full-screen panels follow one pattern: hide the rooms, then show one panel index. The level,
	/// mini-game and coin-shop panels also call UpaliPosleTeretane, so objects hidden for the gym
	/// come back.
	/// </summary>
	public void UpaliSaveGameEkran()
	{
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(14);
    }
	public void UpaliLoadGameEkran()
	{
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(13);
    }
	public void UpaliSettings()
	{
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(0);
	}
	public void UpaliHowToPlay()
	{
        UgasiSobe();
	    fullscreenEkrani.UkljuciEkran(1);
	}
	public void UpaliLeagalandSupport()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(5);
	}
    public void UpaliPrivacy()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(10);
	}
	public void UpaliCredits()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(11);
		
	}
	public void UpaliSavePandsEkran()
	{
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(16);
    }

	public void UpaliShare()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(7);
	}
    public void UpaliSubscribeEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(19);
    }
    public void UpaliLevelUp()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(2);
		UpaliPosleTeretane ();
    }
	public void UpaliLevelUpRaste()
	{
        // RasteSad stays true until the next Start of this scene resets it.
        RasteSad = true;
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(17);
		UpaliPosleTeretane ();
    }
    public void UpaliLevelUpNovi()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(12);
        UpaliPosleTeretane();
    }
    public void UpaliLevelInfo()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(3);
		UpaliPosleTeretane ();
    }

	public void UpaliMiniGames()
	{
        UgasiSobe();
		fullscreenEkrani.UkljuciEkran(4);
		UpaliPosleTeretane ();
    }

    public void UpaliFrizider()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(9);
    }

    public void UpaliShopZaCoins()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(6);

        UpaliPosleTeretane();

    }
    public void UpaliBuyFullGame()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(15);
    }

    public void UpaliOdabirJezika()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(8);
    }
    public void UpaliSpecialOffer()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(18);
    }



    /// <summary>
    /// Each wrapper shows one fixed dialog index from KontrolaDijaloga.
    /// </summary>
    public void GreskaUSnimanjuNaClaud()
    {
        dijalozi.PrikaziDijalog(14);
    }
    public void ProveriNetIliClaud()
    {
        dijalozi.PrikaziDijalog(15);
    }
    public void UspesnoSnimljenoNaClaud()
    {
        dijalozi.PrikaziDijalog(16);
    }
    public void UpaliTryThese()
    {
        dijalozi.PrikaziDijalog(10);
    }
    public void UpaliRate1Dijalog()
    {
        dijalozi.PrikaziDijalog(0);
    }
    public void UpaliRate2Dijalog()
    {
        dijalozi.PrikaziDijalog(1);
    }
    public void UpaliToTiredDijalog()
    {
        dijalozi.PrikaziDijalog(2);
    }
    public void UpaliNotEnoughCoinsDijalog()
    {
        dijalozi.PrikaziDijalog(3);
    }
    public void UpaliLockedUntilLevelDijalog()
    {
        dijalozi.PrikaziDijalog(4);
    }
    public void UpaliWatchVideoDijalog()
    {
        dijalozi.PrikaziDijalog(5);
    }
    public void UpaliMikrofonEkranIOS()
    {
        dijalozi.PrikaziDijalog(9);
    }
    public void UpaliVolumeDijalog()
    {
        dijalozi.PrikaziDijalog(8);
    }
    public void UpaliRewardDijalog(string odakle)
    {
        PodesiRewardDijalog(odakle);
        dijalozi.PrikaziDijalog(6);
    }
    public void UpaliSubscribeDijalog()
    {
        dijalozi.PrikaziDijalog(22);
    }
    public void UpaliQuitDijalog()
    {
        dijalozi.PrikaziDijalog(23);
    }
	public void UpaliUpdateDostupanDialog()
	{
		dijalozi.PrikaziDijalog(24);
	}
    /// <summary>
    /// Rewards are granted here, when the dialog is prepared, not when it closes. rewardObjekti[0]
    /// is shown for coin rewards and [1] for the potion reward; an unknown odakle changes nothing,
    /// so the dialog keeps whatever was set last.
    /// </summary>
    private void PodesiRewardDijalog(string odakle)
    {
        if (odakle == "PotionVideo")
        {
            rewardObjekti[0].SetActive(false);
            rewardObjekti[1].SetActive(true);
            rewardText.text =  "+1";
            // Reads four counts that default to 0, adds one to the first, and writes the array
            // back.
            int[] kolicina = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            kolicina[0]++;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicina);
            if (SpavacaSobaObjekat.activeInHierarchy)
            {
                SpavacaSobaObjekat.GetComponent<SpavacaSoba>().PodesiPosleVidea();
            }
        }
        else if(odakle == "Video")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            rewardText.text =  "+" + Komunikacija.dobitakVideo;
            // Only the static balance changes here; CoinsKontroler.Update then counts the shown
            // number up and saves it.
            CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;
        }
        else if(odakle == "notif")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int num = 500;
            rewardText.text =  "+" +  num.ToString();
            // The text is built from num but the 500 is added separately, so both values must
            // change together.
            CoinsKontroler.brojKoina += 500;
        }
        else if(odakle == "Invite")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int num = 300;
            rewardText.text =  "+" +  num.ToString();
            CoinsKontroler.brojKoina += 300;
        }
    }

    /// <summary>
    /// Sets only the dialog text and the coin visual and adds no coins; UpaliRewardDijalogBee7
    /// shows the dialog.
    /// </summary>
    public void PodesiRewardBee7(int arg)
    {
        rewardObjekti[0].SetActive(true);
        rewardObjekti[1].SetActive(false);
    int num = arg;
    rewardText.text =  "+" +  num.ToString();
        
    }

    public void UpaliRewardDijalogBee7()
    {
        dijalozi.PrikaziDijalog(6);
    }
    public void UpaliRewardDijalogGames(string kolicina)
    {
        dijalozi.PrikaziDijalog(11);
    }
    public void UpaliPermisujuNotifikacijeDijalog()
    {
        // The coroutine is started by its name as a string, so the string must stay equal to the
        // method name UpaliDijalog.
        if(!PlayerPrefs.HasKey("NotifDijalogPrikazan"))
        {
            StartCoroutine("UpaliDijalog");
        }
    }
    IEnumerator UpaliDijalog()
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the dialog is held back.
        yield return new WaitForSeconds(1);
        dijalozi.PrikaziDijalog(17);

    }
    public void UpaliBolestanDijalog()
    {
        dijalozi.PrikaziDijalog(18);
    }
    public void UpaliPosleVezbanjaDijalog()
    {
        dijalozi.PrikaziDijalog(19);
    }

    public void UpaliPreVezbanjaDijalog()
    {
        dijalozi.PrikaziDijalog(20);
    }
    public void UpaliPosleKupovineDijalog()
    {
        dijalozi.PrikaziDijalog(21);
    }
    //*******************************************BUBBLES****************************************************//

    public void UgasiSveBubblove()
    {
        kontrolaBubbles.UgasiSveBubbles();
    }

    public void UpaliBubble(int arg)
    {
        kontrolaBubbles.UpaliBubble(arg);
    }




    public void UpaliZvukReward()
    {
        kojiZvuk.PustiZvuk(24);
    }
    /// <summary>
    /// Returns to room 0 first; a full-game purchase also shows the after-purchase dialog and turns
    /// off the special offer.
    /// </summary>
    public void OsveziPosleKupovine(bool fullGame)
    {
        UpaliSobuDnevnu();
        if(fullGame)
        {
            UpaliPosleKupovineDijalog();
            lvlKontroler.UgasiSpecialOffer();
        }
    }
}
