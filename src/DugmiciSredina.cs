using UnityEngine;

/// <summary>
/// The main scene's room buttons: laid out as in the tutorial (DugmiciSredinaTut), plus the gym's
/// layout.
/// </summary>
public class DugmiciSredina : DugmiciSredinaTut
{
	/// <summary>
	/// KontrolaProtokaKrozEkrane hides the gym's ugasiUTeretatni objects right after this call, so
	/// the buttons still shown are spread over the row 0.05 s later, as the rooms wait for
	/// PodesiDugmice.
	/// </summary>
	public void PodesiDugmiceTeretana()
	{
		Invoke("RasporediVidljive", 0.05f);
	}

	void RasporediVidljive()
	{
		int broj = 0;
		for (int i = 0; i < dugmiciEnergija.Length; i++)
		{
			if (dugmiciEnergija[i].gameObject.activeInHierarchy)
			{
				broj++;
			}
		}
		// Same edges as PodesiDugmice: the outer buttons 0.57 in from the screen edges.
		float XDesno = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - 0.57f;
		float XLevo = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 0.57f;
		float razmak = broj > 1 ? (XDesno - XLevo) / (broj - 1) : 0f;
		int k = 0;
		for (int i = 0; i < dugmiciEnergija.Length; i++)
		{
			if (dugmiciEnergija[i].gameObject.activeInHierarchy)
			{
				dugmiciEnergija[i].position = new Vector3(XLevo + razmak * k, dugmiciEnergija[i].position.y, dugmiciEnergija[i].position.z);
				k++;
			}
		}
	}
}
