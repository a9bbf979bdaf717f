/*
 * Shows one 2D room panel at a time; PromeniSobu hides the others and an out-of-range index hides
 * all, while UgasiSve hides all.
 */
using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour
{

	public GameObject[] sobe2D;


	void UkljuciSobu (int soba)
	{

		for (int i = 0; i < sobe2D.Length; i++) {
			if (soba == i) {
				sobe2D [i].SetActive (true);
			} else {
				sobe2D [i].SetActive (false);
			}
		}
	}

	public void PromeniSobu (int soba)
	{		
		UkljuciSobu (soba);
	}

	void UgasiSveSobe ()
	{
		for (int i = 0; i < sobe2D.Length; i++) {

			sobe2D [i].SetActive (false);
			
		}


	}

	public void UgasiSve ()
	{
		UgasiSveSobe ();
	}
}
