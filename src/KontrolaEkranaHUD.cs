/*
 * Shows one 2D room overlay from sobe2D by index and hides the others, clearing all bubbles first;
 * UgasiSve hides every overlay.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour {

	public GameObject[] sobe2D;
	public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;

	
	private void UkljuciSobu(int soba)
	{
		bubbleKontrola.UgasiSveBubbles ();
		for(int i=0;i<sobe2D.Length;i++)
		{
			// An index outside the array leaves every room hidden.
			if(soba == i)
			{
				sobe2D[i].SetActive(true);
			}
			else
			{
				sobe2D[i].SetActive(false);
			}
		}
	}
	

	public void PromeniSobu(int soba)
	{
		bubbleKontrola.UgasiSveBubbles ();
		UkljuciSobu (soba);
	}



	private void UgasiSveSobe()
	{
		for(int i=0;i<sobe2D.Length;i++)
		{
				sobe2D[i].SetActive(false);
		}
	}

	public void UgasiSve()
	{
		UgasiSveSobe ();
	}
}
