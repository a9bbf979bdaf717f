using UnityEngine;

/// <summary>
/// Snake screens: 0 revive, 1 end of game. Like kontrolerEkrana, but no screen opens on Start, and a screen
/// hides all the others, 0 too, so the revive screen does not stay under the end screen.
/// </summary>
public class KontrolaEkranaZmija : kontrolerEkrana {

	void Start () {
	}

	public new void UpaliEkran(int arg)
	{
		UpaliEkran1(arg);
	}

	public void UgasiSve()
	{
		for(int i=0;i<ekrani.Length;i++)
			ekrani[i].SetActive(false);
	}
}
