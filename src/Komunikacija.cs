/*
 * Bridges the Unity game and its Android host activity and keeps running across scene loads.
 * Outgoing requests go through PozoviEclipse, or through an inline AndroidJavaClass block when a
 * second language argument is needed, and call a Java method of the current activity by name.
 * Incoming callbacks take a string, update the public static flags or PlayerPrefs keys that other
 * scripts read, and forward results to scene objects found by name with SendMessage. At startup
 * Start resets some keys and, three seconds later, falls back to PodesiJezik then UpaliIgru unless
 * either has already run; UpaliIgru counts sessions, writes first-run defaults and opens either
 * the intro scene or the loader. OnApplicationPause measures time spent away and can request a
 * resume ad on return.
 */
using UnityEngine;
using System.Collections.Generic;

public class Komunikacija : MonoBehaviour {

    /// <summary>
    /// Set by ProverioNet from each reachability check; it reads true until the first check runs.
    /// </summary>
    public static bool ImaNet = true;
    /// <summary>
    /// True between a ChartboostPrikazan call and the next ChartboostSklonjen call.
    /// </summary>
    public static bool Chartboost = false;
    /// <summary>
    /// Mirrors the NotificationOn key each time ProveraDozvola runs; the key defaults to on.
    /// </summary>
    public static bool notifDozvojene = true;

    /// <summary>
    /// Set true by UpaliIgru and set false before each call that hands the screen to the host: ads,
    /// shares, RazneFunkcije, video ads and OnemoguciResume.
    /// </summary>
    public static bool moguNotifikacije = true;

    // *********************** VIDEO REKLAME
    public static int dobitakVideo = 100;
    /// <summary>
    /// Holds the last answer given to ProverioVideoReklame; it is forced false for players who have
    /// the KupioIgru key.
    /// </summary>
    public static bool imaVideoReklame = false;

    /// <summary>
    /// Decided in UpaliIgru from its argument and the Sesija counter.
    /// </summary>
    public static bool upaliVolumeEkran = false;
    /// <summary>
    /// True from PustiVideoReklame or UgasiZvukZaVideoReklame until UpaliZvukZaVideoReklame or
    /// OdgledaoVideoReklame clears it.
    /// </summary>
    public static bool blokirajSlusanjeZbogVidea = false;
    public static bool updateDostupan = false;
    /// <summary>
    /// Mirrors the most recent value passed to OnReadyForRecording.
    /// </summary>
    public static bool everyPlaySpreman;

    public static List<int> listOfNotShownShownSelfieCharacters = new List<int>();

    /// <summary>
    /// Activated by PodesiJezik.
    /// </summary>
    public GameObject xmlObjekat;
    /// <summary>
    /// Activated by UpaliIgru on every run after the intro has been shown once.
    /// </summary>
    public GameObject loader;
    public GameObject mikrofonEkran;
    private bool upaliMikrofon = false;

    /// <summary>
    /// Set by PodesiJezik or UpaliIgru; once set, the delayed fallback in UcitajGlavnuScenuIzUnity
    /// does nothing.
    /// </summary>
    private bool poceoUcitavanjeScene = false;

    //ANDROID

    public void OnReadyForRecording(bool enabled)
    {
        // This handler is subscribed to Everyplay.ReadyForRecording in Start.
        if (enabled)
        {
            Komunikacija.everyPlaySpreman = true;
            // The null check prevents a null reference when that object is absent, and
            // DontRequireReceiver keeps Unity quiet if no component on it has the method.
            if(GameObject.Find("EveryPlayKontrola") != null)
            {
                GameObject.Find("EveryPlayKontrola").SendMessage("OsveziStanjeEveryPlay",SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            everyPlaySpreman = false;
        }
    }
    
    /// <summary>
    /// The string argument is ignored here and in ChartboostSklonjen.
    /// </summary>
    public void ChartboostPrikazan(string pom)
    {
        Komunikacija.Chartboost = true;
    }
    public void ChartboostSklonjen(string pom)
    {
        Komunikacija.Chartboost = false;
    }

    
    public void SkloniChartboost()
    {
        Debug.Log("Skloni ChartBoost iz Unitija");
        // Asks the host activity to hide the Chartboost view.
        PozoviEclipse("SkloniChartboost", "ss");
    }

    void Awake()
    {
        // Keeping this object alive across scene loads keeps its callbacks reachable and lets
        // OnLevelWasLoaded run for every later scene.
        DontDestroyOnLoad(this.gameObject);
    }

	void Start () {
        Everyplay.ReadyForRecording += OnReadyForRecording;
        // Test mode wipes every saved key, so PodesiNaPocetku takes its first-run branch again and
        // grants the test coin amount.
        if(test)
        {
            Komunikacija.ImaNet = true;
            PlayerPrefs.DeleteAll();
            
        }

        // Random.Range with ints excludes the upper bound, so values run from 0 to 99 and about
        // half of launches set IzborKovcega while the rest delete it.
        int randomise = Random.Range(0, 100);
        if (randomise < 50)
        {
            PlayerPrefs.SetString("IzborKovcega", "sss");
        }
        else
        {
            PlayerPrefs.DeleteKey("IzborKovcega");
        }

        // Clearing this key on each launch makes the video count kept in OdgledaoVideoReklame a
        // per-launch count.
        PlayerPrefs.DeleteKey("brojOdgledanihVidea");

        OtkaziNotifikacije();

        // Keeps the screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // OnApplicationPause ignores pause events until this is set.
        pauza = true;

        // Fallback start: if neither PodesiJezik nor UpaliIgru has run within three seconds,
        // UcitajGlavnuScenuIzUnity starts the game in English.
        Invoke("UcitajGlavnuScenuIzUnity", 3f);
	}

    public static bool mozeDisable = true;


    public static bool upaliMikrofonGlavnaScena = false;

    public static bool prikaziSpecial = false;
    /// <summary>
    /// Runs after each scene load because the object persists; only the two main scene indices
    /// defined in PozicijePandePoSobama notify the host.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == PozicijePandePoSobama.indeksGlavneSceneMali || level == PozicijePandePoSobama.indeksGlavneSceneVeliki)
        {
            Debug.LogWarning("OtvorioGlavnuScenu");
            // Tells the host activity that Unity has reached the main scene.
            PozoviEclipse("PokrenutUnity", "ssss");
        }



    }

    private void UcitajGlavnuScenuIzUnity()
    {

        // The guard stops a second start when PodesiJezik or UpaliIgru has already run.
        if (!poceoUcitavanjeScene)
        {
            PodesiJezik("Engleski");
            UpaliIgru("sadsa");
        }
    }


    public void PodesiJezik(string jezik)
    {
        // Setting the guard here cancels the three-second fallback started in Start.
        poceoUcitavanjeScene = true;
        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
        // Only the first language ever stored is kept; later calls leave the saved jezik key
        // unchanged but still activate xmlObjekat.
        if (!PlayerPrefs.HasKey("jezik"))
        {
            PlayerPrefs.SetString("jezik", jezik);
        }
        
        xmlObjekat.SetActive(true);
        
    }

    private bool pauza;
    public GPlaySkripta saljiSkor ;

    public static bool test = false;

    /// <summary>
    /// Example: with pom "pali", a first launch raises Sesija from 0 to 1, so upaliVolumeEkran
    /// stays false; on the second launch Sesija becomes 2 and it turns true. Any other pom leaves
    /// it false.
    /// </summary>
    public void UpaliIgru(string pom)
    {
        poceoUcitavanjeScene = true;
        moguNotifikacije = true;
        // Must run before the Sesija check below, because it is what raises the counter being
        // read.
        PodesiNaPocetku();

        upaliVolumeEkran = false;
        if (pom == "pali")
        {
            if (PlayerPrefs.GetInt("Sesija") != 1)
            {
                upaliVolumeEkran = true;
            }
            else
            {
                upaliVolumeEkran = false;
            }
        }
        else
        {
            upaliVolumeEkran = false;
        }
        // The first run shows the intro: the key is written before loading, so this branch is
        // taken only once, and scene 17 is queued for MedjuScenaLoader before scene 12 loads.
        if (!PlayerPrefs.HasKey("tutorijal111"))
        {
            Debug.Log("***************** PALIM INTRO IZ ECLIPSA***************");
            PlayerPrefs.SetString("tutorijal111", "sss");
            MedjuScenaLoader.sceneForLoadMedjuscena = 17;
            Application.LoadLevel(12);
        }
        else
        {
            Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
            // Later runs only activate the loader object; no scene is loaded here.
            loader.SetActive(true);
        }

    }



    /// <summary>
    /// Holds the new session count written back to Sesija.
    /// </summary>
    private int pom;
    void PodesiNaPocetku()
    { 
            Debug.Log("***************** PODESSAVAM NA POCETKU ***************");

            // Session counter that stops at 4: 0 becomes 1, 3 becomes 4, and 4 stays 4.
            int st1 = PlayerPrefs.GetInt("Sesija", 0);

            pom = st1;

            if (st1 != 4)
            {
                pom = st1 + 1;
            }
            PlayerPrefs.SetInt("Sesija", pom);

            // The PrviPut key marks that first-run defaults were written; its absence, including
            // after PlayerPrefs.DeleteAll in test mode, writes them again.
            if (!PlayerPrefs.HasKey("PrviPut"))
            {
                PlayerPrefs.SetString("PrviPut", "sad");

                PlayerPrefs.SetInt("VelicinaPande", 1);
                PlayerPrefs.SetInt("TrenutniLevel", 1);
                PlayerPrefs.SetInt("MuzikaOn", 1);

                // Four inventory slots, with one unit in slot 2; KupioInApp later adds its bonus
                // to that same slot.
                int[] inventoryStats = { 0, 0, 1, 0 };
                PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", inventoryStats);


                
                if (!test)
                {
                    PlayerPrefs.SetInt("brojKoina", 500);
                }
                else
                {
                    PlayerPrefs.SetInt("brojKoina", 10000);
                }
                PlayerPrefs.SetInt("NotificationOn", 1);
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                
            }
            // Rechecks the network, applies the saved settings, then asks the host which sharing
            // apps are installed.
            ProveraInterneta();
            ProveraDozvola();
            PodesiShopInstalirane();
    }

    void ProveraDozvola()
    {
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
        {
            notifDozvojene = true;
        }
        else
        {
            notifDozvojene = false;
        }

        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            // The music setting drives the global listener volume: 1 for on, 0 for off.
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        // WidgetOn defaults to 2, so the chat head is switched off unless the key was explicitly
        // set to 1.
        if (PlayerPrefs.GetInt("WidgetOn", 2) == 1)
        {
            PodesiChatHead("UpaliHead");
        }
        else
        {
            PodesiChatHead("UgasiHead");
        }



    }

    /// <summary>
    /// Forwards the chat head command string unchanged to the host activity.
    /// </summary>
    public void PodesiChatHead(string arg)
    {
        Debug.Log("Podesavanje ChatHead " + arg);
        PozoviEclipse("PodesiChatHead", arg);
    }

    public void ProveraInterneta()
    {
        // Reachability only reports whether a network route exists, not whether a server can
        // actually be reached.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("____________  NEMA INTERNET _______________");
            ProverioNet("nema");
        }
        else
        {
            Debug.Log("____________  IMA INTERNET _______________");
            ProverioNet("ima");
        }
    }

    public void ProverioNet(string arg)
    {
        // Any argument other than "ima", including null, marks the device as offline.
        if (arg == "ima")
        {
            Komunikacija.ImaNet = true;
            
            Debug.Log(" IMA INTERNET ");
        }
        else{
            Komunikacija.ImaNet = false;
            Debug.Log(" NEMA INTERNET ");
        }
    }
 



    public void Toastuj(string arg)
    {
        // Passes the message text unchanged to the host to show as a toast.
        PozoviEclipse("ToastujPoruku", arg);
    }

    public void OsveziGaleriju(string arg)
    {
        PozoviEclipse("OsveziGaleriju", arg);
    }

    public static bool notifTest = false;

    public void Reklame(string arg)
    {
        Debug.Log("Reklame iz Unitija sa arg: " + arg);
        // BlokirajReklame is written by the full game purchase in KupioInApp, so buyers never
        // reach the host ad call.
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            Debug.Log("Reklame iz Unitija sa arg: " + arg);
            Komunikacija.moguNotifikacije = false;
            PozoviEclipse("Reklame", arg);
        }

    }

    public void PodesiShopInstalirane()
    {
        // Asks the host which sharing apps are installed.
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
    }

    /// <summary>
    /// Matching is exact and case-sensitive, and names outside this list are ignored; the Ima keys
    /// are only set or deleted, and their values are not read in this file.
    /// </summary>
    public void PodesavamAkoNemaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.DeleteKey("ImaFacebook");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.DeleteKey("ImaVK");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.DeleteKey("ImaYoutube");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.DeleteKey("ImaTumblr");
        }
    }

    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.SetString("ImaFacebook", "sadsad");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.SetString("ImaVK", "sadsad");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.SetString("ImaYoutube", "sadsad");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.SetString("ImaTumblr", "sadsad");
        }
    }

    public void PodesiIkoniceNakonProvere(string arg)
    {
        // This SendMessage has no DontRequireReceiver option, so Unity reports an error if no
        // component on the shop screen has the method.
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }


    public void PozoviFaq()
    {
        // Sends the saved language, or English when none is stored.
        PozoviEclipse("CallFAQ", PlayerPrefs.GetString("jezik", "Engleski"));
    }

    public void RazneFunkcije(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        // Calls a two-argument Java method directly because PozoviEclipse only passes one string;
        // the using blocks release the Java references afterward.
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj1.Call("RazneFunkcije", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }


    public void ProveriVideoReklame(string arg)
    {
        // Buyers skip the host query entirely and are recorded locally as having no video ads.
        if (!PlayerPrefs.HasKey("KupioIgru"))
        {
            Debug.Log("Proveravam video reklame " + arg);
            PozoviEclipse("ProveraVideoReklama", arg);
        }
        else
        {
            ProverioVideoReklame("nema");
        }
    }

    public void ProverioVideoReklame(string arg)
    {
        // Any answer other than "ima" clears the flag.
        if (arg == "ima")
        {
            Komunikacija.imaVideoReklame = true;
        }
        else
        {
            Komunikacija.imaVideoReklame = false;
        }
    }

    public void PustiVideoReklame(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        // The flag is raised before the host starts playback.
        Komunikacija.blokirajSlusanjeZbogVidea = true;
        PozoviEclipse("PustiVideoReklame", arg);
    }

    public void UgasiZvukZaVideoReklame(string arg)
    {
        Komunikacija.blokirajSlusanjeZbogVidea = true;
        // Sound is muted only if the music setting is on, so a player who turned music off keeps
        // it off.
        if (SettingsEkran.muzika == true)
        {
            AudioListener.volume = 0;
        }

    }

    public void UpaliZvukZaVideoReklame(string arg)
    {
        Komunikacija.blokirajSlusanjeZbogVidea = false;
        if (SettingsEkran.muzika == true)
        {
            // Volume comes back only when music is enabled, which matches the mute branch in
            // UgasiZvukZaVideoReklame.
            AudioListener.volume = 1;
        }
        
    }

    /// <summary>
    /// Routes the reward to the scene that requested the video. For example, with scene 9 loaded it
    /// sends OdgledaoVideoMajmuni to EkraniMajmuni; in scenes not listed here the only effect is
    /// clearing the sound block flag.
    /// </summary>
    public void OdgledaoVideoReklame(string arg)
    {
        Komunikacija.blokirajSlusanjeZbogVidea = false;
        if (Application.loadedLevel == 1 || Application.loadedLevel == 18)
        {
            // Only scenes 1 and 18 count watched videos; the count is reset at each launch in
            // Start.
            int prosleKovceg = PlayerPrefs.GetInt("brojOdgledanihVidea", 0);
            prosleKovceg += 1;
            PlayerPrefs.SetInt("brojOdgledanihVidea", prosleKovceg);
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "Video");
            }
            // The living room object is told to recheck how many chests have been shown after the
            // count changes.
            if (GameObject.Find("0.DnevnaSoba2D") != null)
            {
                GameObject.Find("0.DnevnaSoba2D").SendMessage("ProveriBrojPrikazanihKovcega");
            }

        }
        else if(Application.loadedLevel == 9)
        {
            if (GameObject.Find("EkraniMajmuni") != null)
            {
                GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
            }
        }
        else if(Application.loadedLevel == 5)
        {
            if (GameObject.Find("SveRibe") != null)
            {
                GameObject.Find("SveRibe").SendMessage("OdgledaoVideoSpikes");
            }
        }
        else if (Application.loadedLevel == 3)
        {
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
            }
        }
        else if (Application.loadedLevel == 8)
        {
            if (GameObject.Find("kobeGlavni") != null)
            {
                GameObject.Find("kobeGlavni").SendMessage("Ozivi");
            }
        }
        else if (Application.loadedLevel == 6)
        {
            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
            }
        }
        else if (Application.loadedLevel == 15)
        {
            if (GameObject.Find("3ReviveDialogChickenLevel") != null)
            {
                GameObject.Find("3ReviveDialogChickenLevel").SendMessage("VideoCompleted","sss");
            }
        }
        else if (Application.loadedLevel == 16)
        {
            if (GameObject.Find("CommunicationColoringPages") != null)
            {
                GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward", "sss");
            }
        }
    }

    public void OnemoguciResume()
    {
        Komunikacija.moguNotifikacije = false;
        // Also clears moguNotifikacije before asking the host to disable resume.
        PozoviEclipse("OnemoguciResume", "sss");
    }

    public void ProveriDownload(string arg)
    {
        PozoviEclipse("ProveriDownload", arg);
    }

    public void ProveriDownloadObican()
    {
        PozoviEclipse("ProveriDownloadObican", "sss");
    }

    public void VratiNakonProvere()
    {
        PozoviEclipse("VratiNakonProvere", "sadsa");
    }


    public void VracaNakonProvere(string arg)
    {
        if (GameObject.Find("4MiniGamesEkran") != null)
        {
            // Passes the host's answer to the mini games screen; nothing happens if that screen is
            // not present.
            GameObject.Find("4MiniGamesEkran").GetComponent<MiniGamesEkran>().ProverioDonwload(arg);
        }
    }


    //************************************************SCORE CONTROLLER PLUGIN

    public void ScoreZaSmash(int arg)
    {
        Debug.Log("SkorZaSmash: " + arg);
        // Each mini game posts under a fixed score type, from 0 for Smash to 7 for the chicken
        // game; saljiSkor must be assigned, because it is used without a null check.
        int numTypeOfscore = 0;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaFlappy(int arg)
    {
        Debug.Log("ScoreZaFlappy: " + arg);
        int numTypeOfscore = 1;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaSpikes(int arg)
    {
        Debug.Log("ScoreZaSpikes: " + arg);
        int numTypeOfscore = 2;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaSnakes(int arg)
    {
        Debug.Log("ScoreZaSnakes: " + arg);
        int numTypeOfscore = 3;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaWatchOut(int arg)
    {
        Debug.Log("ScoreZaWatchOut: " + arg);
        int numTypeOfscore = 4;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaJump(int arg)
    {
        Debug.Log("ScoreZaJump: " + arg);
        int numTypeOfscore = 5;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaMajmune(int arg)
    {
        Debug.Log("ScoreZaMajmune: " + arg);
        int numTypeOfscore = 6;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }

    public void ScoreZaChicken(int arg)
    {
        Debug.Log("ScoreZaCatchTheDog: " + arg);
        int numTypeOfscore = 7;

        saljiSkor.PublishScore(numTypeOfscore, arg);
    }


    public void Invajtovao(string pom)
    {
        // The invite counter starts at 0 when the key is missing.
        int goglBrojInvajtova = PlayerPrefs.GetInt("brojacInvajtova");
        goglBrojInvajtova += 1;
        PlayerPrefs.SetInt("brojacInvajtova",goglBrojInvajtova);

        // The Invite key is written on exactly the fifth call; later calls only keep counting.
        if (goglBrojInvajtova == 5)
        {
            PlayerPrefs.SetString("Invite", "ss");
        }


        // Every call grants 300 coins through the CoinsKontroler static field rather than
        // PlayerPrefs directly.
        CoinsKontroler.brojKoina += 300;
    }


    public void InstagramShareSlike(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        // Instagram, Facebook and the default share pass only the path, while the Twitter and
        // Tumblr shares also send the language.
        PozoviEclipse("ShareSlikeIN", arg);
    }

    public void TwitterShareSlike(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj1.Call("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }

    }

    public void FaceShareSlike(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        PozoviEclipse("ShareSlikeFB", arg);
    }

    public void TumbrlShareSlike(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj1.Call("TumbrlShareSlike", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }

    public void DefaultShareSlike(string arg)
    {
        Komunikacija.moguNotifikacije = false;
        PozoviEclipse("DefaultShareSlike", arg);
    }

    public void UspesanGoogleInvite(string arg)
    {
        // The key is written before any reward dialog, whichever scene is loaded.
        PlayerPrefs.SetString("GoogleInvite", "sss");
        if (Application.loadedLevel == 1)
        {
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                // Scene 1 opens the reward dialog for the invite, while scene 16 reuses the
                // coloring pages video reward message.
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "Invite");
            }
        }
        else if (Application.loadedLevel == 16)
        {
            if (GameObject.Find("CommunicationColoringPages") != null)
            {
                GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward", "sss");
            }
        }
    }

    //*************************************************UPDATE

    public void ProveriUpdate()
    {
    }

    public void ProverioUpdate()
    {
        if (GameObject.Find("SofrwareCheck") != null)
        {
            // Tells the SofrwareCheck object that an update is available.
            GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
        }
    }


    // *************** LOG FLURRY DOGADJAJ

    public void LogujFlurryDogadjaj(string dog)
    {
        Debug.Log("flurry iz Unity: " + dog);
        // Logs the event name through the host activity's Flurry method.
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj1.Call("LogujFlurryDogadjaj", dog);
            }
        }
    }




    //******************POZIV ZA REKLAME IZ MINI IGRICA


    public void UcitajReklameMiniIgrice(string arg)
    {

    }

    public void ProveriCene(string arg)
    {
        PozoviEclipse("ProveriCene", arg);
    }

    public void CenaPileOFCoinsText(string cena)
    {
        // Null or empty prices are ignored so the last stored price is kept; the same rule applies
        // to the other price callbacks.
        if (!string.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaPileOFCoins", cena);
        }
    }
    public void CenaChestOfCoinsText(string cena)
    {
        if (!string.IsNullOrEmpty(cena))
        {

            PlayerPrefs.SetString("CenaChestOfCoins", cena);
        }
    }

    public void CenaDoubleCoinsText(string cena)
    {
        if (!string.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaDoubleCoins", cena);
        }
    }

    public void CenaFullGameText(string cena)
    {
        if (!string.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaFullGame", cena);
        }
    }


    public void CenaSpecial(string cena)
    {
        if (!string.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaSpecialGame", cena);
        }
    }

    /// <summary>
    /// Set when a purchase starts and cleared on the next resume, so returning from a purchase
    /// screen never triggers the resume ad.
    /// </summary>
    private bool pozvanInApp = false;

    public void InAppKupovina(string arg)
    {
        // The flag is set even for product names that match none of the branches below.
        pozvanInApp = true;

        if (arg == "InAppSpecialOffer")
        {
            PozoviEclipse("SpecialOffer", arg);
        }
        else if (arg == "InAppFullGame")
        {
            PozoviEclipse("BuyFullGame", arg);
        }
        else if(arg == "PileOfCoins")
        {
            // Both coin packs go through the same host method, with the product name telling them
            // apart.
            PozoviEclipse("KupiConsumableInApp", arg);
        }
        else if (arg == "ChestOfCoins")
        {
            PozoviEclipse("KupiConsumableInApp", arg);
        }
        else if (arg == "DoubleCoins")
        {
            PozoviEclipse("BuyDoubleCoins", arg);
        }

    }

    /// <summary>
    /// Outside scene 16, coins go through CoinsKontroler and the flow controller is refreshed; in
    /// scene 16 the coin key is written directly and the Screens object is refreshed and switched
    /// to screen 0. Amounts are 1000 for PileOfCoins, 5000 for ChestOfCoins and 20000 for the full
    /// game.
    /// </summary>
    public void KupioInApp(string arg)
    {
        if (arg == "PileOfCoins")
        {
            if (Application.loadedLevel != 16)
            {
                if (GameObject.Find("CoinsKontroler") != null)
                {
                    GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().PovecajBrojKoina(1000);
                }
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", false);
                }
            }
            else
            {
                // A missing coin key reads as 0 before the pack is added.
                int brojKoina = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", brojKoina + 1000);
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().OsveziBrojCoina();
                }
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().EnableScreen(0);
                }
            }
        }
        else if (arg == "ChestOfCoins")
        {
            if (Application.loadedLevel != 16)
            {
                if (GameObject.Find("CoinsKontroler") != null)
                {
                    GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().PovecajBrojKoina(5000);
                }
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", false);
                }
            }
            else
            {
                int brojKoina = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", brojKoina + 5000);
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().OsveziBrojCoina();
                }
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().EnableScreen(0);
                }
            }
        }
        else if (arg == "DoubleCoins")
        {
            // The DoubleCoins key is saved in every scene; only outside scene 16 is a refresh
            // sent.
            PlayerPrefs.SetString("DoubleCoins", "sss");
            if (Application.loadedLevel != 16)
            {
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", false);
                }
            }
            else
            {

            }
        }
        else if (!PlayerPrefs.HasKey("KupioIgru"))
        {
            // Any other product name counts as the full game, and the KupioIgru key makes its
            // rewards apply only once per install.
            PlayerPrefs.SetString("BlokirajReklame", "sad");
            PlayerPrefs.SetString("KupioIgru", "sss");
            PlayerPrefs.SetString("KupioIgruSpecial", "sss");
            Debug.Log("Zavrsio Kupovina Unity FULL GAME ");

            // DODAJE INVENTORY
            int[] stat = { 0, 0, 0, 0 };
            int[] statSacuvan = { 0, 0, 0, 0 };
            // Reads the saved four-slot inventory.
            statSacuvan = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            // Only slot 2 carries over, with 200 added; a saved array of 3, 2, 5, 1 is written
            // back as 0, 0, 205, 0.
            stat[2] = 200 + statSacuvan[2];
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", stat);

            // DODAJE INVENTORY

            // ***** OUTFITI
            PlayerPrefs.SetString("OutfitiKupljene" + 5, "aaa");
            // Keys are the prefix joined with the item index, such as OutfitiKupljene8; each item
            // gets both a bought key and a new key.
            PlayerPrefs.SetString("OutfitiKupljene" + 8, "aaa");
            PlayerPrefs.SetString("OutfitiKupljene" + 11, "aaa");
            PlayerPrefs.SetString("OutfitiKupljene" + 13, "aaa");
            PlayerPrefs.SetString("OutfitiKupljene" + 18, "aaa");

            PlayerPrefs.SetString("OutfitiNove" + 5, "aaa");
            PlayerPrefs.SetString("OutfitiNove" + 8, "aaa");
            PlayerPrefs.SetString("OutfitiNove" + 11, "aaa");
            PlayerPrefs.SetString("OutfitiNove" + 13, "aaa");
            PlayerPrefs.SetString("OutfitiNove" + 18, "aaa");
            // ***** OUTFITI

            // ***** KAPE
            PlayerPrefs.SetString("KapeKupljene" + 2, "aaa");
            PlayerPrefs.SetString("KapeKupljene" + 10, "aaa");
            PlayerPrefs.SetString("KapeKupljene" + 14, "aaa");
            PlayerPrefs.SetString("KapeKupljene" + 17, "aaa");

            PlayerPrefs.SetString("KapeNove" + 2, "aaa");
            PlayerPrefs.SetString("KapeNove" + 10, "aaa");
            PlayerPrefs.SetString("KapeNove" + 14, "aaa");
            PlayerPrefs.SetString("KapeNove" + 17, "aaa");

            // ***** KAPE

            // ***** BRADE I BRKOVI

            PlayerPrefs.SetString("BradeBrkoviKupljene" + 4, "aaa");
            PlayerPrefs.SetString("BradeBrkoviKupljene" + 8, "aaa");
            PlayerPrefs.SetString("BradeBrkoviKupljene" + 11, "aaa");
            PlayerPrefs.SetString("BradeBrkoviKupljene" + 14, "aaa");

            PlayerPrefs.SetString("BradeBrkoviNove" + 4, "aaa");
            PlayerPrefs.SetString("BradeBrkoviNove" + 8, "aaa");
            PlayerPrefs.SetString("BradeBrkoviNove" + 11, "aaa");
            PlayerPrefs.SetString("BradeBrkoviNove" + 14, "aaa");

            // ***** BRADE I BRKOVI

            // ***** NAOCARE

            PlayerPrefs.SetString("NaocareKupljene" + 3, "aaa");
            PlayerPrefs.SetString("NaocareKupljene" + 8, "aaa");
            PlayerPrefs.SetString("NaocareKupljene" + 13, "aaa");


            PlayerPrefs.SetString("NaocareNove" + 3, "aaa");
            PlayerPrefs.SetString("NaocareNove" + 8, "aaa");
            PlayerPrefs.SetString("NaocareNove" + 13, "aaa");

            // ***** NAOCARE

            // ***** ODELA

            PlayerPrefs.SetString("OdeloKupljeno" + 1, "aaa");
            PlayerPrefs.SetString("OdeloKupljeno" + 3, "aaa");
            PlayerPrefs.SetString("OdeloKupljeno" + 8, "aaa");
            PlayerPrefs.SetString("OdeloKupljeno" + 15, "aaa");

            PlayerPrefs.SetString("OdelaNovi" + 1, "aaa");
            PlayerPrefs.SetString("OdelaNovi" + 3, "aaa");
            PlayerPrefs.SetString("OdelaNovi" + 8, "aaa");
            PlayerPrefs.SetString("OdelaNovi" + 15, "aaa");

            // ***** ODELA



            if (Application.loadedLevel != 16)
            {
                if (GameObject.Find("CoinsKontroler") != null)
                {
                    GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().PovecajBrojKoina(20000);
                }
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    // True tells the flow controller that this refresh follows the full game
                    // purchase.
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", true);
                }
            }
            else
            {
                int brojKoina = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", brojKoina + 20000);
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().OsveziBrojCoina();
                }
                if (GameObject.Find("Screens") != null)
                {
                    GameObject.Find("Screens").GetComponent<ScreensControl>().EnableScreen(0);
                }
            }
        }
    }

    public void OtvoriExternuIgru(string igra)
    {
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Passes the game identifier unchanged to the host.
                obj1.Call("OtvoriExternuIgru", igra);
            }
        }
    }


    /// <summary>
    /// Gets the current activity from Unity's UnityPlayer class and calls the named Java method
    /// with one string; the using blocks release both Java references after each call.
    /// </summary>
    private void PozoviEclipse(string imeFunkcije, string parametar)
    {
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj1.Call(imeFunkcije, parametar);
            }
        }
    }

    public void OtkaziNotifikacije()
    {
        // Asks the host to clear all notifications.
        PozoviEclipse("BrisiSveNotifikacije", "sss");
    }

    public void ObrishiStareNotifikacije(string arg)
    {
        OtkaziNotifikacije();
    }

    /// <summary>
    /// Pause and resume timestamps, in seconds since startup.
    /// </summary>
    private float vremeIzlaska;
    private float vremeVracanja;

    /// <summary>
    /// When arg is true the game is going to the background and the time is stored; when it is
    /// false the game has returned, so it rechecks the network and installed apps, then measures
    /// the time away.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {

            if (arg)
            {

                vremeIzlaska = Time.realtimeSinceStartup;
            }
            if (!arg)
            {
                ProveraInterneta();
                PodesiShopInstalirane();
                vremeVracanja = Time.realtimeSinceStartup;
                float razlika = vremeVracanja - vremeIzlaska;
                // Example: pausing at 100 s and resuming at 800 s gives 700 s, which is over 600
                // s, so a resume ad is requested unless a purchase was just started.
                if(razlika > 10*60f)
                {
                    if (!pozvanInApp)
                    {
                        Debug.Log("********* Reklame posle 10 min ************");
                        Reklame("Resume");
                    }
                }
                // Cleared on every resume, so it only ever suppresses one resume ad.
                pozvanInApp = false;
                // Also clears the video sound block and restores the volume if music is enabled.
                UpaliZvukZaVideoReklame("asdas");

            }
            
        }
    }
}
