/*
 * Shows one speech bubble out of the bubbles array and hides the rest, first blocking and stopping
 * the pet's listening animation.
 */
using UnityEngine;

public class KontrolaBubbles : MonoBehaviour
{
    public GameObject[] bubbles;
    public KontrolaAnimacija animacije;
    public void UpaliBubble(int arg)
    {
        animacije.BlokirajSlusanjeZbogZvuka();
        animacije.UgasiSlushanje();
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
        // arg must be a valid index into bubbles; every other bubble was hidden first, so exactly
        // one stays active.
        bubbles[arg].SetActive(true);
    }
    public void UgasiSveBubbles()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }
}
