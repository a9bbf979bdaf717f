/*
 * Gallery screen for the saved Photo0N.png files, with sharing and deletion. Two quads, slika and
 * slika2, alternate: a move loads the new image into one quad's material, flips prikazanPrimarni
 * and fires the same trigger on both animators. OnEnable reads the PlayerPrefs "brojka" counter as
 * the upper bound and searches downward for a photo to show. The arrows search down or up through
 * the numbers and wrap around. ProveriKolikoSlikaIma hides the arrows when fewer than two photos
 * exist and leaves the screen when none remain. Update raycasts through HudCamera on press and
 * release, and the hit object's name chooses the action.
 */
using UnityEngine;
using System.Collections;
using System.IO;



public class ShareSlikeEkran : MonoBehaviour {

    /// <summary>
    /// Static flag; the next share call clears it and reports once to AchCounter.SherujSelfie.
    /// </summary>
    public static bool posleSelfija = false;
	/// <summary>
	/// Moves load the image into the quad chosen by !prikazanPrimarni, then flip this flag.
	/// </summary>
	private bool prikazanPrimarni = true;
    private string putanjaZaSerovanje = string.Empty;

    public Camera HudCamera;

    /// <summary>
    /// Object name hit on mouse down; a click counts only if the release hits the same name.
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Highest photo number, read from PlayerPrefs on enable; rightward and wraparound searches
    /// stop at it.
    /// </summary>
    private int brojka;

    public Material matGlavni;
    public Material matGlavni2;

    public Animator anim1Slika;
    public Animator anim2Slika;

    public GameObject slika;
    public GameObject slika2;

    /// <summary>
    /// Number of the photo used for share and delete paths.
    /// </summary>
    private int trenutnoPrikazan;
    /// <summary>
    /// Textures assigned to matGlavni and matGlavni2; PromeniMaterijal destroys the old one before
    /// replacing it.
    /// </summary>
    private Texture2D texGlavni;
    private Texture2D texGlavni2;
    public GameObject StrelicaLevo;
    public GameObject StrelicaDesno;
    /// <summary>
    /// Name of the button pressed, so the release clears the pressed state on that same object.
    /// </summary>
    private string pom = string.Empty;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    private Komunikacija kom;

    void Start()
    {
    }

    void OnEnable()
        {
            if(GameObject.Find("Komunikacija") != null)
                kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
            if(kom != null)
                kom.LogujFlurryDogadjaj("ScreenShotEkran");

            prikazanPrimarni = true;
            // GetInt returns 0 when the key is missing, so on a fresh install the scan below
            // starts at -1 and finds nothing.
            brojka = PlayerPrefs.GetInt("brojka");

            trenutnoPrikazan = brojka;

            int najnovija = brojka;
            string putanjaSlike = string.Empty;

            int pomBrojka = brojka - 1;
        Debug.Log("I: " + pomBrojka);
            bool pomNadji = false;


            // Scans downward from brojka - 1 to 0 and stops at the first file that exists.
            // Example: brojka 5 with only Photo03.png present loads number 3.
            while (!pomNadji && (pomBrojka > -1))
            {
                string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + pomBrojka.ToString() + ".png";

                if (File.Exists(pomPutanja))
                {
                    pomNadji = true;
                    najnovija = pomBrojka;
                    putanjaSlike = pomPutanja;
                    Debug.Log("Nasao sliku sa brojem: " + najnovija);
                }
                else
                {
                    Debug.Log("NIJE Nasao sliku sa brojem: " + najnovija);
                }

                pomBrojka -= 1;

            }
            // A found photo goes into the slika2 material; with no photo both arrows are hidden.
            if (pomNadji)
            {
                PromeniMaterijal(putanjaSlike, false);
                StrelicaLevo.SetActive(true);
                StrelicaDesno.SetActive(true);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }
    /// <summary>
    /// Counts existing files from the stored counter down to 0. Fewer than two hides both arrows,
    /// and zero returns to the previous room. Because this runs after every move, deleting the last
    /// photo closes the screen.
    /// </summary>
    private void ProveriKolikoSlikaIma()
    {
        int b = PlayerPrefs.GetInt("brojka");
        int brojac = 0;

        for (int i = b; i > -1; i--)
        {
            string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + i.ToString() + ".png";

            if (File.Exists(pomPutanja))
            {
                brojac++;

            }

        }
        if (brojac < 2)
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }
        if (brojac == 0)
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
        }

        




    }
    /// <summary>
    /// Reads the PNG and assigns it to matGlavni when primarni is true, otherwise to matGlavni2.
    /// The texture it replaces in that slot is destroyed. ReadAllBytes throws if the file is
    /// missing, so callers check File.Exists first.
    /// </summary>
    private void PromeniMaterijal(string putanjaNew, bool primarni)
    {
        Debug.Log("Putanja do slike: " + putanjaNew);
        Texture2D tex = null;
        byte[] fileData = File.ReadAllBytes(putanjaNew);
        tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        tex.LoadImage(fileData);

        int sirina = tex.width;
        int visina = tex.height;
        float odnosSlike = (float)sirina / (float)visina;
        if (primarni)
        {
            // Scale comes from the static screen ratio of ScreenShotKontroler, not from the
            // image's own ratio. While that static is still 0, the x scale is 0.
            slika.transform.localScale = new Vector3(6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
            if (texGlavni != null)
                Destroy(texGlavni);
            texGlavni = tex;
            matGlavni.mainTexture = tex;
        }
        else
        {
            slika2.transform.localScale = new Vector3(6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
            if (texGlavni2 != null)
                Destroy(texGlavni2);
            texGlavni2 = tex;
            matGlavni2.mainTexture = tex;
        }

    }

    /// <summary>
    /// Moves to the nearest lower existing number; if there is none, it wraps to the highest
    /// existing number other than the current one. Example: photos 1, 3 and 5, brojka 5, current 1:
    /// nothing below 1, so the wrap picks 5.
    /// </summary>
    private void PomeriLevo()
    {
        int najnovija = trenutnoPrikazan;
        string putanjaSlike = string.Empty;

        int pomBrojka = trenutnoPrikazan-1;
        bool pomNadji = false;


        while (!pomNadji && (pomBrojka > -1) )
        {
            string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + pomBrojka.ToString() + ".png";
            
            if (File.Exists(pomPutanja))
            {
                pomNadji = true;
                najnovija = pomBrojka;
                putanjaSlike = pomPutanja;
            }

            pomBrojka -= 1;

        }
        if (pomNadji)
        {
            trenutnoPrikazan = najnovija;
            PromeniMaterijal(putanjaSlike, !prikazanPrimarni);
        }
        else
        {
            // Wraparound search from brojka downward, skipping the photo already shown.
            int b = brojka;
            string putanjaSlikeNew = string.Empty;

            int bNew = brojka;
            bool pomNadjiNew = false;


            while (!pomNadjiNew && (bNew > -1))
            {
                string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + bNew.ToString() + ".png";

                if (File.Exists(pomPutanja) && (bNew != trenutnoPrikazan))
                {
                    pomNadjiNew = true;
                    b = bNew;
                    putanjaSlikeNew = pomPutanja;
                }
                bNew--;
            }
            if (pomNadjiNew)
            {
                pomNadji = true;
                trenutnoPrikazan = b;
                PromeniMaterijal(putanjaSlikeNew, !prikazanPrimarni);
            }
            else
            {
                // Only the current photo (or none) exists, so the arrows are hidden and no
                // animation runs.
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }
        // Both animators get the trigger so the two quads slide together; the flag flip makes the
        // next move load into the other quad.
        if (pomNadji)
        {
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiLevo");
            anim2Slika.SetTrigger("idiLevo");
        }

        ProveriKolikoSlikaIma();


    }
    /// <summary>
    /// Mirror of PomeriLevo: it searches upward from current + 1 to brojka inclusive, then wraps
    /// upward from 0, skipping the current photo. Example: photos 2 and 4, current 4, brojka 4:
    /// nothing above, so the wrap picks 2.
    /// </summary>
    private void PomeriDesno()
    {
        
        int najnovija = trenutnoPrikazan;
        string putanjaSlike = string.Empty;

        int pomBrojka = trenutnoPrikazan + 1 ;
        bool pomNadji = false;


        while (!pomNadji && (pomBrojka < (brojka + 1)))
        {
            string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + pomBrojka.ToString() + ".png";

            if (File.Exists(pomPutanja))
            {
                pomNadji = true;
                najnovija = pomBrojka;
                putanjaSlike = pomPutanja;
            }
            pomBrojka += 1;

        }
        if (pomNadji)
        {
            trenutnoPrikazan = najnovija;
            PromeniMaterijal(putanjaSlike, !prikazanPrimarni);
        }
        else
        {
            int b = 0;
            string putanjaSlikeNova = string.Empty;

            int bNew = 0;
            bool pomNadjiNova = false;


            while (!pomNadjiNova && (bNew < (brojka + 1)))
            {
                string pomPutanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + bNew.ToString() + ".png";

                if (File.Exists(pomPutanja) && (bNew != trenutnoPrikazan))
                {
                    pomNadjiNova = true;
                    b = bNew;
                    putanjaSlikeNova = pomPutanja;
                }
                bNew++;

            }
            if (pomNadjiNova)
            {
                pomNadji = true;
                trenutnoPrikazan = b;
                PromeniMaterijal(putanjaSlikeNova, !prikazanPrimarni);
            }
            else{
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }
        if (pomNadji)
        {
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiDesno");
            anim2Slika.SetTrigger("idiDesno");
        }

        ProveriKolikoSlikaIma();
    }

    void Update()
    {
        
        // Escape first closes a Chartboost view through Komunikacija when Komunikacija.Chartboost
        // is set; otherwise it returns to the previous room.
        if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (Komunikacija.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
                else
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }

        if (Input.GetMouseButtonDown(0))
            {
                rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
                AnimacijaDugmeta(rez2dKamera,0);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                string rezUp = RaycastFunct2DCamera(Input.mousePosition);

                // If both raycasts miss, both names are empty and equal, but no branch in
                // KlikNa2DObjekat matches an empty name.
                if (rez2dKamera == rezUp)
                {
                    KlikNa2DObjekat(rezUp);
                }
                // The release always clears the pressed state of the object recorded on mouse
                // down, even when the click did not count.
                AnimacijaDugmeta(rez2dKamera,1);
            }

        }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StrelicaLevoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            PomeriLevo();
        }
        else if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            PomeriDesno();
        }
        else if (imeObjekta == "xDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
        else if (imeObjekta == "DeleteDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Deletes the file of the photo being shown, then PomeriLevo shows a lower or wrapped
            // photo. File.Delete does not throw when the file is already gone.
            File.Delete(Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan + ".png");
            PomeriLevo();
        }
        else if (imeObjekta == "InstagramDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Coroutines are started by name. The achievement is counted for the first share after
            // posleSelfija is set, whichever button is used.
            StartCoroutine("ShareSlikeStaroInstagram");
            if (posleSelfija)
            {
                posleSelfija = false;
                if(GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
            }
        }
        else if (imeObjekta == "TwitterDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTwitter");
            if (posleSelfija)
            {
                posleSelfija = false;
                if(GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
            }
        }
        else if (imeObjekta == "FaceDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroFace");
            if (posleSelfija)
            {
                posleSelfija = false;
                if(GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
            }
        }
        else if (imeObjekta == "TumblrDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTumbrl");
            if (posleSelfija)
            {
                posleSelfija = false;
                if(GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
            }
        }
        else if (imeObjekta == "DefaultDugme")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroDefault");
            if (posleSelfija)
            {
                posleSelfija = false;
                if(GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
            }
        }


    }
    /// <summary>
    /// Makes a .igo copy next to the PNG once, leaving an existing copy as it is. The path sent
    /// after the 0.5 second wait is still the .png one. File.Copy throws if the PNG is missing.
    /// </summary>
    IEnumerator ShareSlikeStaroInstagram()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        string konacna = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".igo";
        if (!File.Exists(konacna))
        {
            File.Copy(putanjaPrikazane, konacna);
        }

        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
    }
    /// <summary>
    /// Same pattern as the other share coroutines: build the path of the current photo, wait 0.5
    /// seconds, then SendMessage to Komunikacija. Nothing is sent if that object is absent.
    /// </summary>
    IEnumerator ShareSlikeStaroTwitter()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";


            putanjaZaSerovanje = putanjaPrikazane;
            yield return new WaitForSeconds(0.5f);
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
    }
    /// <summary>
    /// Differs from the Twitter version only in the message name, "FaceShareSlike".
    /// </summary>
    IEnumerator ShareSlikeStaroFace()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";

        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
    }
    /// <summary>
    /// Sends "TumbrlShareSlike"; the message name must match the receiver's method name exactly.
    /// </summary>
    IEnumerator ShareSlikeStaroTumbrl()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";


            putanjaZaSerovanje = putanjaPrikazane;
            yield return new WaitForSeconds(0.5f);
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
    }
    /// <summary>
    /// Fallback share, sent as "DefaultShareSlike" with the same 0.5 second delay.
    /// </summary>
    IEnumerator ShareSlikeStaroDefault()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";


            putanjaZaSerovanje = putanjaPrikazane;
            yield return new WaitForSeconds(0.5f);
			if(GameObject.Find("Komunikacija") != null)
            	GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
        
    }
    /// <summary>
    /// With on == 0, stores arg in pom and sets dugmePritisnuto on that object's Animator. Any
    /// other value clears it on the stored pom, so a press must come before its release.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    /// <summary>
    /// Casts a ray from HudCamera through the screen point and returns the name of the first
    /// collider hit within 30 units, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitCamera;

        Ray rayCamera = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rayCamera, out hitCamera, 30f))
        {
            return hitCamera.transform.name;
        }
        return string.Empty;

    }
}
