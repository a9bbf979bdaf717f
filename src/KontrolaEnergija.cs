/*
 * Simulates a virtual pet's needs as integer meters for the living room, kitchen, bathroom (with
 * body and teeth cleanliness) and bedroom, plus a health meter. The meters are saved in
 * PlayerPrefs and shown on room buttons. Awake loads the saved meters, and Start begins a
 * one-second Tajmer that lowers or raises them at configurable intervals. On start or resume,
 * ProveriPosleVremenskePauze subtracts the time spent away, using the saved exit timestamp. Every
 * change runs through a Proveri* method that recomputes the shared static need flags and toggles
 * scene effects. On pause or quit the meters are saved and Android notifications are scheduled
 * from how soon each meter runs out, moved out of night hours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// Unity calls Awake before Start, so the saved meters and button fills are in place before the
/// timer and the offline decay run.
/// </summary>
public class KontrolaEnergija : MonoBehaviour {
    /// <summary>
    /// Need flags recomputed from the meters by the ProveriEnergiju* methods; being static, they
    /// hold the last computed state for any code that reads them.
    /// </summary>
    public static bool prljavJe, pishkiMuSe, mozeDaPiski, mozeDaKaki, gladanJe, smorenJe, bolestanJe, prljaviZubi;
    public LevelKontroler levelKontroler;
    public static bool umoranJe=false;
    /// <summary>
    /// Mini-game markers read and then reset by ProveriDnevnuSobu, which uses them to swap
    /// time-based living-room decay for per-game adjustments.
    /// </summary>
    public static bool poceoMiniIgricu, odigraoMiniIgricu;
    /// <summary>
    /// Number of mini-game rounds counted since the last check; ProveriDnevnuSobu multiplies it
    /// into the meter changes and then zeroes it.
    /// </summary>
    public static int brojacPartijaMiniGames;
    public Material strokaMat;
    public Material strokaMatZubi;
    public GameObject AnimTusPrljav;
    public GameObject[] AnimPrljaviZubiUmivaonici;
    public GameObject[] AnimPrljavPasKabine;
    float skale;
    public GameObject srce;
    bool lerpujSrce;
    /// <summary>
    /// Seconds counted by Tajmer for each room; each one resets to 0 when it reaches that room's
    /// interval and a one-point step is applied.
    /// </summary>
    private int brojacSekundiDnevna, brojacSekundiKuhinja, brojacSekundiKupatilo, brojacSekundiSpavaca;
    private float brzinaLerpa = 0.1f;
    /// <summary>
    /// Displayed fill values that trail the real meters in Update; starting at -1 makes them differ
    /// from any saved meter, so the first frames always refresh the buttons.
    /// </summary>
    private float trenutnaVrednostDnevna = -1f, trenutnaVrednostKuhinja = -1f, trenutnaVrednostKupatilo = -1f, trenutnaVrednostSpavaca = -1f;
    /// <summary>
    /// The body and teeth cleanliness meters reset to 25 on washing; health resets to 24 and loses
    /// one point per hour away, so 24 corresponds to a day.
    /// </summary>
    private int trenutnaVrednostCistoce = 25, trenutnaVrednostCistoceZuba = 25, trenutnaVrednostZdravlja = 24;
    public DugmeSoba dnevnaDugme, kuhinjaDugme, kupatiloDugme, spavacaDugme;
    /// <summary>
    /// The Range attribute keeps every interval at 1 or more in the inspector; these values are
    /// integer divisors of the elapsed seconds and multipliers of the notification delays.
    /// </summary>
    [Range(1, 500)] public int sekundeZaSmanjenjeDnevna = 20, sekundeZaPovecanjeDnevna = 20, sekundeZaSmanjenjeKuhinja = 20, sekundeZaSmanjenjeKupatilo = 20, sekundeZaSmanjenjeSpavaca = 20, sekundeZaPovecanjeSpavaca = 20;
    /// <summary>
    /// Meter values that Awake overwrites from PlayerPrefs; the clamps in the add and subtract
    /// methods keep them between 0 and 100.
    /// </summary>
    int energijaDnevnaSoba = 100, energijaKuhinjaSoba = 100, energijaKupatiloSoba = 50, energijaSpavacaSoba = 100;
    bool pranjeAktivno;
    /// <summary>
    /// True until Start runs, so that OnApplicationPause ignores pause events arriving before
    /// initialisation is finished.
    /// </summary>
    bool palimIgru = true;
    public GameObject[] muve;
    public GameObject healthEfekat;
    public GameObject sizeEfekat;
    public GameObject sleepEfekat;
    public GameObject hungryEfekat;
    public PozicijePandePoSobama pandaStvariKontrola;

    /// <summary>
    /// Stores the exit time as DateTime.ToBinary text; every Proveri* room check later parses it
    /// back to measure the time spent away.
    /// </summary>
    private void SacuvajVremenaIzlaz() {
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        SacuvajEnergije();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The keys written here are the ones Awake reads, so renaming one side without the other makes
    /// that meter fall back to its default.
    /// </summary>
    public void SacuvajEnergije() {
        print("sacuvao energije ");
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }
    /// <summary>
    /// Asks for a quit confirmation when the screen-flow object exists, and does nothing otherwise;
    /// saving happens in IzlaziIzIgreSigurno.
    /// </summary>
    public void ZapamtiNaIzlazuIzIgre() {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
            GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliQuitDijalog();
        }
    }

    /// <summary>
    /// Saves everything, records whether the pet was left asleep, adds this session's run time to a
    /// stored total, and schedules notifications before calling Application.Quit.
    /// </summary>
    public void IzlaziIzIgreSigurno() {
        SacuvajVremenaIzlaz();
        
            print(" *************************   Izlazim iz Igre ************************* "+ SpavacaSoba.spavaAvatar +Komunikacija.moguNotifikacije+Komunikacija.notifDozvojene);

        // ProveriSpavacu reads this flag on the next launch to decide whether the sleep meter grew
        // or drained while the app was closed.
        if (SpavacaSoba.spavaAvatar) {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        }
        else {           
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }

        // Time.realtimeSinceStartup covers the whole process lifetime, so the stored float grows
        // by the length of each session that ends here.
        float ukupnoVreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0);
        ukupnoVreme += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVreme);


        // Notifications must be scheduled before Quit, because the scheduling reads the live meter
        // values.
        ZakaziSveNotifikacije();
        PlayerPrefs.Save();
        Application.Quit();
    }

    /// <summary>
    /// The exit time is written only when Komunikacija.mozeDisable is set, but PlayerPrefs.Save
    /// runs in every case.
    /// </summary>
    private void OnDisable() {
        if (Komunikacija.mozeDisable) {
            SacuvajVremenaIzlaz();

        
            if (SpavacaSoba.spavaAvatar) {
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else {
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }
        }


        PlayerPrefs.Save();
    }

    /// <summary>
    /// Default values apply only when a key has never been saved, for example a first run starts
    /// with living room 25, kitchen 55, bathroom 25, bedroom 85, cleanliness 15, health 24 and
    /// teeth 20.
    /// </summary>
    void Awake() {
        int novaEnergijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 25);
        energijaDnevnaSoba = novaEnergijaDnevnaSoba;

        int novaEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 55);
        energijaKuhinjaSoba = novaEnergijaKuhinja;

        int novaEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo", 25);
        energijaKupatiloSoba = novaEnergijaKupatilo;

        int novaEnergijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85);
        energijaSpavacaSoba = novaEnergijaSpavacaSoba;

        int novaEnergijaCistoca = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 15);
        trenutnaVrednostCistoce = novaEnergijaCistoca;

        int novaVrednostZdravlja = PlayerPrefs.GetInt("trenutnaVrednostZdravlja", 24);
        trenutnaVrednostZdravlja = novaVrednostZdravlja;

        int novaVrednostZubi = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20);
        trenutnaVrednostCistoceZuba = novaVrednostZubi;

        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        // The bathroom button shows the sum of three meters; after relieving, washing and brushing
        // it reads 50 + 25 + 25 = 100.
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
    }


    void Start() {
        palimIgru = false;
        // Tajmer then runs once per second for the life of this component, starting one second
        // from now.
        InvokeRepeating("Tajmer", 1, 1);
        ProveriPosleVremenskePauze();
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
        pranjeAktivno = false;
    }

    /// <summary>
    /// Applies the decay for the time spent away, then refreshes every flag and effect from the new
    /// values.
    /// </summary>
    private void ProveriPosleVremenskePauze() {
     
        // This entry time is compared with the last scheduled notification time in
        // VratiVremeNotifikacije.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());
        // The living-room check runs first because it consumes the mini-game markers; the later
        // kitchen and bedroom checks still apply their own time-based decay on top of the
        // mini-game changes.
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();
        ProveriZdravlje();
        ProveriCistocu();
        ProveriCistocuZuba();
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoceZuba();
        ProveriEnergijuZdravlja();
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
    }

    #region provera energija

    /// <summary>
    /// Below 10 the pet counts as bored; the same threshold of 10 is used for hunger, the bathroom
    /// and tiredness.
    /// </summary>
    private void ProveriEnergijuDnevna() {
        if (energijaDnevnaSoba < 10) {
            smorenJe = true;
        }
        else {
            smorenJe = false;
        }

    }

    private void ProveriEnergijuKuhinja() {
        if (energijaKuhinjaSoba < 10) {
            gladanJe = true;
        }
        else {
            gladanJe = false;
        }
    }

    /// <summary>
    /// Below 10 the bathroom need is urgent (pishkiMuSe), and below 30 relieving becomes possible
    /// (mozeDaPiski); mozeDaKaki is cleared in both branches.
    /// </summary>
    private void ProveriEnergijuKupatilo() {
        if (energijaKupatiloSoba < 10) {
            pishkiMuSe = true;
        }
        else {
            pishkiMuSe = false;
        }

        if (energijaKupatiloSoba < 30) {
            mozeDaPiski = true;
            mozeDaKaki = false;
        }
        else {
            mozeDaPiski = false;
            mozeDaKaki = false;
        }
    }

    /// <summary>
    /// When the pet is asleep and the bedroom meter reaches 100, the bedroom object is told by
    /// SendMessage to wake it; without that object nothing happens.
    /// </summary>
    private void ProveriEnergijuSpavanje() {
        if (energijaSpavacaSoba < 10) {
            umoranJe = true;
        }
        else {
            umoranJe = false;
        }

        // The check uses >= 100 because the add methods clamp at exactly 100.
        if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar) {
            Debug.Log("Probudi Pandu");
            if (GameObject.Find("3SobaSpavaca2d") != null) {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }
    }

    /// <summary>
    /// Below 5 the pet is dirty: the dirty booth animations, flies and shower animation turn on,
    /// and the overlay materials fade in.
    /// </summary>
    private void ProveriEnergijuCistoce() {
        if (trenutnaVrednostCistoce < 5) {
            prljavJe = true;
        }
        else {
            prljavJe = false;
        }


        for (int i = 0; i < AnimPrljavPasKabine.Length; i++) {
            AnimPrljavPasKabine[i].SetActive(prljavJe);
        }

        for (int i = 0; i < muve.Length; i++) {
            muve[i].SetActive(prljavJe);
        }

        if (prljavJe) {
            AnimTusPrljav.SetActive(true);
        }
        else {
            AnimTusPrljav.SetActive(false);
        }

        // Alpha is 1 - cleanliness * 0.02, so cleanliness 3 gives 0.94 and 0 gives full opacity.
        // While washing, this step is skipped so it does not fight the fade-out in Update.
        if (prljavJe && !pranjeAktivno) {
            Color c2 = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(c2.r, c2.g, c2.b, (1 - trenutnaVrednostCistoce * 0.02f)));
            // The teeth material takes its RGB from the body material's colour and only its alpha
            // is set here.
            strokaMatZubi.SetColor("_TintColor", new Color(c2.r, c2.g, c2.b, (1 - trenutnaVrednostCistoce * 0.02f)));
        }
        else if (!pranjeAktivno) {
            Color c = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(c.r, c.g, c.b, 0));
            strokaMatZubi.SetColor("_TintColor", new Color(c.r, c.g, c.b, 0));
        }
    }

    /// <summary>
    /// Teeth count as dirty below 10. Sink animations follow the flag, and the value is saved right
    /// away, not only on exit.
    /// </summary>
    private void ProveriEnergijuCistoceZuba() {
        if (trenutnaVrednostCistoceZuba < 10) {
            prljaviZubi = true;
        }
        else {
            prljaviZubi = false;
        }

        for (int i = 0; i < AnimPrljaviZubiUmivaonici.Length; i++) {
            AnimPrljaviZubiUmivaonici[i].SetActive(prljaviZubi);
        }

        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);

    }

    /// <summary>
    /// Below 3 health the pet is sick. The first time this happens, one unit is added at index 0 of
    /// the stored potion array, and the marker key stops it from being given again.
    /// </summary>
    private void ProveriEnergijuZdravlja() {
        if (trenutnaVrednostZdravlja < 3) {
            bolestanJe = true;
        }
        else {
            bolestanJe = false;
        }

        if (!PlayerPrefs.HasKey("prviputbolestan") && bolestanJe) {
            PlayerPrefs.SetString("prviputbolestan", "sss");
            int[] newArray = new int[4];
            // PlayerPrefsX returns a four-element array filled with 0 when nothing is stored, so
            // index 0 always exists here.
            newArray = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            newArray[0]++;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", newArray);

        }

        Debug.Log("Trenutna Vrednost Zdravlja " + trenutnaVrednostZdravlja);
    }
    #endregion

    /// <summary>
    /// If a mini-game was only started, nothing changes. If one was finished, each round adds 10 to
    /// the living room and takes 5 from kitchen and bedroom (3 rounds: +30, -15, -15). Otherwise
    /// the elapsed time drains the living room.
    /// </summary>
    private void ProveriDnevnuSobu() {
        if (poceoMiniIgricu && !odigraoMiniIgricu) {
            Debug.Log("samo poceo mini");
        }
        else if (odigraoMiniIgricu) {

            int smorenPovecajZa = brojacPartijaMiniGames * 10;
            DodajEnergijuDnevna(smorenPovecajZa);

            int gladanSmanjiZa = brojacPartijaMiniGames * 5;
            SmanjiEnergijuKuhinja(gladanSmanjiZa);

            int umoranSmanjiZa = brojacPartijaMiniGames * 5;
            SmanjiEnergijuSpavanje(umoranSmanjiZa);



        }
        else {
            DateTime trenutnoVreme = System.DateTime.Now;
            long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
            DateTime staroVreme = System.DateTime.FromBinary(temp);
            TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);

            // The cast applies to TotalSeconds before the integer division. For example, 3 hours
            // away is 10800 seconds, and with a 20-second interval that removes 540 points, which
            // the clamp turns into 0.
            int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaSmanjenjeDnevna;
            SmanjiEnergijuDnevna(brojImaginarnihSekundi);
        }

        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
        brojacPartijaMiniGames = 0;
    }

    private void ProveriKuhinju() {
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);

        int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(brojImaginarnihSekundi);
    }

    private void ProveriKupatilo() {
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);

        int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuKupatilo(brojImaginarnihSekundi);
    }

    /// <summary>
    /// If the pet was left asleep, the time away refills the bedroom meter at the increase
    /// interval; otherwise it drains it at the decrease interval.
    /// </summary>
    private void ProveriSpavacu() {
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);
        string ostavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");

        if (ostavljenDaSpava == "ne") {

            int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaSmanjenjeSpavaca;
            SmanjiEnergijuSpavanje(brojImaginarnihSekundi);
        }
        else {
            //spavaa
            int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaPovecanjeSpavaca;

            DodajEnergijuSpavanje(brojImaginarnihSekundi);
        }

    }

    /// <summary>
    /// Offline cleanliness uses the bathroom interval and halves the count, so 400 seconds at 20
    /// per point gives 20 steps and 10 points lost.
    /// </summary>
    private void ProveriCistocu() {
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);

        int brojImaginarnihSekundi = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuCistoce(brojImaginarnihSekundi / 2);
    }

    /// <summary>
    /// Health loses one point per whole hour away, or per whole minute when Komunikacija.notifTest
    /// is set; for example, 5 h 50 min away costs 5 points.
    /// </summary>
    private void ProveriZdravlje() {
        int brojImaginarnihSekundi = 0;
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);
        if (!Komunikacija.notifTest) {
            brojImaginarnihSekundi = (int)razlika.TotalHours;
        }
        else {
            brojImaginarnihSekundi = (int)razlika.TotalMinutes;
        }


        SmanjiEnergijuZdravlja(brojImaginarnihSekundi);
    }

    /// <summary>
    /// Teeth cleanliness drops one point per whole hour away, so a full 25 reaches the dirty
    /// threshold of 10 after 15 hours.
    /// </summary>
    private void ProveriCistocuZuba() {
        DateTime trenutnoVreme = System.DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime staroVreme = System.DateTime.FromBinary(temp);
        TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);

        int brojImaginarnihSekundi = (int)razlika.TotalHours;
        SmanjiEnergijuCistoceZuba(brojImaginarnihSekundi);
    }

    /// <summary>
    /// Invoked every second. Each room counter reaches its own interval independently, so rooms can
    /// step on different seconds.
    /// </summary>
    private void Tajmer() {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;



        // While the pet is being petted, the living room rises instead of draining, and 3 points
        // are awarded only if the meter is still below 100 after the increase.
        if (DnevnaSoba.mazisGa) {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna) {
                brojacSekundiDnevna = 0;
                PovecajDnevnuZa1();
                if (energijaDnevnaSoba < 100) {
                    levelKontroler.PovecajPoene( 3);
                }
            }
        }
        else {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna) {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja) {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo) {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

        // While asleep the bedroom meter rises by one per sekundeZaPovecanjeSpavaca seconds;
        // awake, it falls by one per sekundeZaSmanjenjeSpavaca seconds.
        if (SpavacaSoba.spavaAvatar) {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca) {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        }
        else {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca) {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }
    }

    #region smanji povecaj ujedno
    private void SmanjiDnevnuZa1() {
        if (energijaDnevnaSoba > 0) {
            energijaDnevnaSoba--;
        }
        ProveriEnergijuDnevna();
    }

    public void PrestaniSrce() {
        lerpujSrce = false;
    }

    /// <summary>
    /// Adds 3 per step, capped at 100, and sets the heart's target scale to energy / 100. Because
    /// of the cap the scale is never above 1, so the heart animation is switched on at every step.
    /// </summary>
    private void PovecajDnevnuZa1() {
        if (energijaDnevnaSoba < 100) {
            energijaDnevnaSoba += 3;
        }
        if (energijaDnevnaSoba >= 100) {
            energijaDnevnaSoba = 100;
        }
        skale = ((float)energijaDnevnaSoba / 100f);
        if (skale <= 1) {
            lerpujSrce = true;
        }


        ProveriEnergijuDnevna();
    }

    private void SmanjiKuhinjuZa1() {
        if (energijaKuhinjaSoba > 0) {
            energijaKuhinjaSoba--;
        }
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// While washing is active, neither the bathroom meter nor body cleanliness drops; both fall by
    /// one per step otherwise.
    /// </summary>
    private void SmanjiKupatiloZa1() {
        if (energijaKupatiloSoba > 0 && !pranjeAktivno) {
            energijaKupatiloSoba--;
        }
        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno) {
            trenutnaVrednostCistoce--;
        }
        if (energijaKupatiloSoba < 0) {
            energijaKupatiloSoba = 0;
        }
        if (energijaKupatiloSoba >= 100) {
            energijaKupatiloSoba = 100;
        }
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    private void SmanjiSpavacuZa1() {
        if (energijaSpavacaSoba > 0) {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Each point gained in sleep awards 1 score point, but only while the meter is still below
    /// 100.
    /// </summary>
    private void PovecajSpavacuZa1() {
        if (energijaSpavacaSoba < 100) {
            energijaSpavacaSoba++;
            levelKontroler.PovecajPoene( 1);
        }
        ProveriEnergijuSpavanje();
    }


    #endregion

    /// <summary>
    /// Each frame, the button fills move 10% of the remaining gap toward the real meters, so the
    /// speed depends on frame rate. For example, a display at -1 heading to 25 moves to 1.6 in the
    /// first frame.
    /// </summary>
    void Update() {
        if (lerpujSrce) {
            // Using Time.deltaTime as the lerp factor makes the heart ease toward its target scale
            // over roughly a second.
            srce.transform.localScale = Vector3.Lerp(srce.transform.localScale, new Vector3(skale, skale, skale), Time.deltaTime);

        }

        // While washing, the overlay alpha moves 2% closer to 0 each frame; the teeth material
        // follows the body material's current colour.
        if (pranjeAktivno) {
            Color c = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(c.r, c.g, c.b, 0), 0.02f));
            strokaMatZubi.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(c.r, c.g, c.b, 0), 0.02f));
        }

        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f) {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        // The bathroom display follows the sum of the bathroom, body-cleanliness and teeth meters,
        // matching the value set in Awake.
        if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f) {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba), brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f) {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
        // Key releases change meters directly; because of the else-if chain, only the first
        // matching key in this order is handled per frame.
        if (Input.GetKeyUp(KeyCode.A)) {
            DodajEnergijuDnevna(5);
        }
        else if (Input.GetKeyUp(KeyCode.L)) {
            levelKontroler.PovecajPoene( 100);
        }
        else if (Input.GetKeyUp(KeyCode.S)) {
            DodajEnergijuKuhinja(5);
        }
        else if (Input.GetKeyUp(KeyCode.R)) {
            trenutnaVrednostZdravlja = 1;
            ProveriEnergijuZdravlja();
        }
        else if (Input.GetKeyUp(KeyCode.D)) {
            Opran();
        }
        else if (Input.GetKeyUp(KeyCode.F)) {
            DodajEnergijuSpavanje(5);
        }
    }

    #region geteri
    public int VratiEnergijuCistoceZuba() {
        return trenutnaVrednostCistoceZuba;
    }

    public int VratiEnergijuCistoce() {
        return trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna() {
        return energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja() {
        return energijaKuhinjaSoba;
    }

    public int VratiEnergijuKupatilo() {
        return energijaKupatiloSoba;
    }

    public int VratiEnergijuSpavaca() {
        return energijaSpavacaSoba;
    }
    #endregion

    #region energije dnevna dodaj smanji
    /// <summary>
    /// After the clamp the meter is always at most 100, so score is always awarded: Mathf.Clamp(en,
    /// 0, 101) gives en points for positive input and 0 for negative input.
    /// </summary>
    public void DodajEnergijuDnevna(int en) {
        energijaDnevnaSoba += en;

        if (energijaDnevnaSoba > 100) {
            energijaDnevnaSoba = 100;
        }
        if (energijaDnevnaSoba <= 100) {

            levelKontroler.PovecajPoene( Mathf.Clamp(en, 0, 101));
        }
        ProveriEnergijuDnevna();
    }
    
    /// an  that function that chenge enery in dnevna
    public void DodajEnergijuDnevnaIzTeretane(int en) {
        energijaDnevnaSoba += en;

        if (energijaDnevnaSoba > 100) {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en) {
        energijaDnevnaSoba -= en;

        if (energijaDnevnaSoba < 0) {
            energijaDnevnaSoba = 0;
        }
        ProveriEnergijuDnevna();
    }
    #endregion

    #region energije kuhinja +dodaj smanji

    public void DodajEnergijuKuhinja(int en) {
        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100) {
            energijaKuhinjaSoba = 100;
        }
        if (energijaKuhinjaSoba <= 100) {

            levelKontroler.PovecajPoene( Mathf.Clamp(en, 0, 101));
        }

        ProveriEnergijuKuhinja();
    }

    public void SmanjiEnergijuKuhinja(int en) {
        energijaKuhinjaSoba -= en;
        if (energijaKuhinjaSoba < 0) {
            energijaKuhinjaSoba = 0;
        }
        ProveriEnergijuKuhinja();
    }
    #endregion

    #region energije kupatilo +dodaj smanji
    /// <summary>
    /// Starts the relief coroutine by name so that PrekiniNuzdu can stop it by the same name.
    /// </summary>
    public void Pishkio(bool malaNuzda) {
        StartCoroutine("Nuzda", malaNuzda);
    }

    public void PrekiniNuzdu() {
        StopCoroutine("Nuzda");
    }

    /// <summary>
    /// Moves the bathroom meter to 50 in steps of 0.5 seconds. For example, from 23 the gap is 27,
    /// so each of 10 small steps adds 27 / 10 = 2, reaching 43. The final assignment then sets
    /// exactly 50 and awards 27 points, which makes up for the integer truncation.
    /// </summary>
    IEnumerator Nuzda(bool mala) {
        int razlika = 50 - energijaKupatiloSoba;

        if (mala) {
            for (int i = 0; i < 10; i++) {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += (razlika / 10);
                ProveriEnergijuKupatilo();
            }
        }
        else {
            for (int i = 0; i < 14; i++) {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += (razlika / 14);
                ProveriEnergijuKupatilo();
            }
        }
        energijaKupatiloSoba = 50;
        levelKontroler.PovecajPoene( razlika);
        ProveriEnergijuKupatilo();
    }

    /// <summary>
    /// Together with StaoPranje, this marks when washing is in progress, which pauses the bathroom
    /// decay and lets Update fade the dirt overlay.
    /// </summary>
    public void KrecePranje() {
        pranjeAktivno = true;
    }

    public void StaoPranje() {
        pranjeAktivno = false;
    }

    /// <summary>
    /// Score is awarded only when cleanliness was below 25. Cleanliness is then set to 25, which
    /// clears the dirty flag and sets the overlay alpha to 0.
    /// </summary>
    public void Opran() {
        pranjeAktivno = false;
        if (trenutnaVrednostCistoce < 25) {
            levelKontroler.PovecajPoene( 25);
        }
        trenutnaVrednostCistoce = 25;
        
        ProveriEnergijuCistoce();


    }

    /// <summary>
    /// Teeth at 22 to 24 stay unchanged and earn nothing; below 22 they reset to 25 and award 25
    /// points. The value is saved in every case.
    /// </summary>
    public void OpraniZubi() {
        if (trenutnaVrednostCistoceZuba < 22) {
            trenutnaVrednostCistoceZuba = 25;
            levelKontroler.PovecajPoene( 25);
        }
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
        ProveriEnergijuCistoceZuba();


    }

    /// <summary>
    /// Also refreshes the cleanliness effects, because they share the bathroom view.
    /// </summary>
    public void SmanjiEnergijuKupatilo(int en) {
        energijaKupatiloSoba -= en;

        if (energijaKupatiloSoba < 0) {
            energijaKupatiloSoba = 0;
        }
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoce(int en) {
        trenutnaVrednostCistoce -= en;

        if (trenutnaVrednostCistoce < 0) {
            trenutnaVrednostCistoce = 0;
        }

        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoceZuba(int en) {
        trenutnaVrednostCistoceZuba -= en;

        if (trenutnaVrednostCistoceZuba < 0) {
            trenutnaVrednostCistoceZuba = 0;
        }

        ProveriEnergijuCistoceZuba();
    }

    #endregion

    #region energije spavanje +dodaj smanji
    public void DodajEnergijuSpavanje(int en) {
        print("dodaje " + en);
        energijaSpavacaSoba += en;

        if (energijaSpavacaSoba > 100) {
            energijaSpavacaSoba = 100;
        }
        if (energijaSpavacaSoba <= 100) {

            levelKontroler.PovecajPoene( Mathf.Clamp( en, 0, 101));
        }
        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en) {
        energijaSpavacaSoba -= en;

        if (energijaSpavacaSoba < 0) {
            energijaSpavacaSoba = 0;
        }
        ProveriEnergijuSpavanje();
    }
    #endregion

    #region energije zdravlja
    /// <summary>
    /// Private because health only falls with the time spent away; raising it is done by
    /// PopioPotionHealth.
    /// </summary>
    private void SmanjiEnergijuZdravlja(int en) {
        trenutnaVrednostZdravlja -= en;

        if (trenutnaVrednostZdravlja < 0) {
            trenutnaVrednostZdravlja = 0;
        }

        ProveriEnergijuZdravlja();
    }
    #endregion

    #region POTIONI - POPILA ENERGIJU(SPAVANJE,HRANA,ZDRAVLJE,VELICINA) - pozivaju se iz potiona
    /// <summary>
    /// Fills sleep to 100 and saves it at once. The 20 points are given only if the meter was not
    /// already full, and the achievement counter is notified if it exists.
    /// </summary>
    public void PopioPotionEnergijaSpavanje() {
        sleepEfekat.SetActive(true);
        if (energijaSpavacaSoba < 100) {
            levelKontroler.PovecajPoene( 20);
        }

        energijaSpavacaSoba = 100;
        umoranJe = false;
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        ProveriEnergijuSpavanje();

        if (GameObject.Find("brojacAchivement") != null) {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkEnergyPotion();
        }
    }

    /// <summary>
    /// Empties the kitchen meter, which makes the pet hungry right away; no score is awarded.
    /// </summary>
    public void PopioPotionHungry() {
        hungryEfekat.SetActive(true);
        gladanJe = true;
        energijaKuhinjaSoba = 0;
        ProveriEnergijuKuhinja();
        if (GameObject.Find("brojacAchivement") != null) {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkHungryPotion();
        }
    }

    /// <summary>
    /// Restores health to 24 and always awards 20 points, even when the pet was not sick.
    /// </summary>
    public void PopioPotionHealth() {
        healthEfekat.SetActive(true);

        bolestanJe = false;
        trenutnaVrednostZdravlja = 24;
        levelKontroler.PovecajPoene( 20);
        ProveriEnergijuZdravlja();
        if (GameObject.Find("brojacAchivement") != null) {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkHealthPotion();
        }
    }

    public void PopioPotionSize() {
        sizeEfekat.SetActive(true);
        if (GameObject.Find("brojacAchivement") != null) {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().BackToBabyAch();
        }
    }
    #endregion

    #region kontrola pauze igre okvira
    /// <summary>
    /// On pause, the state is saved and notifications are scheduled; on resume, the offline decay
    /// is applied, old notifications are cancelled and notifications are allowed again. Nothing
    /// runs before Start has cleared palimIgru.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (!palimIgru) {
            if (paused) {
                print("Ide na pauzu");
                SacuvajVremenaIzlaz();

                if (SpavacaSoba.spavaAvatar) {
                    PlayerPrefs.SetString("OstavljenDaSpava", "da");
                }
                else {
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                }

                PlayerPrefs.Save();
                ZakaziSveNotifikacije();
            }
            else {
                print("Vraca se sa pauze");
                ProveriPosleVremenskePauze();
                poceoMiniIgricu = false;
                odigraoMiniIgricu = false;
                ObrishiStareNotifikacije();
                Komunikacija.moguNotifikacije = true;
            }
        }
    }
    #endregion

    #region komunikacija
    /// <summary>
    /// Runs only when notifications are both possible and allowed. ZakaziNotifikacije goes first
    /// because it cancels earlier notifications before scheduling the rest.
    /// </summary>
    void ZakaziSveNotifikacije() {
        if (Komunikacija.moguNotifikacije && Komunikacija.notifDozvojene) {
            ZakaziNotifikacije();
            ZakaziNotifikacijuBolestan();
            ZakaziNotifikacijuZaSedamDana();
            ZakaziNotifikacijuZaDesetDana();
            ZakaziNotifikacijaSpecialOffer();
            ZakaziNotifikacijaBojanke();
        }
    }

    /// <summary>
    /// Runs only if no purchase key is saved and levelKontroler.ProveriVreme() returns true.
    /// Random.Range with int arguments excludes the upper bound, so one of three texts, 18 to 20,
    /// is chosen.
    /// </summary>
    void ZakaziNotifikacijaSpecialOffer() {
        if (!PlayerPrefs.HasKey("KupioIgru") && levelKontroler.ProveriVreme()) {

            int vreme = 18000;// 5h

            int brojacZaNotifikacije = UnityEngine.Random.Range(0, 3);
            if (brojacZaNotifikacije == 0) {
                ZakaziFinalnuNotifikaciju(18, vreme, 104);
            }
            else if (brojacZaNotifikacije == 1) {
                ZakaziFinalnuNotifikaciju(19, vreme, 104);
            }
            else if (brojacZaNotifikacije == 2) {
                ZakaziFinalnuNotifikaciju(20, vreme, 104);
            }
        }
    }

    void ZakaziNotifikacijaBojanke() {
        int vreme = 7200;// 2h
        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 3);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikaciju(21, vreme, 103);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikaciju(22, vreme, 103);
        }
        else if (brojacZaNotifikacije == 2) {
            ZakaziFinalnuNotifikaciju(23, vreme, 103);
        }
    }

    /// <summary>
    /// The delay is raised to at least 60 seconds. The text is the child at position notifId under
    /// the first node of the language's XML resource, and Arabic text passes through ArabicFixer.
    /// Unlike ZakaziFinalnuNotifikaciju, the delay is sent to the Android activity unchanged.
    /// </summary>
    void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije) {
        if (zaKojeVreme < 60) zaKojeVreme = 60;

        string text;

        string temp = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textoviNotifikacija = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + temp);
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(textoviNotifikacija.ToString());
        XmlNode elementRoot = xmlDocument.FirstChild;
        text = elementRoot.ChildNodes[notifId].InnerText;

        if (temp == "Arapski") {
            text = ArabicSupport.ArabicFixer.Fix(text);

        }

        print("ZakazujeBezUslova: " + text + " sa id:" + idNotifikacije + " za: " + zaKojeVreme);
        // Both Java wrappers are disposed by the using blocks after the activity's
        // NotifikacijaStandardna method receives the text, the notification id and the delay in
        // seconds.
        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject trenutnaAkt = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
            trenutnaAkt.Call("NotifikacijaStandardna", text, idNotifikacije, zaKojeVreme);
        }
    }

    void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije) {
        if (zaKojeVreme < 60) zaKojeVreme = 60;

        string text;

        string temp = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textoviNotifikacija = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + temp);
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(textoviNotifikacija.ToString());
        XmlNode elementRoot = xmlDocument.FirstChild;
        text = elementRoot.ChildNodes[notifId].InnerText;

        if (temp == "Arapski") {
            text = ArabicSupport.ArabicFixer.Fix(text);
            
        }


        // The delay first passes through VratiVremeNotifikacije, which may move it to keep
        // notifications spaced apart.
        DateTime koliko = VratiVremeNotifikacije(zaKojeVreme);

        //AKO JE IZMEDJU 22 I 9 DODAJ DOWNTIME
        if (koliko.Hour > 21) {
            koliko = koliko.AddHours(24 - koliko.Hour);
            koliko = koliko.AddHours(9);
        }
        else if (koliko.Hour < 9) {
            koliko = koliko.AddHours(9 - koliko.Hour);
        }

        // The delay is converted back to seconds from now, because the Android call takes a
        // relative delay.
        int aaa = (int)koliko.Subtract(DateTime.Now).TotalSeconds;
        print("ZakazujeSaUslovom: " + text + " sa id:" + idNotifikacije + " za: " + aaa);
        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject trenutnaAkt = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
            trenutnaAkt.Call("NotifikacijaStandardna", text, idNotifikacije, aaa);
        }
    }

    /// <summary>
    /// Returns now plus the delay and stores that time, together with a block-until time one hour
    /// later. If the previous notification time is not below the last entry time and the block
    /// extends past the new time, the notification goes at the block time and the block moves an
    /// hour further on.
    /// </summary>
    DateTime VratiVremeNotifikacije(int zaKojeVreme) {
        DateTime koliko;
        if (!PlayerPrefs.HasKey("ZabranaNotifikacije")) {
            print("nema zabranu (prvi put)");
            DateTime zabranjenoTek = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
            DateTime vremeUlaza = System.DateTime.Now.AddSeconds(zaKojeVreme);
            print("Vreme Ulaza je " + vremeUlaza);
            koliko = vremeUlaza;
            PlayerPrefs.SetString("ZabranaNotifikacije", zabranjenoTek.ToBinary().ToString());
            PlayerPrefs.SetString("VremeNotifikacije", vremeUlaza.ToBinary().ToString());
        }
        else {
            print("ima zabranu ");
            long temp = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime zabranaNotifikacije = System.DateTime.FromBinary(temp);
            TimeSpan rezultat = new TimeSpan(0);

            long temp2 = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime zadnjiUlaz = System.DateTime.FromBinary(temp2);

            long temp3 = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime vremeNotifikacije = System.DateTime.FromBinary(temp3);

            // Compares the stored binary encodings of the last entry time and the last
            // notification time.
            if (temp2 < temp3) {
                print("ima zabranu  zakazivanje pre notifikacije");
                DateTime zabranjenoTek = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                PlayerPrefs.SetString("ZabranaNotifikacije", zabranjenoTek.ToBinary().ToString());
                DateTime vremeUlaza = System.DateTime.Now.AddSeconds(zaKojeVreme);
                koliko = vremeUlaza;
                PlayerPrefs.SetString("VremeNotifikacije", vremeUlaza.ToBinary().ToString());
            }
            else {
                print("ima zabranu  zakazivanje posle notifikacije");
                if (zabranaNotifikacije.Subtract(System.DateTime.Now.AddSeconds(zaKojeVreme)) < rezultat) {
                    print("ima zabranu  zakazivanje posle zabrane");
                    DateTime zabranjenoTek = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranjenoTek.ToBinary().ToString());
                    DateTime vremeUlaza = System.DateTime.Now.AddSeconds(zaKojeVreme);
                    koliko = vremeUlaza;
                    PlayerPrefs.SetString("VremeNotifikacije", vremeUlaza.ToBinary().ToString());
                }
                else {
                    print("ima zabranu  zakazivanje pre zabrane");
                    DateTime zabranjenoTek = zabranaNotifikacije.AddSeconds(3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranjenoTek.ToBinary().ToString());
                    DateTime vremeUlaza = zabranaNotifikacije;
                    koliko = vremeUlaza;
                    PlayerPrefs.SetString("VremeNotifikacije", vremeUlaza.ToBinary().ToString());
                }
            }
        }
        return koliko;
    }
    /// <summary>
    /// When the pet is awake, the notification goes to whichever meter runs out soonest, found by
    /// multiplying each meter by its seconds per point. For example, bedroom 30 × 20 = 600 beats
    /// kitchen 55 × 20 = 1100. Ties go to the earliest branch.
    /// </summary>
    void ZakaziNotifikacije() {
        ObrishiStareNotifikacije();
        if (SpavacaSoba.spavaAvatar) {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else {
            // zaDnevnu holds the bedroom value and zaDnevna the living-room value.
            int zaDnevnu = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
            int zaDnevna = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int zaKuhinju = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int zaKupatilo = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
            // Cleanliness drains at twice the bathroom interval, and teeth at 3600 seconds per
            // point, matching the offline rates.
            int zaIstusljanje = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2;
            int zaPranjeZuba = trenutnaVrednostCistoceZuba * 3600;

            if (zaDnevnu < 0) {
                zaDnevnu = 0;
            }
            if (zaDnevna < 0) {
                zaDnevna = 0;
            }
            if (zaKuhinju < 0) {
                zaKuhinju = 0;
            }
            if (zaKupatilo < 0) {
                zaKupatilo = 0;
            }
            if (zaIstusljanje < 0) {
                zaIstusljanje = 0;
            }

            if (zaPranjeZuba < 0) {
                zaPranjeZuba = 0;
            }

            if (zaDnevnu <= zaDnevna && zaDnevnu <= zaKuhinju && zaDnevnu <= zaKupatilo && zaDnevnu <= zaIstusljanje && zaDnevnu <= zaPranjeZuba) {
                ZakaziNotifikacijuSpavacaSobaNeSpava();
            }
            else if (zaKuhinju <= zaDnevnu && zaKuhinju <= zaDnevna && zaKuhinju <= zaPranjeZuba && zaKuhinju <= zaKupatilo && zaKuhinju <= zaIstusljanje) {
                ZakaziNotifikacijuKuhinja();
            }
            else if (zaKupatilo <= zaDnevnu && zaKupatilo <= zaDnevna && zaKupatilo <= zaPranjeZuba && zaKupatilo <= zaKuhinju && zaKupatilo <= zaIstusljanje) {
                ZakaziNotifikacijuKupatilo();
            }
            else if (zaDnevna <= zaDnevnu && zaDnevna <= zaKupatilo && zaDnevna <= zaPranjeZuba && zaDnevna <= zaKuhinju && zaDnevna <= zaIstusljanje) {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if (zaIstusljanje <= zaDnevnu && zaIstusljanje <= zaKupatilo && zaIstusljanje <= zaPranjeZuba && zaIstusljanje <= zaKuhinju && zaIstusljanje <= zaDnevna) {
                ZakaziNotifikacijuKadJePrljav();
            }
            else if (zaPranjeZuba <= zaDnevnu && zaPranjeZuba <= zaDnevna && zaPranjeZuba <= zaKuhinju && zaPranjeZuba <= zaKupatilo && zaPranjeZuba <= zaIstusljanje) {
                ZakaziNotifikacijuKadSuPrljaviZubi();
            }

        }





    }

    /// <summary>
    /// Counts the seconds until health reaches 0 at the same rate as ProveriZdravlje; for example,
    /// health 24 gives 86400 seconds. The quiet-hours shift is not applied.
    /// </summary>
    void ZakaziNotifikacijuBolestan() {
        int brojSekundiZaPanjeZdravlja = 0;
        if (!Komunikacija.notifTest) {
            brojSekundiZaPanjeZdravlja = trenutnaVrednostZdravlja * 3600;
        }
        else {
            brojSekundiZaPanjeZdravlja = trenutnaVrednostZdravlja * 60;
        }

        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 2);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikacijuBezUslova(16, brojSekundiZaPanjeZdravlja, 105);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikacijuBezUslova(17, brojSekundiZaPanjeZdravlja, 105);
        }
    }

    void ZakaziNotifikacijuKadSuPrljaviZubi() {
        int zaIstusljanje = trenutnaVrednostCistoceZuba * 3600;

        if (zaIstusljanje < 0) {
            zaIstusljanje = 0;
        }
        int sat = DateTime.Now.Hour;


        // If the estimated hour falls at 22 or later or at 8 or earlier, the delay is replaced by
        // the time until 9:00. At 07:00:00 that is 32400 - 25200 = 7200 seconds; at 10:30:00 it is
        // 32400 + 86400 - 37800 = 81000 seconds, which is 9:00 the next day.
        if (sat + zaIstusljanje / 3600 >= 22 || sat + zaIstusljanje / 3600 <= 8) {
            if (sat < 9) {
                zaIstusljanje = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaIstusljanje = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }


        // One of five teeth texts is chosen at random; all of them use notification id 100, like
        // the other need notifications.
        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 5);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikaciju(14, zaIstusljanje, 100);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikaciju(25, zaIstusljanje, 100);
        }
        else if (brojacZaNotifikacije == 2) {
            ZakaziFinalnuNotifikaciju(26, zaIstusljanje, 100);
        }
        else if (brojacZaNotifikacije == 3) {
            ZakaziFinalnuNotifikaciju(27, zaIstusljanje, 100);
        }
        else if (brojacZaNotifikacije == 4) {
            ZakaziFinalnuNotifikaciju(28, zaIstusljanje, 100);
        }

    }
    /// <summary>
    /// Uses the same night-hours adjustment as the teeth notification, applied to the time until
    /// cleanliness runs out.
    /// </summary>
    void ZakaziNotifikacijuKadJePrljav() {
        int zaIstusljanje = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2;

        if (zaIstusljanje < 0) {
            zaIstusljanje = 0;
        }
        int sat = DateTime.Now.Hour;


        if (sat + zaIstusljanje / 3600 >= 22 || sat + zaIstusljanje / 3600 <= 8) {
            if (sat < 9) {
                zaIstusljanje = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaIstusljanje = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }


        }



        ZakaziFinalnuNotifikaciju(5, zaIstusljanje, 100);
    }
    /// <summary>
    /// Counts the time until sleep is full: for example, a meter at 70 with 20 seconds per point
    /// gives 30 × 20 = 600 seconds.
    /// </summary>
    void ZakaziNotifikacijuSpavacaSobaSpava() {
        int zaSpavaca = (100 - energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;

        int sat = DateTime.Now.Hour;

        if (sat + zaSpavaca / 3600 >= 22 || sat + zaSpavaca / 3600 <= 8) {
            if (sat < 9) {
                zaSpavaca = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaSpavaca = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }

        ZakaziFinalnuNotifikaciju(3, zaSpavaca, 100);
    }

    /// <summary>
    /// Counts the time until the awake pet's sleep meter reaches 0 at the draining rate.
    /// </summary>
    void ZakaziNotifikacijuSpavacaSobaNeSpava() {
        int zaSpavaca = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;

        if (zaSpavaca < 0) {
            zaSpavaca = 0;
        }
        int sat = DateTime.Now.Hour;

        if (sat + zaSpavaca / 3600 >= 22 || sat + zaSpavaca / 3600 <= 8) {
            if (sat < 9) {
                zaSpavaca = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaSpavaca = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }
        ZakaziFinalnuNotifikaciju(4, zaSpavaca, 100);
    }

    void ZakaziNotifikacijuKuhinja() {
        int zaKuhinju = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;

        if (zaKuhinju < 0) {
            zaKuhinju = 0;
        }
        int sat = DateTime.Now.Hour;

        if (sat + zaKuhinju / 3600 >= 22 || sat + zaKuhinju / 3600 <= 8) {
            if (sat < 9) {
                zaKuhinju = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaKuhinju = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }

        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 2);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikaciju(2, zaKuhinju, 100);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikaciju(8, zaKuhinju, 100);
        }
    }

    /// <summary>
    /// The sleep, kitchen, bathroom and living-room notifications all share id 100, so each one
    /// scheduled replaces the last under that id.
    /// </summary>
    void ZakaziNotifikacijuKupatilo() {
        int zaKupatilo = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
        int sat = DateTime.Now.Hour;

        if (zaKupatilo < 0) {
            zaKupatilo = 0;
        }

        if (sat + zaKupatilo / 3600 >= 22 || sat + zaKupatilo / 3600 <= 8) {
            if (sat < 9) {
                zaKupatilo = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaKupatilo = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }

        ZakaziFinalnuNotifikaciju(13, zaKupatilo, 100);
    }

    void ZakaziNotifikacijuDnevnaSoba() {
        int zaDnevnaSoba = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
        if (zaDnevnaSoba < 0) {
            zaDnevnaSoba = 0;
        }
        int sat = DateTime.Now.Hour;


        if (sat + zaDnevnaSoba / 3600 >= 22 || sat + zaDnevnaSoba / 3600 <= 8) {
            if (sat < 9) {
                zaDnevnaSoba = 32400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            }
            else {
                zaDnevnaSoba = 32400 + (86400 - (sat * 3600 + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
        }

        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 2);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikaciju(1, zaDnevnaSoba, 100);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikaciju(9, zaDnevnaSoba, 100);
        }
    }

    /// <summary>
    /// 604800 seconds is seven days; this delay skips both the night-hours adjustment and the
    /// spacing rule.
    /// </summary>
    void ZakaziNotifikacijuZaSedamDana() {
        int zaSedamDana = 604800;
        ZakaziFinalnuNotifikacijuBezUslova(11, zaSedamDana, 101);
    }

    /// <summary>
    /// 864000 seconds is ten days; one of two texts is chosen at random.
    /// </summary>
    void ZakaziNotifikacijuZaDesetDana() {
        int zaDesetDana = 864000;
        int brojacZaNotifikacije = UnityEngine.Random.Range(0, 2);
        if (brojacZaNotifikacije == 0) {
            ZakaziFinalnuNotifikacijuBezUslova(6, zaDesetDana, 102);
        }
        else if (brojacZaNotifikacije == 1) {
            ZakaziFinalnuNotifikacijuBezUslova(12, zaDesetDana, 102);
        }
    }
    /// <summary>
    /// Cancels notifications through the Komunikacija object by SendMessage, and does nothing if
    /// that object is not in the scene.
    /// </summary>
    void ObrishiStareNotifikacije() {
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije");
        }
    }
    #endregion
}
