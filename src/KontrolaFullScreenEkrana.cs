/*
 * Shows one full-screen panel by index after stopping listening and waiting animations and
 * clearing bubbles, and hides every other panel; UgasiSveEkrane hides all panels and clears
 * bubbles.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour
{
    public KontrolaAnimacija animacije;
    public GameObject[] ekraniFullScreen;
    public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;


	void Start () 
	{
	}

	

	

	public void UkljuciEkran(int ekran)
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        bubbleKontrola.UgasiSveBubbles();
        Debug.Log("Ukljuci Ekran" + ekran);
        for (int i = 0; i < ekraniFullScreen.Length; i++)
		{
			// An index outside ekraniFullScreen hides them all.
			if(i == ekran)
			{
				ekraniFullScreen[i].SetActive(true);
			}
			else
			{
				ekraniFullScreen[i].SetActive(false);
			}
		}
    }


	public void UgasiSveEkrane()
	{
		for(int i=0;i<ekraniFullScreen.Length;i++)
		{
			ekraniFullScreen[i].SetActive(false);
		}
        bubbleKontrola.UgasiSveBubbles();
	}


}
