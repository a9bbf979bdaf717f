using UnityEngine;

/// <summary>
/// Snake dialogs (0 pause). DijalogPrikazan is true while a dialog or the revive screen is shown.
/// </summary>
public class KontrolaDijalogaZmija : MonoBehaviour {
	public static bool DijalogPrikazan;
	public GameObject[] dijaloziSvi;

	public void PrikaziDijalog(int dijalog)
	{
		for(int i=0;i<dijaloziSvi.Length;i++)
			dijaloziSvi[i].SetActive(i == dijalog);
		DijalogPrikazan = true;
	}

	/// <summary>
	/// Sent by a dialog (PauzaEkran) of this object when it closes.
	/// </summary>
	public void UgasioSeDijalog()
	{
		DijalogPrikazan = false;
	}
}
