/*
 * Takes a screenshot and saves it as a numbered PNG under persistentDataPath/MyTalkingPanda, then
 * shows it on SlikanaSlika1. Slikaj starts the ScreenShot coroutine, and mozeSlika lets only one
 * capture run at a time. The coroutine hides the UI objects, picks the first unused number
 * starting after the PlayerPrefs "brojka" counter, and calls Application.CaptureScreenshot. It
 * polls until the file exists, restores the UI, loads the PNG into the material and ends with
 * kontrolaProtoka.UpaliShare. The static odnosShareSlika aspect ratio is also read by
 * ShareSlikeEkran to scale its quads.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShotKontroler : MonoBehaviour {

    public GameObject zajednickoZaSobe;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject Kamera;
    private string putanja;
    public  KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Width divided by height of the screen at the last capture or scale call. It is 0 until one
    /// of them runs. Example: 1920x1080 gives about 1.78.
    /// </summary>
    public static float odnosShareSlika = 0;
    public GameObject potionDugmeSpavaca;
    public GameObject potionDugmeKuhinja;
    public GameObject[] DugmiciDnevnaZagasenje;
    /// <summary>
    /// While false, Slikaj does nothing; ScreenShot sets it back to true only after the image is
    /// loaded.
    /// </summary>
    private bool mozeSlika = true;

	void Start () {
        if (!Directory.Exists(Application.persistentDataPath + "/MyTalkingPanda"))
            Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingPanda");
	}
    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");

        }
    }

    public void PodesiScaleSlike()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;
        // Height is fixed at 6 and width follows the screen ratio; e.g. 1280x720 gives an x scale
        // of about 10.67.
        slika.transform.localScale = new Vector3(6f * odnosShareSlika, 6f, 0.1f);
    }
    IEnumerator ScreenShot()
    {

        odnosShareSlika = (float)Screen.width / (float)Screen.height;
        yield return new WaitForEndOfFrame();
        int brojka=0;
        if(PlayerPrefs.HasKey("brojka"))
            brojka = PlayerPrefs.GetInt("brojka");
        else
            brojka = 0;
        // Starts one past the stored counter, and the loop below skips taken numbers. Example:
        // stored 3 with Photo04.png present gives 5. The name is "Photo0" plus the number, so 12
        // becomes Photo012.png.
        brojka++;
        Kamera.SetActive(true);
        zajednickoZaSobe.SetActive(false);
        potionDugmeSpavaca.SetActive(false);
        potionDugmeKuhinja.SetActive(false);
        for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
        {
            DugmiciDnevnaZagasenje[i].SetActive(false);
        }
        while (File.Exists(Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        // Saved so that ShareSlikeEkran starts its search from this number.
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";
        Debug.Log(putanja);
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if(Screen.width < 800)
            Application.CaptureScreenshot("/MyTalkingPanda/Photo0" + brojka.ToString() + ".png", 1);
        else
			Application.CaptureScreenshot("/MyTalkingPanda/Photo0" + brojka.ToString() + ".png", 1);
        
        // The capture file appears later, so the loop checks every two frames; mozeSlika stays
        // false until it exits.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);
        string put = string.Empty;
        put = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";
		// Passes the new file path to the Komunikacija object through SendMessage
		// "OsveziGaleriju", if that object exists.
		if(GameObject.Find("Komunikacija") != null)
				GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
        Kamera.SetActive(true);
        zajednickoZaSobe.SetActive(true);
        potionDugmeSpavaca.SetActive(true);
        potionDugmeKuhinja.SetActive(true);
        for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
        {
            DugmiciDnevnaZagasenje[i].SetActive(true);
        }
        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size is only initial; LoadImage resizes the texture to the PNG's dimensions.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);

            int sirina = tex.width;
            int visina = tex.height;
           

            slika.transform.localScale = new Vector3(6f * odnosShareSlika, 6f, 0.1f);
            SlikanaSlika1.mainTexture = tex;
        }

        
        // Captures are allowed again before control passes to the share screen.
        mozeSlika = true;

        kontrolaProtoka.UpaliShare();
        }
}
