/*
 * Runs the level-up screen. When it is enabled it stops the listening and waiting animations, ends
 * petting in the living room, blocks taps, and starts a timed sound sequence. The static RasteSad
 * flag picks the long version: taps open after 8 seconds and three more sounds play. Otherwise
 * taps open after 4 seconds. A tap on a HUD object calls SredePosleLevelUp, which sets
 * posleLevelUp, allows the level to rise again and goes back to the previous room. Many object
 * names then also open a decor, dress-up or colouring room. On disable it sends "Reklame" with
 * "LevelUp" to the "Komunikacija" object.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour
{
    public KontrolaAnimacija animacije;
    public LevelKontroler levelKontrola;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Static, so other scripts can read it; this class only ever sets it to true, in
    /// SredePosleLevelUp.
    /// </summary>
    public static bool posleLevelUp = false;
    /// <summary>
    /// Stays false from OnEnable until the delayed OmoguciKlik runs, so taps during the opening
    /// sounds are ignored.
    /// </summary>
    private bool mozeKlik;
    public DnevnaSoba dnevnaSoba;

    //hud fazon, mora za piksele na objekat
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit at mouse-down, compared with the mouse-up hit so a tap must start and
    /// end on the same object.
    /// </summary>
    private string rez2dKamera;

    void OnEnable()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        dnevnaSoba.PrekiniMazenjeZbogLevelUp();
        mozeKlik = false;
        // The flag is cleared right away, so the long 8-second version runs once per raised flag.
        if (KontrolaProtokaKrozEkrane.RasteSad == true)
        {
            KontrolaProtokaKrozEkrane.RasteSad = false;
            Invoke("OmoguciKlik", 8);
            StartCoroutine("PustiZvuk", true);
        }
        else
        {
            Invoke("OmoguciKlik", 4);
            StartCoroutine("PustiZvuk", false);
        }   
    }

    /// <summary>
    /// The base sequence ends at 0.1+0.8+1.45+0.3+0.3+0.3 = 3.25 s. With drugiZvuk, 2+4+3 more
    /// seconds put the last sound at 12.25 s.
    /// </summary>
    IEnumerator PustiZvuk(bool drugiZvuk)
    {
        yield return new WaitForSeconds(0.1f);
        kojiZvuk.PustiZvuk(41);
        yield return new WaitForSeconds(0.8f);
        kojiZvuk.PustiZvuk(93);
        yield return new WaitForSeconds(1.45f);
        kojiZvuk.PustiZvuk(42);
        yield return new WaitForSeconds(0.3f);
        kojiZvuk.PustiZvuk(43);
        yield return new WaitForSeconds(0.3f);
        kojiZvuk.PustiZvuk(44);
        yield return new WaitForSeconds(0.3f);
        kojiZvuk.PustiZvuk(37);
        if (drugiZvuk)
        {
            yield return new WaitForSeconds(2);
            kojiZvuk.PustiZvuk(40);
            yield return new WaitForSeconds(4);
            kojiZvuk.PustiZvuk(36);
            yield return new WaitForSeconds(3);
            kojiZvuk.PustiZvuk(5);
        }
    }    

    void OnDisable()
    {
        // If no "Komunikacija" object exists, no message is sent.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "LevelUp");
        }
    }

    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string drugi = RaycastFunct2DCamera(Input.mousePosition);
            // If both raycasts hit nothing, both names are empty and equal. Once taps are allowed,
            // that empty tap reaches KlikNa2DObjekat and falls into its last branch.
            if (rez2dKamera == drugi && mozeKlik)
            {
                KlikNa2DObjekat(drugi);
            }
            // The release animation runs even when the tap is rejected. It targets the name saved
            // in pom at mouse-down.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    string pom = string.Empty;

    /// <summary>
    /// Clears the static sleep flag and stores "ne" under the "OstavljenDaSpava" key.
    /// </summary>
    void ProbudiPandu()
    {
        SpavacaSoba.spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "0.ZidDnevna" || imeObjekta == "1.KonzolaGames" || imeObjekta == "2.Platna")
        {
            ProbudiPandu();
            SredePosleLevelUp();
            // The room opens after SredePosleLevelUp has already switched to the previous room.
            kontrolaProtoka.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "3.Prozor" || imeObjekta == "4.Frizider" || imeObjekta == "5.KuhinjskiElementi")
        {
            ProbudiPandu();
            SredePosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuKuhinju();
        }
        else if (imeObjekta == "6.WcSolje" || imeObjekta == "7.Ogledalo")
        {
            ProbudiPandu();
            SredePosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "8.Krevet" || imeObjekta == "9.Lampe" || imeObjekta == "18.ProzorSpavaca")
        {
            // This bedroom branch skips ProbudiPandu, so the sleep state is kept.
            SredePosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuSpavacu();
        }
        else if (imeObjekta == "10.Kape" || imeObjekta == "11.Naocare" || imeObjekta == "12.Skinovi" || imeObjekta == "13.Kostimi" ||
            imeObjekta == "14.Oci" || imeObjekta == "15.Outfit" || imeObjekta == "16.BradeBrkovi")
        {
            ProbudiPandu();
            SredePosleLevelUp();
            kontrolaProtoka.UpaliDressUpSobu();
        }
        else if (imeObjekta == "17.Bojankice")
        {
            ProbudiPandu();
            SredePosleLevelUp();
            kontrolaProtoka.UpaliBojanke();
        }
        else
        {
            // Any other name, including an empty one, only leaves the screen without opening a
            // room.
            SredePosleLevelUp();
        }
    }

    void SredePosleLevelUp()
    {
        posleLevelUp = true;
        kojiZvuk.PustiZvuk(0);
        levelKontrola.OmoguciPovecanjeLevela();
        kontrolaProtoka.UpaliPrethodnuSobu();
    }

    /// <summary>
    /// on == 0 presses the named object and stores its name. Any other value releases whatever name
    /// was stored last. Nothing happens if the object or its Animator is missing.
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
        // The screen point gets 4.71 added on z before the ray is built. Hits beyond 30 units are
        // ignored, and a miss returns an empty string.
        Ray ray = HudCamera.ScreenPointToRay((tach + (Vector3.forward * 4.71f)));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
