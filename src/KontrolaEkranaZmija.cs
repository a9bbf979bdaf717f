using UnityEngine;

/// <summary>
/// Snake screens: 0 revive, 1 end of game. A screen hides all the others, 0 too, so the revive screen does
/// not stay under the end screen.
/// </summary>
public class KontrolaEkranaZmija : MonoBehaviour {
	public GameObject[] ekrani;

	public void UpaliEkran(int arg)
	{
		UgasiSve();
		ekrani[arg].SetActive(true);
	}

	public void UgasiSve()
	{
		for(int i=0;i<ekrani.Length;i++)
			ekrani[i].SetActive(false);
	}
}
