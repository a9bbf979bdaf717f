/*
 * Lays out the bottom row of buttons evenly. OnEnable shows or hides the social buttons at slots 1
 * to 3 by PlayerPrefs keys, counts the visible buttons, gathers the active ones in order and
 * spaces them across a band of the HUD view. In landscape the band is a centered strip as wide as
 * the screen height; in portrait it is the full screen width.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour
{
    int brojDugmica;
    public Transform[] DugmiciDole;
    private Transform[] nizDugmica;

    public Camera HudCamera;
    void PodesiDugmice()
    {
        float levalevo;
        float desnaDesno;

        if (Screen.width > Screen.height)
        {

            levalevo = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 - Screen.height / 2, 0, 0)).x;

            desnaDesno = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + Screen.height / 2, 0, 0)).x;
        }
        else
        {
            levalevo = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

            desnaDesno = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

        }

        // Each button gets an equal slot and sits at its centre; for example, a band from -3 to 3
        // with 4 buttons gives sir 1.5 and x at -2.25, -0.75, 0.75 and 2.25.
        float sir = (desnaDesno - levalevo) / nizDugmica.Length;

        for (int i = 0; i < nizDugmica.Length; i++)
        {
            nizDugmica[i].transform.position = new Vector3(levalevo + sir / 2 + i * sir, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
        }
    }

    void DodajDugmiceUNiz()
    {
        // The array is sized from brojDugmica, not from a count of active objects, so exactly that
        // many entries of DugmiciDole must be active for the fill to match.
        nizDugmica = new Transform[brojDugmica];
        int k = 0;
        for (int i = 0; i < DugmiciDole.Length; i++)
        {
            if (DugmiciDole[i].gameObject.activeInHierarchy)
            {
                nizDugmica[k] = DugmiciDole[i];
                k++;
            }
        }

        PodesiDugmice();

    }


    void OnEnable()
    {
        brojDugmica = 0;

        if (PlayerPrefs.HasKey("ImaInstagram"))
        {
            brojDugmica++;
            DugmiciDole[1].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[1].gameObject.SetActive(false);
        }

        if (PlayerPrefs.HasKey("ImaTwitter"))
        {
            brojDugmica++;
            DugmiciDole[2].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.HasKey("ImaFacebook"))
        {
            brojDugmica++;
            DugmiciDole[3].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[3].gameObject.SetActive(false);
        }
        // Adds two for the buttons not governed by the social keys; with all three keys present
        // the row holds five.
        brojDugmica += 2;

        DodajDugmiceUNiz();


    }

}
