using UnityEngine;

/// <summary>
/// Tooth brushing of the main game, in its own scene: the tutorial's brushing
/// (KontrolaPranjaZubaTut2) and the way back to the main scene's bathroom.
/// </summary>
public class KontrolaPranjaZuba : KontrolaPranjaZubaTut2
{
	public GameObject LoaderZaSobuKupatilo;

	/// <summary>
	/// Escape (after an open Chartboost) or CloseDugme leave the scene.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if (Input.GetKeyUp(KeyCode.Escape) && Komunikacija.Chartboost)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		else if (Input.GetKeyUp(KeyCode.Escape) || (Input.GetMouseButtonUp(0) && RaycastFunct2DCamera(Input.mousePosition) == "CloseDugme"))
		{
			UpaliKupatiloSobu();
		}
	}

	/// <summary>
	/// KontrolaAnimacijaPranjeZuba's idle calls this once the teeth are clean: the sparkle, and the
	/// washed-teeth reaction with its sound.
	/// </summary>
	public void PrikaziDaSuCistiZubiIPustiZvuk()
	{
		efekatKadOpereZube.SetActive(true);
		animacijePranjeZuba.OpraoZube();
	}

	/// <summary>
	/// Clean teeth are saved as KontrolaEnergija.OpraniZubi saves them (25, and 25 points only when
	/// below 22), the points as TusiranjeSoba saves the shower's. The key makes the main scene open
	/// in the bathroom, and the loader takes the player there.
	/// </summary>
	void UpaliKupatiloSobu()
	{
		if (DaLiJeZavrsioPranjeZuba() && PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20) < 22)
		{
			PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 25);
			PlayerPrefs.SetInt("TrenutniPoeni", PlayerPrefs.GetInt("TrenutniPoeni") + 25);
		}
		PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba", "ttttt");
		LoaderZaSobuKupatilo.SetActive(true);
	}
}
