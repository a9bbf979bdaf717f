/*
 * Switches between modal dialogs. Showing one hides every other, stops listening and waiting
 * animations, clears bubbles and, except for dialog 6, silences all sounds after a short delay.
 * UgasiDijaloge hides all of them, resets Time.timeScale to 1 and returns the 3D model to idle.
 */
using System.Collections;
using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour
{
    /// <summary>
    /// Static flag read by other screens, such as the shop's back-key handling; this class never
    /// changes it.
    /// </summary>
    public static bool aktivanDijalog = false;
    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;
    public GameObject sve3D;
    public void PrikaziDijalog(int dijalog)
    {
        if (animacije.isActiveAndEnabled)
        {
            animacije.UgasiSlushanje();
        }
        animacije.ZaustaviCekanje(1);
        bubbleKontrola.UgasiSveBubbles();
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (i == dijalog)
            {
                dijaloziSvi[i].SetActive(true);
            }
            else
            {
                dijaloziSvi[i].SetActive(false);
            }
        }
        // izuzeci koji treba da nastave sa zvukom
        if (dijalog != 6)
        {
            // Started by name, so the stop happens 0.2 s after the dialog appears rather than at
            // once.
            StartCoroutine("ZaustaviSveZvuke");
        }
    }
    private IEnumerator ZaustaviSveZvuke()
    {
        yield return new WaitForSeconds(0.2f);
        pustiZvuk.ZaustaviSveZvuke();
    }
    public void UgasiDijaloge()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            dijaloziSvi[i].SetActive(false);
        }
        // Time flow is restored to normal whenever dialogs close, whatever any dialog set.
        Time.timeScale = 1;
        if (sve3D.activeInHierarchy)
        {
            animacije.PustiIdle("gasenjeDijaloga");
        }
    }
}
