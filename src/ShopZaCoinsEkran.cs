/*
 * Runs the coins shop screen, a vertical list of offer buttons for purchases, video rewards,
 * social rewards, mini-games and restore. PodesiDugmice rebuilds the list's visibility and slot
 * positions from PlayerPrefs keys and Komunikacija flags. Update reads pointer input on the HUD
 * camera: a press records the hit object, a drag scrolls sliderHolder between two limits, and a
 * quick release on the same object is routed to KlikNa2DObjekat. Social clicks grant coins into
 * "brojKoina" at once and set a flag that plays a sound on app resume. OnEnable lays everything
 * out and starts a once-per-second video-ad poll that OnDisable cancels.
 */
using System.Collections;
using UnityEngine;
public class ShopZaCoinsEkran : MonoBehaviour
{
    /// <summary>
    /// Static flag set just before the shop opens the mini-games screen; this class never clears
    /// it.
    /// </summary>
    public static bool miniGamesIzShopa = false;
    /// <summary>
    /// Slots are filled from index 0 in the order of the checks in PodesiDugmice. The two full-game
    /// offers are mutually exclusive, so at most 16 buttons are active and this needs at least 16
    /// entries.
    /// </summary>
    public Vector3[]    PozicijeDugmica;
    /// <summary>
    /// PodesiDugmice addresses entries by fixed index from 0 to 17, skipping 10, so the array needs
    /// at least 18 entries in that order.
    /// </summary>
    public Transform[]  Dugmici;
    public Transform    sliderHolder;

    private Vector3 pocetnaSlider;
    /// <summary>
    /// Upper scroll limit; every PodesiDugmice call replaces it, and OnEnable calls PodesiDugmice
    /// before any drag can read it.
    /// </summary>
    private float granicaGore = 2.4f;
    /// <summary>
    /// Lower scroll limit; it is never assigned, so it stays at the float default 0, which equals
    /// the slider's reset position.
    /// </summary>
    private float granicaDole;
    //kretanje misa
    private Vector3 pocetnaMis;     // pocetak tapa na ekran
    /// <summary>
    /// Holds Time.time at the press; the tap duration is computed on release.
    /// </summary>
    private float vremeKlika;       // koliko je trajao tap

    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on press, compared with the release hit to confirm a click.
    /// </summary>
    private string rez2dKamera;

    /// <summary>
    /// Set when more than 9 counted buttons are hidden, which disables dragging.
    /// </summary>
    private bool blokirajSlide = false;
    private bool facebookInvite = false;
    //InApp
    public static bool buyFullGameIzShopa = false;
    private Komunikacija kom;
    public TextMesh      dobitakVideoTXT;
    public TextMesh[]    ceneInapovaTXT;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Records which ad state the last poll-driven layout used: true after laying out for "no video
    /// ads", false after laying out for "ads available" and on every enable.
    /// </summary>
    private bool podesioEkrane = false;

    public GameObject coin;
    public GameObject coin2;

    /// <summary>
    /// restore starts false and nothing in this class changes it, so the restore button is hidden
    /// and counted on every layout.
    /// </summary>
    private bool restore = false;
    /// <summary>
    /// These social flags are set on a click and cleared one at a time on resume by
    /// PodesiDugmicePosleVracanjauIgru.
    /// </summary>
    private bool facelike = false;
    private bool companylike = false;
    private bool share = false;
    private bool followonvk = false;
    private bool youtube = false;

    private bool followTwitter = false;
    private bool twitshare = false;
    private bool minigamesIcon = true;

    /// <summary>
    /// minigamesIcon and both aktivanInApp flags stay true, so their buttons are shown on every
    /// layout.
    /// </summary>
    private bool aktivanInApp1 = true;
    private bool aktivanInApp2 = true;
    /// <summary>
    /// Fills five price labels from saved strings, using the given defaults when a key is missing,
    /// and needs at least five entries in ceneInapovaTXT. Labels over 8 characters get character
    /// size 0.07 instead of 0.09; for example, "$5.99" has 5 characters and keeps 0.09.
    /// </summary>
    public void PodesiCenu()
    {
        ceneInapovaTXT[0].text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
        ceneInapovaTXT[1].text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");
        ceneInapovaTXT[2].text = PlayerPrefs.GetString("CenaPileOFCoins", "$0.99");
        ceneInapovaTXT[3].text = PlayerPrefs.GetString("CenaChestOfCoins", "$1.99");
        ceneInapovaTXT[4].text = PlayerPrefs.GetString("CenaDoubleCoins", "$1.99");
        if (ceneInapovaTXT[0].text.Length > 8)
        {
            ceneInapovaTXT[0].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[0].characterSize = 0.09f;
        }
        if (ceneInapovaTXT[1].text.Length > 8)
        {
            ceneInapovaTXT[1].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[1].characterSize = 0.09f;
        }
        if (ceneInapovaTXT[2].text.Length > 8)
        {
            ceneInapovaTXT[2].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[2].characterSize = 0.09f;
        }
        if (ceneInapovaTXT[3].text.Length > 8)
        {
            ceneInapovaTXT[3].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[3].characterSize = 0.09f;
        }
        if (ceneInapovaTXT[4].text.Length > 8)
        {
            ceneInapovaTXT[4].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[4].characterSize = 0.09f;
        }
    }
    // Use this for initialization
    void Start()
    {
        podesioEkrane = false;
    }

    /// <summary>
    /// Pairs with the InvokeRepeating in OnEnable, so each enable runs exactly one poll.
    /// </summary>
    void OnDisable()
    {
        sliderHolder.position = Vector3.zero;
        CancelInvoke("ProveravajVideoReklame");
    }
    /// <summary>
    /// The layout runs before kom is looked up, so the first layout never depends on Komunikacija
    /// being found.
    /// </summary>
    void OnEnable()
    {
        sliderHolder.position = Vector3.zero;
        PodesiDugmice();
        // The reward is shown with a leading plus; a dobitakVideo of 50 would read "+50".
        dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo.ToString();
        PodesiCoinSliku();
        podesioEkrane = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        // Prices are filled 0.1 s after enabling rather than at once.
        StartCoroutine("PostaviCene");
        InvokeRepeating("ProveravajVideoReklame", 0f, 1f);
    } 
    IEnumerator PostaviCene()
    {
        yield return new WaitForSeconds(0.1f);
        PodesiCenu();
    }
    public void PodesiDugmicePosleProvere()
    {
        PodesiDugmice();
    }
    /// <summary>
    /// Runs once a second and rebuilds the layout only when video-ad availability differs from the
    /// state podesioEkrane recorded. Example: enabled with no ads, the flag is false, so the second
    /// branch sets it true and rebuilds. If ads then appear, the first branch sets it false and
    /// rebuilds again, and later ticks with the same state do nothing.
    /// </summary>
    private void ProveravajVideoReklame()
    {
        if (Komunikacija.imaVideoReklame && podesioEkrane)
        {
            podesioEkrane = false;
            PodesiDugmice();
        }
        else if (!Komunikacija.imaVideoReklame && !podesioEkrane)
        {
            podesioEkrane = true;
            PodesiDugmice();
        }
        // kom is asked to recheck ads on every tick once it has been found.
        if (kom != null)
        {
            kom.ProveriVideoReklame("ostalo");
        }
    }
    /// <summary>
    /// Marks all six installed-app keys as present and video ads as available, which lets the
    /// matching checks in PodesiDugmice pass; this method does not redo the layout itself.
    /// </summary>
    public void PodesavamAkoImaInstalirane()
    {
        PlayerPrefs.SetString("ImaFacebook", "sadsad");
        PlayerPrefs.SetString("ImaTwitter", "sadsad");
        PlayerPrefs.SetString("ImaVK", "sadsad");
        PlayerPrefs.SetString("ImaYoutube", "sadsad");
        PlayerPrefs.SetString("ImaInstagram", "sadsad");
        PlayerPrefs.SetString("ImaTumblr", "sadsad");
        Komunikacija.imaVideoReklame = true;
    }
    /// <summary>
    /// Each check either places its button at the next free slot and advances brojDugmica, or hides
    /// it and advances brojUgasenih. Visible buttons therefore pack from slot 0 in the order of the
    /// checks below. A social button shows only when its done key is absent and its installed-app
    /// key is present.
    /// </summary>
    private void PodesiDugmice()
    {
        Debug.Log("prikaziSpecial " + Komunikacija.prikaziSpecial);
        int brojDugmica = 0;
        int brojUgasenih = 0;
        // Temporary value, overwritten at the end of this method.
        this.granicaGore = 6f;

        //inapovi
        // dislabluj kupovine inapova
        if (!PlayerPrefs.HasKey("KupioIgruSpecial") && Komunikacija.prikaziSpecial)
        {
            Dugmici[12].gameObject.SetActive(true);
            Dugmici[12].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            Dugmici[12].gameObject.SetActive(false);
            brojUgasenih++;
        }

        if (!PlayerPrefs.HasKey("KupioIgru") && !Komunikacija.prikaziSpecial)
        {
            Dugmici[11].gameObject.SetActive(true);
            Dugmici[11].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            Dugmici[11].gameObject.SetActive(false);
            brojUgasenih++;
        }
        if (aktivanInApp1)
        {
            Dugmici[15].gameObject.SetActive(true);
            Dugmici[15].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            Dugmici[15].gameObject.SetActive(false);
            brojUgasenih++;
        }
        if (aktivanInApp2)
        {
            this.Dugmici[16].gameObject.SetActive(true);
            this.Dugmici[16].position = this.PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            this.Dugmici[16].gameObject.SetActive(false);
            brojUgasenih++;
        }
        // dislabluj kupovine inapova
        if (!PlayerPrefs.HasKey("DoubleCoins"))
        {
            Dugmici[17].gameObject.SetActive(true);
            Dugmici[17].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            Dugmici[17].gameObject.SetActive(false);
            brojUgasenih++;
        }
        
        // videoReklame
        if (!Komunikacija.imaVideoReklame)
        {
            Dugmici[0].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[0].gameObject.SetActive(true);
            Dugmici[0].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        // SUBSCRIPE
        if (PlayerPrefs.HasKey("emailSubscribe"))
        {
            Dugmici[14].gameObject.SetActive(false);
        }
        else
        {
            Dugmici[14].gameObject.SetActive(true);
            Dugmici[14].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        // followonvk
        if (PlayerPrefs.HasKey("vk") || !PlayerPrefs.HasKey("ImaVK"))
        {
            Dugmici[7].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[7].gameObject.SetActive(true);
            Dugmici[7].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        //Subscribe Youtube;
        if (PlayerPrefs.HasKey("youtube") || !PlayerPrefs.HasKey("ImaYoutube"))
        {
            Dugmici[8].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[8].gameObject.SetActive(true);
            Dugmici[8].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        //Facebook like Company
        if (PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
        {
            Dugmici[2].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[2].gameObject.SetActive(true);
            Dugmici[2].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        //Facebook like Game
        if (PlayerPrefs.HasKey("LikeGame") || !PlayerPrefs.HasKey("ImaFacebook"))
        {
            Dugmici[3].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[3].gameObject.SetActive(true);
            Dugmici[3].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        // GoogleInvite
        if (PlayerPrefs.HasKey("GoogleInvite"))
        {
            Dugmici[1].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[1].gameObject.SetActive(true);
            Dugmici[1].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        // SHARE
        if (PlayerPrefs.HasKey("Share"))
        {
            Dugmici[6].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[6].gameObject.SetActive(true);
            Dugmici[6].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }

        //follow on twitter
        if (PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            Dugmici[5].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[5].gameObject.SetActive(true);
            Dugmici[5].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }

        // Tweeter
        if (PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            Dugmici[4].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[4].position = PozicijeDugmica[brojDugmica];
            Dugmici[4].gameObject.SetActive(true);
            brojDugmica++;
        }
        if (!minigamesIcon)
        {
            Dugmici[9].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[9].gameObject.SetActive(true);
            Dugmici[9].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        // RESTORE
        if (restore)
        {
            Dugmici[13].gameObject.SetActive(true);
            Dugmici[13].position = PozicijeDugmica[brojDugmica];
            brojDugmica++;
        }
        else
        {
            Dugmici[13].gameObject.SetActive(false);
            brojUgasenih++;
        }
        
        // Each counted hidden button shortens the scroll range by 1.2 from 13. For example, 4
        // hidden gives 13 − 4.8 = 8.2, and 10 hidden gives 1.0 and also blocks dragging.
        float razlikaZaGranicu = 13f - ((float)brojUgasenih * 1.2f);
        Debug.Log("Broj ugasenih dugmica : " + brojUgasenih + " razlika je " + razlikaZaGranicu);
        this.granicaGore = razlikaZaGranicu;
        if (brojUgasenih > 9)
        {
            this.blokirajSlide = true;
        }
        else
        {
            this.blokirajSlide = false;
        }
    }

    void Update()
    {
        // koriguj pritisak na dugme BACK
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija"))
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if(Frizider7Potions.shopIzFrizidera)
                {
                    Frizider7Potions.shopIzFrizidera = false;
                    kontrolaProtoka.UpaliFrizider();
                }
                else if (SviranjeSoba.shopIzSobeSviranje)
                {
                    SviranjeSoba.shopIzSobeSviranje = false;
                    kontrolaProtoka.UpaliKlavirSobu();
                }
                else if (!KontrolaDijaloga.aktivanDijalog)
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }
        }
        // pocetak tapa 
        if (Input.GetMouseButtonDown(0))
        {
            // The press stores the hit name, the slider position and the pointer's world position,
            // so dragging stays relative to the press point; it also starts the press animation.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButton(0) && !blokirajSlide)
        {
            // On frames after the press, the slider moves by the pointer's vertical world-space
            // change since the press. Example: slider 1.0 at press and pointer moved up 0.5 gives
            // 1.5, then clamped to the limits.
            float trenutnaPoz = HudCamera.ScreenToWorldPoint(Input.mousePosition).y;
            float pomerenaPoz = trenutnaPoz - pocetnaMis.y;
            float poz = Mathf.Clamp(pocetnaSlider.y + pomerenaPoz, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, poz, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // proveri da li je misom dotaknuo KLIK
            string newRez = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs the same object under the pointer on press and release, less than 0.14
            // s apart, so drags and long presses do not trigger buttons. A quick tap on empty
            // space passes too, since both names are empty, and only plays sound 0.
            if (rez2dKamera == newRez && (Time.time - vremeKlika < 0.14f))
            {
                KlikNa2DObjekat(newRez);
            }
            // The release always clears the press animation, whether or not it counted as a click.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        
    }
    /// <summary>
    /// Plays sound 0 for any click, then dispatches on the hit object's name. Social items grant
    /// coins at once: 200 for the two likes, the tweet and share, and 150 for the Twitter follow,
    /// VK and YouTube. They then save a key that hides them in the relayout. The coins are granted
    /// even when kom is null.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        // Same return order as the back key, without the Chartboost and dialog checks.
        if (imeObjekta == "xDugme")
        {
            if (Frizider7Potions.shopIzFrizidera)
            {
                Frizider7Potions.shopIzFrizidera = false;
                kontrolaProtoka.UpaliFrizider();
            }
            else if (SviranjeSoba.shopIzSobeSviranje)
            {
                SviranjeSoba.shopIzSobeSviranje = false;
                kontrolaProtoka.UpaliKlavirSobu();
            }
            else
            {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }
        else if (imeObjekta == "item0Video")
        {
            if(Komunikacija.imaVideoReklame)
            {
                Debug.Log(" VideoReklame ");
                if (kom != null)
                {
                    kom.PustiVideoReklame("ostalo");
                }
            }
        }
        else if (imeObjekta == "item1InviteFriends")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallGoogleInvite");
            }
        }
        else if (imeObjekta == "item2LikeCompany")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallFBLikeCompany");
            }
            companylike = true;
            PlayerPrefs.SetString("LikeCompany", "ss");
            PodesiDugmice();
            // GetInt returns 0 when "brojKoina" is missing, so the first reward on a fresh install
            // stores 200.
            int novaKolicinaMoneyLike = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyLike + 200));
        }
        else if (imeObjekta == "item3LikeGame")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallFBLikePage");
            }
            facelike = true;
            PlayerPrefs.SetString("LikeGame", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyLikeGame = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyLikeGame + 200));
        }
        else if (imeObjekta == "item5FollowTwitter")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallFollowOnTwitter");
            }
            followTwitter = true;
            PlayerPrefs.SetString("FollowOnTwitter", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyFollowOnTwitter = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyFollowOnTwitter + 150));
        }
        else if (imeObjekta == "item4Tweet")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallTweet");
            }
            twitshare = true;
            PlayerPrefs.SetString("Tweet", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyTweet = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyTweet + 200));
        }
        else if (imeObjekta == "item6Share")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallShareGame");
            }
            share = true;
            PlayerPrefs.SetString("Share", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyShare = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyShare + 200));
        }
        else if (imeObjekta == "item7FollowVK")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallFollowVK");
            }
            followonvk = true;
            PlayerPrefs.SetString("vk", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyVK = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyVK + 150));
        }
        else if (imeObjekta == "item8YouTube")
        {
            if (kom != null)
            {
                kom.RazneFunkcije("CallSubscribeYoutube");
            }
            youtube = true;
            PlayerPrefs.SetString("youtube", "ss");
            PodesiDugmice();
            int novaKolicinaMoneyYoutube = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", (novaKolicinaMoneyYoutube + 150));
        }
        else if (imeObjekta == "item9PlayGames")
        {
            miniGamesIzShopa = true;
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "item11InApp")
        {
            buyFullGameIzShopa = true;
            kontrolaProtoka.UpaliBuyFullGame();
        }
        else if (imeObjekta == "item12SpecilaOffer")
        {
            // The special offer sets the same buyFullGameIzShopa flag as the regular full-game
            // offer.
            buyFullGameIzShopa = true;
            kontrolaProtoka.UpaliSpecialOffer();
        }
        else if (imeObjekta == "item13Restore")
        {
            if (kom != null)
            {
                kom.InAppKupovina("Restore");
            }
        }
        else if (imeObjekta == "item14Subscribe")
        {
            // Subscribe only logs an event and opens the subscribe screen; it does not set
            // emailSubscribe here.
            if (kom != null)
            {
				kom.LogujFlurryDogadjaj("SHOP: EmailSubscribe");
            }
            kontrolaProtoka.UpaliSubscribeEkran();

        }
        else if (imeObjekta == "pile_of_coins_dog2")
        {
            // Coin packs and double coins go through kom.InAppKupovina with a product name;
            // without kom nothing happens.
            if (kom != null)
            {
                kom.InAppKupovina("PileOfCoins");
            }
        }
        else if (imeObjekta == "chest_of_coins_dog2")
        {
            if (kom != null)
            {
                kom.InAppKupovina("ChestOfCoins");
            }
        }
        else if (imeObjekta == "double_coins_dog2")
        {
            if (kom != null)
            {
                kom.InAppKupovina("DoubleCoins");
            }
        }
    }


    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            // Runs only when the app resumes (paused false), never on pause.
            StartCoroutine("PodesiDugmicePosleVracanjauIgru");
        }
    }
    private IEnumerator PodesiDugmicePosleVracanjauIgru()
    {
        // The slider resets at once; the sound and relayout wait 0.5 s.
        sliderHolder.position = Vector3.zero;
        yield return new WaitForSeconds(0.5f);
        // Only the first flag set in this order plays sound 87 and is cleared; any others wait for
        // later resumes. Example: after liking the company and sharing, the first resume clears
        // companylike and the second clears share.
        if (companylike)
        {
            companylike = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (facelike)
        {
            facelike = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (share)
        {
            share = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (followonvk)
        {
            followonvk = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (youtube)
        {
            youtube = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (twitshare)
        {
            twitshare = false;
            kojiZvuk.PustiZvuk(87);
        }
        else if (followTwitter)
        {
            followTwitter = false;
            kojiZvuk.PustiZvuk(87);
        }
        // The relayout runs on every resume, whether or not any flag was set.
        PodesiDugmice();
    }

    public void PodesiKoinZaTest()
    {
    }
    /// <summary>
    /// pozX starts at 0 and pozY at -0.183. Branches that set only pozX keep pozY from the previous
    /// call, so "Danski" after "Francuski" keeps -0.105.
    /// </summary>
    private float pozX;
    private float pozY = -0.183f;
    void PodesiCoinSliku()
    {
        // A missing "jezik" key counts as "Engleski"; any unlisted language falls to the last
        // branch, 0.6 and -0.149.
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        if(jezik == "Arapski")
        {
            pozX = 0.259f;
            pozY = -0.173f;
        }
        else if (jezik == "Danski")
        {
            pozX = 0.342f;
        }
        else if (jezik == "Engleski")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Francuski")
        {
            pozX = 0.650f;
            pozY = -0.105f;
        }
        else if (jezik == "Holandski")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Hrvatski")
        {
            pozX = 0f;
        }
        else if (jezik == "Indonezanski")
        {
            pozX = 0.319f;
            pozY = -0.148f;
        }
        else if (jezik == "Italijanski")
        {
            pozX = 0.732f;
        }
        else if (jezik == "Malezijski")
        {
            pozX = 0.700f;
            pozY = -0.194f;
        }
        else if (jezik == "Nemacki")
        {
            pozX = 0.776f;
        }
        else if (jezik == "Poljski")
        {
            pozX = 0f;
            pozY = -0.134f;
        }
        else if (jezik == "Portugalski")
        {
            pozX = 0.230f;
            pozY = -0.117f;
        }
        else if (jezik == "Ruski")
        {
            pozX = 0.435f;
            pozY = -0.160f;
        }
        else if (jezik == "Spanski")
        {
            pozX = 0.152f;
            pozY = -0.137f;
        }
        else if (jezik == "Srpski")
        {
            pozX = 0f;
        }
        else if (jezik == "Tajlandski")
        {
            pozX = 0.041f;
            pozY = -0.182f;
        }
        else if (jezik == "Turski")
        {
            pozX = 0.540f;
            pozY = -0.129f;
        }
        else if (jezik == "Vijetnamski")
        {
            pozX = -0.220f;
            pozY = -0.075f;
        }
        else if (jezik == "Kineski")
        {
            pozX = -0.124f;
            pozY = -0.196f;
        }
        else if (jezik == "Norveski")
        {
            pozX = 0.295f;
            pozY = -0.149f;
        }
        else if (jezik == "Koreanski")
        {
            pozX = 0.75f;
            pozY = -0.149f;
        }
        else if (jezik == "Madjarski")
        {
            pozX = 0.60f;
            pozY = -0.149f;
        }
        else
        {
            pozX = 0.6f;
            pozY = -0.149f;
        }
        // Both coin images get the same local x and y.
        coin.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
        coin2.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
    }
    //------------------------------------------------- funkcije za pomeranje ekrana i za 2d dugme
    void AnimacijaDugmeta(string arg, int on)
    {
        // A press stores the name in pom and sets "dugmePritisnuto"; a release ignores arg and
        // clears the flag on the stored object. A missing object or Animator is skipped.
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
    /// <summary>
    /// Last pressed object name, shared between the press and release calls.
    /// </summary>
    private string pom = string.Empty;
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Physics.Raycast only hits 3D colliders within 30 units; a hit returns the transform
        // name, and a miss returns an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);  //  po Z za kameru HUDa
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
