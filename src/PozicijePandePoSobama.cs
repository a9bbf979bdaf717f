using UnityEngine;

/// <summary>
/// The main scenes' twin of PozicijePandePoSobamaTut: applies the saved decor and styling on Start
/// as the tutorial does, and holds the pet and camera placement per room and growth stage, the scene
/// indices of the small and the big pet, and the counts of new items for the red badges.
/// </summary>
public class PozicijePandePoSobama : PozicijePandePoSobamaTut
{
	public static int indeksGlavneSceneMali = 1;
	public static int indeksGlavneSceneVeliki = 18;
	public static int indeksTusiranjeSceneMali = 10;
	public static int indeksTusiranjeSceneVeliki = 21;
	public static int indeksMedjusceneRast = 19;
	public static int indeksMedjusceneSmanjivanje = 20;

	// The placement is measured in the scenes. These are plain values: model, anchors and camera at
	// the room's origin, unturned, unscaled, with a 60 degree field of view.
	public static Vector3
		PozKamereDnevnaSobaMaliPas, PozKamereGitaraSobaMaliPas, PozKamereKuhinjaSobaMaliPas,
		PozKamereKupatiloSobaMaliPas, PozKamereSpavacaSobaMaliPas, PozMalogPsaDnevnaSoba,
		PozMalogPsaGitaraSoba, PozMalogPsaKuhinjaSoba, PozMalogPsaKupatiloPisa, PozMalogPsaKupatiloSoba,
		PozMalogPsaSpavacaSoba, PozMalogPsaTusiranjeSoba, PozVelikogPsaKuhinjaSoba,
		PozVelikogPsaKupatiloPisa, PozVelikogPsaSpavacaSoba, PozVelikogPsaTusiranjeSoba,
		RotacijaKamereDnevnaSobaMaliPas, RotacijaKamereGitaraSobaMaliPas, RotacijaKamereKuhinjaSobaMaliPas,
		RotacijaKamereKupatiloSobaMaliPas, RotacijaKamereSpavacaSobaMaliPas, RotacijaMalogPsaGitaraSoba,
		RotacijaMalogPsaSpavacaSoba, RotacijaMalogPsaTusiranjeSoba, pozicijaGrudiDnevnaSobaAdult,
		pozicijaGrudiDnevnaSobaBaby, pozicijaGrudiDnevnaSobaKid, pozicijaGrudiDnevnaSobaStudent,
		pozicijaGrudiDnevnaSobaTeen, pozicijaGrudiDnevnaSobaTodller, pozicijaUstaDnevnaSobaBaby,
		pozicijaUstaDnevnaSobaKid, pozicijaUstaDnevnaSobaTodller, pozicijaUstaDnevnaSobaVeliki,
		pozicijaUstaDnevnaSobaVelikiAdult, pozicijaUstaDnevnaSobaVelikiStudent,
		pozicijaUstaKuhinjaSobaBaby, pozicijaUstaKuhinjaSobaKid, pozicijaUstaKuhinjaSobaTodller,
		pozicijaUstaKuhinjaSobaVeliki, pozicijaUstaKuhinjaSobaVelikiAdult,
		pozicijaUstaKuhinjaSobaVelikiStudent, pozicijaUstaKupatiloSobaBaby, pozicijaUstaKupatiloSobaKid,
		pozicijaUstaKupatiloSobaTodller, pozicijaUstaKupatiloSobaVeliki, pozicijaUstaSobaTusiranjeBaby,
		pozicijaUstaSobaTusiranjeKid, pozicijaUstaSobaTusiranjeTodller, pozicijaUstaSpavacaSobaBaby,
		pozicijaUstaSpavacaSobaKid, pozicijaUstaSpavacaSobaTodller;
	public static Vector3
		ScaleMalogPsaDnevnaSobaBaby = Vector3.one, ScaleMalogPsaDnevnaSobaKid = Vector3.one,
		ScaleMalogPsaDnevnaSobaTodller = Vector3.one, ScaleMalogPsaGitaraSobaBaby = Vector3.one,
		ScaleMalogPsaGitaraSobaKid = Vector3.one, ScaleMalogPsaGitaraSobaTodller = Vector3.one,
		ScaleMalogPsaKuhinjaSobaBaby = Vector3.one, ScaleMalogPsaKuhinjaSobaKid = Vector3.one,
		ScaleMalogPsaKuhinjaSobaTodller = Vector3.one, ScaleMalogPsaKupatiloPisa = Vector3.one,
		ScaleMalogPsaKupatiloSobaBaby = Vector3.one, ScaleMalogPsaKupatiloSobaKid = Vector3.one,
		ScaleMalogPsaKupatiloSobaTodller = Vector3.one, ScaleMalogPsaSpavacaSobaBaby = Vector3.one,
		ScaleMalogPsaSpavacaSobaKid = Vector3.one, ScaleMalogPsaSpavacaSobaTodller = Vector3.one,
		ScaleMalogPsaTusiranjeSobaBaby = Vector3.one, ScaleMalogPsaTusiranjeSobaKid = Vector3.one,
		ScaleMalogPsaTusiranjeSobaTodller = Vector3.one, ScaleVelikogPsaDnevnaSobaAdult = Vector3.one,
		ScaleVelikogPsaDnevnaSobaStudent = Vector3.one, ScaleVelikogPsaDnevnaSobaTeen = Vector3.one,
		ScaleVelikogPsaKuhinjaSobaAdult = Vector3.one, ScaleVelikogPsaKuhinjaSobaStudent = Vector3.one,
		ScaleVelikogPsaKuhinjaSobaTeeen = Vector3.one, ScaleVelikogPsaKupatiloPisa = Vector3.one,
		ScaleVelikogPsaKupatiloSobaAdult = Vector3.one, ScaleVelikogPsaKupatiloSobaStudent = Vector3.one,
		ScaleVelikogPsaKupatiloSobaTeen = Vector3.one, ScaleVelikogPsaSpavacaSobaAdult = Vector3.one,
		ScaleVelikogPsaSpavacaSobaStudent = Vector3.one, ScaleVelikogPsaSpavacaSobaTeen = Vector3.one,
		ScaleVelikogPsaTusiranjeSobaAdult = Vector3.one, ScaleVelikogPsaTusiranjeSobaStudent = Vector3.one,
		ScaleVelikogPsaTusiranjeSobaTeen = Vector3.one;
	public static float
		fieldOfViewKamereDnevnaSobaMaliPas = 60f, fieldOfViewKamereGitaraSobaMaliPas = 60f,
		fieldOfViewKamereKuhinjaSobaMaliPas = 60f, fieldOfViewKamereKupatiloSobaMaliPas = 60f,
		fieldOfViewKamereSpavacaSobaMaliPas = 60f;

	/// <summary>
	/// Growth stages 1-3 (VelicinaPande) use the small model's main scene, 4-6 the big one's.
	/// </summary>
	public static int vratiIndeksZaUcitavanjeScene_Glavna()
	{
		return PlayerPrefs.GetInt("VelicinaPande", 1) < 4 ? indeksGlavneSceneMali : indeksGlavneSceneVeliki;
	}

	public static int vratiIndeksZaUcitavanjeScene_Tusiranje()
	{
		return PlayerPrefs.GetInt("VelicinaPande", 1) < 4 ? indeksTusiranjeSceneMali : indeksTusiranjeSceneVeliki;
	}

	/// <summary>
	/// When the loaded main scene no longer fits the size, loads the transition scene of growing
	/// (to the big model) or of shrinking (to the small one), which then loads that main scene.
	/// </summary>
	public static void UcitajScenuZaMaLogIliVelikogModelaPoPotrebi()
	{
		int glavna = vratiIndeksZaUcitavanjeScene_Glavna();
		if (Application.loadedLevel != glavna)
		{
			Application.LoadLevel(glavna == indeksGlavneSceneVeliki ? indeksMedjusceneRast : indeksMedjusceneSmanjivanje);
		}
	}

	// A new item's key is its group name plus its index ("OutfitiNove5", as Komunikacija sets on
	// purchase). The groups are named as in Komunikacija and LevelKontroler.KljuceviBesplatneStvari.
	public int VratiNoveStvariDressUp()
	{
		return PrebrojNove("KapeNove", "NaocareNove", "BradeBrkoviNove", "OdelaNovi", "OutfitiNove");
	}

	public int VratiNoveStvariDecorDnevna()
	{
		return PrebrojNove("ZidoviDnevna", "KonzoleGames", "KonzoleVezbanje");
	}

	public int VratiNoveStvariDecorKuhinja()
	{
		return PrebrojNove("ZidoviKuhinja", "StoloviKuhinja", "FrizideriKuhinja", "ProzoriKuhinja");
	}

	public int VratiNoveStvariDecorKupatilo()
	{
		return PrebrojNove("ZidoviKupatilo", "OgledaloKupatilo", "TepisiKupatilo", "PodoviKupatilo", "ZavesaKupatilo");
	}

	public int VratiNoveStvariDecorSpavaca()
	{
		return PrebrojNove("ZidoviSpavaca", "PosteljinaSpavaca", "LampeSpavaca", "KrevetSpavaca");
	}

	/// <summary>
	/// Counts the keys set for items 0-29 of the groups (the longest dress-up list has 22).
	/// </summary>
	int PrebrojNove(params string[] grupe)
	{
		int broj = 0;
		foreach (string grupa in grupe)
		{
			for (int i = 0; i < 30; i++)
			{
				if (PlayerPrefs.HasKey(grupa + i))
				{
					broj++;
				}
			}
		}
		return broj;
	}
}
