/*
 * Runs a modal dialog whose x, yes and no buttons are picked with 3D raycasts from HudCamera.
 * While it is enabled it sets KontrolaDijaloga.aktivanDijalog and sets Time.timeScale to 0, but
 * Update still reads input. A press records the name of the object hit and animates it down. A
 * release counts as a click only when it hits an object of the same name, and it then animates the
 * recorded object back up.
 */
using UnityEngine;

public class QuitDijalog : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaDijaloga kontrolaDijaloga;

    public KontrolaEnergija energije;
    private string pom = string.Empty;
    void Start()
    {

    }

    void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }
	// Update is called once per frame
	void Update () 
    {
        // When Komunikacija's static flag is set, Escape sends a message to the object named
        // Komunikacija, or does nothing if that object is absent. Otherwise Escape closes the
        // dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaDijaloga.UgasiDijaloge();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string posle = RaycastFunct2DCamera(Input.mousePosition);
            // A press and a release that both miss give two empty strings, which match. The click
            // sound then plays but no branch is taken.
            if (rez2dKamera == posle)
            {
                KlikNa2DObjekat(posle);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}


    private void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "YesDugme")
        {
            energije.IzlaziIzIgreSigurno();
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "NoDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
    }

    /// <summary>
    /// When on is 0, the name is stored in pom. Any other value ignores arg and releases whatever
    /// pom holds, so the release always targets the object that was pressed.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    string RaycastFunct2DCamera (Vector3 tach)
    {
        RaycastHit Hit2D;
        Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
        
        // Only 3D colliders within 30 units are found. The result is the hit transform's name, or
        // an empty string on a miss.
        if (Physics.Raycast(ray, out Hit2D, 30))
        {
            return Hit2D.transform.name;
        }
        return string.Empty;
    }
}
