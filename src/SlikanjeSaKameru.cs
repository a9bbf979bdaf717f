/*
 * Runs the camera-capture screen. On enable it picks a webcam (the second device when at least two
 * exist), shows the tutorial only when a PlayerPrefs key is absent, and starts StartCamera.
 * StartCamera streams the webcam into the Slika material and scales and rotates the SlikaPrava
 * quad to fit the screen. Update turns taps into button actions by ray-casting from the HUD camera
 * on press and on release, acting only when both hit the same object name. The static
 * klinkuoNaDugme flag stays raised while a press that began on a collider is held.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SlikanjeSaKameru : MonoBehaviour
{
    /// <summary>
    /// Set true on a mouse-down whose ray hits any collider and cleared on the next mouse-up; it is
    /// static, so other scripts can read it without a reference.
    /// </summary>
    public static bool klinkuoNaDugme = false;

    public GameObject Tutorijal;
    public GameObject TutorijalDeo1;
    public GameObject switchCameraDugme;

    public GameObject PauseDugme;
    public GameObject UnpauseDugme;

    public Material Slika;
    public Camera HudCamera;


    /// <summary>
    /// True once StartCamera has started playback and false after OnDisable; closing the tutorial
    /// restarts the camera only when this is false.
    /// </summary>
    private bool KameraAktivna;
    WebCamTexture TeksturaKamera;
    /// <summary>
    /// Index into WebCamTexture.devices of the camera in use; the switch button toggles it between
    /// 0 and 1.
    /// </summary>
    int red_brojKamere;


    public string deviceName;

    public GameObject SlikaPrava;


    public GameObject stroka;

    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaModelaSlikanje kontrolaModela;


    public ScreenShotKontroler slikajSkripta;
	private Komunikacija kom;

    void OnEnable()
    {
		if (GameObject.Find ("Komunikacija")!=null)
		{
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
        }
        
        // stroka is hidden while this screen is active and shown again in OnDisable.
        if (stroka != null)
        {
            stroka.SetActive(false);
        }
        PauseDugme.SetActive(true);
        UnpauseDugme.SetActive(false);
        WebCamDevice[] devices = WebCamTexture.devices;
        // With fewer than two devices, index 0 is the only choice; otherwise index 1 is opened
        // first.
        if (devices.Length < 2)
        {
            red_brojKamere = 0;
        }
        else
        {
            red_brojKamere = 1;
        }

        // Only the key's presence is checked, so the tutorial opens on its own just once until
        // PlayerPrefs are cleared.
        if (!PlayerPrefs.HasKey("TutSlikanjeKamerom"))
        {
            PlayerPrefs.SetString("TutSlikanjeKamerom", "sss");
			Tutorijal.SetActive(true);
            TutorijalDeo1.SetActive(true);
        }
        else
        {

            Tutorijal.SetActive(false);
            TutorijalDeo1.SetActive(false);
        }

        StartCoroutine(StartCamera());
        
    }

    void OnDisable()
    {
        if (stroka != null)
        {
            stroka.SetActive(true);
        }
        KameraAktivna = false;
        // Stops the webcam stream when the screen is hidden.
        TeksturaKamera.Stop();
    }

    private IEnumerator StartCamera()
    {
        // Frees unreferenced assets, such as a texture dropped on a camera switch, then waits 0.2
        // s before a device is reopened.
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(0.2f);
        // The quad stays hidden until its scale has been recomputed for the new feed.
        SlikaPrava.SetActive(false);
        WebCamDevice[] devices = WebCamTexture.devices;
        // An exception from opening the device is only logged, and the code after the try block
        // still runs.
        try
        {
            if (WebCamTexture.devices != null)
            {

                deviceName = devices[red_brojKamere].name;
            }

            if (devices.Length < 2)
            {
                switchCameraDugme.SetActive(false);
            }

            // Requests a feed at screen resolution; the device may deliver another size, so the
            // real width and height are read only after the wait loop below.
            TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);

            TeksturaKamera.Play();
            KameraAktivna = true;

            Slika.mainTexture = TeksturaKamera;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }

        // Until frames arrive the texture reports a tiny size, so this waits two frames per pass
        // until height reaches 50 before any ratio is computed.
        while (TeksturaKamera.height < 50)
        {
            yield return null;
            yield return null;
        }
        bool rotiranaSlika = false;
        float odnosKamere;
        // At 90 or 270 degrees the feed is shown turned, so width and height swap roles;
        // odnosKamere is then displayed height over displayed width, comparable with odnosEkrana.
        if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270)
        {
            rotiranaSlika = true;
            odnosKamere = (float)TeksturaKamera.width / (float)TeksturaKamera.height;
        }
        else
        {
            rotiranaSlika = false;
            odnosKamere = (float)TeksturaKamera.height / (float)TeksturaKamera.width;
        }

        float odnosEkrana = (float)Screen.height / (float)Screen.width;

        Debug.Log(" odnosEkrana " + odnosEkrana);
        Debug.Log(" odnosKamere " + odnosKamere);
        float pomY;
        float pomX;


        // When the screen is relatively taller than the feed, Y is fixed at 6.7 and X follows the
        // feed's aspect. Example: a 1080x2340 portrait screen gives odnosEkrana 2.17, and a
        // 1280x720 feed at 90 degrees gives odnosKamere 1.78. This branch then runs, giving pomY
        // 6.7 and pomX 6.7*1280/720 ≈ 11.91.
        if (odnosEkrana > odnosKamere)
        {
            Debug.Log(" odnosEkrana>odnosKamere YFIX");
            pomY = 6.7f;
            if (rotiranaSlika)
            {
                pomX = (pomY * TeksturaKamera.width) / TeksturaKamera.height;
                Debug.Log("Rotirana slika " + pomX);

            }
            else
            {
                pomX = (pomY * TeksturaKamera.height) / TeksturaKamera.width;
                Debug.Log("Nije Rotirana slika " + pomX);

            }

        }
        else
        {
            Debug.Log(" odnosEkrana<odnosKamere XFIX");
            // Otherwise X is fixed from the screen ratio and Y follows the feed; on a 1080x1920
            // screen pomX is 6.7*1920/1080 ≈ 11.91.
            pomX = 6.7f * Screen.height / Screen.width;
            if (rotiranaSlika)
            {
                pomY = (pomX * TeksturaKamera.height) / TeksturaKamera.width;
                Debug.Log("Rotirana slika " + pomY);

            }
            else
            {
                pomY = (pomX * TeksturaKamera.width) / TeksturaKamera.height;
                Debug.Log("NIJE Rotirana slika " + pomY);
            }
        }

        SlikaPrava.SetActive(true);

        Debug.Log(TeksturaKamera.videoRotationAngle);
        // Both branches apply the same tilt and undo the feed's rotation angle. Only the sign of
        // the Y scale differs: rear cameras get a negative Y scale, front cameras do not.
        if (!devices[red_brojKamere].isFrontFacing)
        {
            SlikaPrava.transform.localRotation = Quaternion.Euler(8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
            SlikaPrava.transform.localScale = new Vector3(pomX, -pomY, 1);
            Debug.Log("Zadnja Kamera " + pomX + " " + -pomY);
            Debug.Log("SlikaPrava " + SlikaPrava.transform.localScale);
        }
        else
        {
            Debug.Log("Prednja Kamera");

            SlikaPrava.transform.localRotation = Quaternion.Euler(8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);

            SlikaPrava.transform.localScale = new Vector3(pomX, pomY, 1);
            Debug.Log("Prednja Kamera " + pomX + " " + pomY);
            Debug.Log("SlikaPrava " + SlikaPrava.transform.localScale);
        }
    }

    /// <summary>
    /// Hands the capture to ScreenShotKontroler.Slikaj; this class does not save the image itself.
    /// </summary>
    void ZavshiSlikanje()
    {
        slikajSkripta.Slikaj();
    }

    private string rez = string.Empty;
    private string putanja = string.Empty;
    /// <summary>
    /// Creates the subfolder under persistentDataPath only when it is missing.
    /// </summary>
    void Start()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/MyTalkingPanda"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingPanda");
        }

    }

    private string pom = string.Empty;
    void Update()
    {

        // Escape is ignored while Komunikacija.Chartboost is set. Otherwise it first closes an
        // open tutorial, and only when none is shown does it stop the feed and return to the
        // previous room.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
			if (!Komunikacija.Chartboost)
			{
                if (Tutorijal.activeInHierarchy)
                {
                    Tutorijal.SetActive(false);
                    TutorijalDeo1.SetActive(false);
                }
                else
                {
                    TeksturaKamera.Stop();
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
			}
        }

        if (Input.GetMouseButtonDown(0))
        {

            // The hit name is kept in rez until release so the two can be compared; an empty
            // string means nothing was hit.
            rez = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez, 0);
            if (rez != string.Empty)
            {
                klinkuoNaDugme = true;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            klinkuoNaDugme = false;
            string rez2 = RaycastFunct2DCamera(Input.mousePosition);

            // A button fires only when press and release land on the same object, so sliding off a
            // button cancels it.
            if (rez == rez2)
            {
                if (rez2 == "SwitchCameraDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    // The feed is stopped before the index flips, so StartCamera opens the other
                    // device; the button itself is hidden when fewer than two devices exist.
                    TeksturaKamera.Stop();
                    if (red_brojKamere == 0)
                    {
                        red_brojKamere = 1;
                    }
                    else
                    {
                        red_brojKamere = 0;
                    }
                    StartCoroutine(StartCamera());
                }
                else if (rez2 == "DonePhotoDugme")
                {
                    kojiZvuk.PustiZvuk(58);
                    ZavshiSlikanje();
                }
                else if (rez2 == "BackDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    TeksturaKamera.Stop();
                    kontrolaProtoka.UpaliPrethodnuSobu();

                }
                else if (rez2 == "HelpDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    Tutorijal.SetActive(true);
                    TutorijalDeo1.SetActive(true);

                }
                else if (rez2 == "Tutorijal")
                {
                    kojiZvuk.PustiZvuk(0);
                    Tutorijal.SetActive(false);
                    TutorijalDeo1.SetActive(false);
                    // Reopens the feed only if it was not already running.
                    if (!KameraAktivna)
                    {
                        StartCoroutine(StartCamera());

                    }
                }
                else if (rez2 == "PauseDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    // Pause and unpause swap which of the two buttons is visible, and freeze or
                    // release the model through kontrolaModela.
                    PauseDugme.SetActive(false);
                    UnpauseDugme.SetActive(true);
                    kontrolaModela.ZakociModel();
                }
                else if (rez2 == "UnpauseDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    PauseDugme.SetActive(true);
                    UnpauseDugme.SetActive(false);
                    kontrolaModela.OtkociModel();
                }
                else if (rez2 == "ResetDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    kontrolaModela.ResetujModel();
                }
            }
            // The release animation runs whether or not an action fired, so a button pressed and
            // then dragged off still returns to its unpressed state.
            AnimacijaDugmeta(rez, 1);

        }
    }

    /// <summary>
    /// With on 0 it stores arg in pom and sets the Animator bool dugmePritisnuto true; any other
    /// value clears that bool on the object named in pom, so release always targets the pressed
    /// object. A name with no matching active object animates nothing.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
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
    /// Casts from the HUD camera through the screen point, up to 30 units, and returns the hit
    /// transform's name or an empty string on a miss; Update compares these names with literal
    /// strings.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 pomMM3 = tach + Vector3.forward * 4.71f;
        Ray ra = HudCamera.ScreenPointToRay(pomMM3);
        RaycastHit hit;
        if (Physics.Raycast(ra, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
