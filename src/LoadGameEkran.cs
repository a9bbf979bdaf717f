/*
 * Shows the load-game screen for saved progress slots. It fills the slot labels from PlayerPrefs
 * and lets the player drag the slot list up and down. OnEnable reads the saved-slot count n and
 * calls PodesiSlotove for every i from 0 to n. Each call turns on the first i slots and fills the
 * labels of slot i, so when the loop ends n slots are visible and all their labels are set. Update
 * tells a drag, which moves sliderHolder, from a quick tap on a button. Tapping DugmeN only stores
 * N and opens LoadDijalog. The public UcitajProgress() then sends that slot to the "SaveGame"
 * object.
 */
using UnityEngine;
using System.Xml.Serialization;

public class LoadGameEkran : MonoBehaviour
{
    //hud fazon, mora za piksele na objekat
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Transform sliderHolder;
    /// <summary>
    /// granicaDole is never assigned, so it keeps its default of 0 and the slider's local y stays
    /// within 0 to 9.
    /// </summary>
    private float granicaGore = 9f;
    private float granicaDole;
    private Vector3 pocetnaSlider;
    private Vector3 pocetnaMis;
    /// <summary>
    /// Time.time at mouse-down, used to limit a tap to less than 0.15 s.
    /// </summary>
    private float vremeKlika;

    /// <summary>
    /// The label arrays run parallel to Slotovi. Slot number k uses index k-1.
    /// </summary>
    public GameObject[] Slotovi;
    public TextMesh[] imenaUredjaja;
    public TextMesh[] level;
    public TextMesh[] brojKoina;
    public TextMesh[] vreme;

    private bool blokirajSlajder;

    private int kojiSlot;
    public GameObject LoadDijalog;

    void OnEnable()
    {
        int slotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        // The bound is inclusive. For a count of 3, calls run with 0, 1, 2 and 3: call 0 hides
        // every slot and writes no label, and call 3 leaves slots 0 to 2 active.
        for (int i = 0; i <= slotova; i++)
        {
            PodesiSlotove(i);
        }
    }

    public void PodesiSlotove(int brojSlotova)
    {
        for(int i =0; i < Slotovi.Length; i++)
        {
            if(i < brojSlotova)
            {
                Slotovi[i].SetActive(true);
            }
            else
            {
                Slotovi[i].SetActive(false);
            }
        }
        // With five or fewer slots, dragging is switched off.
        if(brojSlotova <= 5)
        {
            blokirajSlajder = true;
        }
        else
        {
            blokirajSlajder = false;
        }
        // Skipping 0 avoids writing at index -1 in PodesiImenaUredjaja.
        if (brojSlotova > 0)
        {
            PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
            PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
        }
    }

    /// <summary>
    /// redBroj is 1-based. An unknown staPodesavam value changes no label.
    /// </summary>
    public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost)
    {
        Debug.Log(staPodesavam + " " + redBroj + " " + vrednost);
        if (staPodesavam == "ime")
        {
            imenaUredjaja[redBroj - 1].text = vrednost;
        }
        else if(staPodesavam == "leveli")
        {
            level[redBroj - 1].text = vrednost;
        }
        else if (staPodesavam == "koini")
        {
            brojKoina[redBroj - 1].text = vrednost;
        }
        else if (staPodesavam == "vreme")
        {
            vreme[redBroj - 1].text = vrednost;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButton(0) && !blokirajSlajder)
        {
            // The drag is the world-space y change since the press, added to the slider's start y.
            // Example: start 2 and a move of 1.5 gives 3.5. A move of 10 gives 12, which is
            // clamped to 9.
            float razlika = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float clampYzaSlider = Mathf.Clamp(pocetnaSlider.y + razlika, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, clampYzaSlider, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string drugi = RaycastFunct2DCamera(Input.mousePosition);
            // A tap needs the same object at press and release, within 0.15 s. Longer holds count
            // only as drags, though a quick tap can still move the slider a little.
            if (rez2dKamera == drugi && (Time.time - vremeKlika < 0.15f))
            {
                KlikNa2DObjekat(drugi);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Names other than the settings button and Dugme1 to Dugme10 are ignored here.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta == "xAboutDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "Dugme1")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(1);
        }
        else if (imeObjekta == "Dugme2")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(2);
        }
        else if (imeObjekta == "Dugme3")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(3);
        }
        else if (imeObjekta == "Dugme4")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(4);
        }
        else if (imeObjekta == "Dugme5")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(5);
        }
        else if (imeObjekta == "Dugme6")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(6);
        }
        else if (imeObjekta == "Dugme7")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(7);
        }
        else if (imeObjekta == "Dugme8")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(8);
        }
        else if (imeObjekta == "Dugme9")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(9);
        }
        else if (imeObjekta == "Dugme10")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(10);
        }
    }

    string pom = string.Empty;

    /// <summary>
    /// This does not load anything. It records the slot for the parameterless overload and shows
    /// the confirmation dialog.
    /// </summary>
    void UcitajProgress(int arg)
    {
        kojiSlot = arg;
        LoadDijalog.SetActive(true);
    }

    /// <summary>
    /// Sends the slot stored by the last button tap. If none was tapped, kojiSlot is still 0. The
    /// message is dropped if no "SaveGame" object exists.
    /// </summary>
    public void UcitajProgress()
    {
        if (GameObject.Find("SaveGame") != null)
        {
            GameObject.Find("SaveGame").SendMessage("Load", kojiSlot);
        }
    }

    /// <summary>
    /// Press stores the name in pom, and release acts on that stored name. A missing object or
    /// Animator is skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The screen point gets 4.71 added on z. Only hits within 30 units count, and a miss gives
        // an empty name.
        Ray ray = HudCamera.ScreenPointToRay((tach + (Vector3.forward * 4.71f)));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
