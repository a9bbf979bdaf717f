using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Save slots of the pet's progress, on the object "SaveGame" of the main rooms scene.
/// SaveGameEkran sends Save(slot) and LoadGameEkran sends Load(slot). A slot holds the packed
/// progress in its cloud copy (GPlaySkripta.PutanjaOblaka) and the labels those screens show.
/// </summary>
public class SaveGame : MonoBehaviour
{
	/// <summary>
	/// Writes the progress to the slot's cloud copy, then the labels; the settings flow shows the
	/// saved or the error dialog.
	/// </summary>
	public void Save(int slot)
	{
		try
		{
			File.WriteAllText(GPlaySkripta.PutanjaOblaka(slot), Zapakuj());
		}
		catch (System.Exception)
		{
			GPlaySkripta.JaviProtoku("GreskaUSnimanjuNaClaud");
			return;
		}
		PlayerPrefs.SetString("imeUredjaja" + slot, SystemInfo.deviceName);
		PlayerPrefs.SetString("VremeCuvanja" + slot, SaveGameEkran.vremeCuvanja);
		PlayerPrefs.SetString("TrenutniLevelZaLoadSave" + slot, LevelKontroler.level.ToString());
		PlayerPrefs.SetString("brojKoinaZaLoadSave" + slot, CoinsKontroler.brojKoina.ToString());
		PlayerPrefs.Save();
		if (GameObject.Find("14SaveGameEkran") != null)
			GameObject.Find("14SaveGameEkran").SendMessage("OsveziEkran");
		GPlaySkripta.JaviProtoku("UspesnoSnimljenoNaClaud");
	}

	public void Load(int slot)
	{
		if (!File.Exists(GPlaySkripta.PutanjaOblaka(slot)))
			return;
		Raspakuj(File.ReadAllText(GPlaySkripta.PutanjaOblaka(slot)));
		UcitajGlavnuScenu();
	}

	/// <summary>
	/// The int keys of the progress: level, points, coins, size, meters, what the pet wears and the
	/// colours of it, and the decor of the four rooms.
	/// </summary>
	static List<string> CeliKljucevi()
	{
		List<string> kljucevi = new List<string> { "TrenutniLevel", "TrenutniPoeni", "brojKoina", "VelicinaPande",
			"EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba",
			"trenutnaVrednostZdravlja", "trenutnaVrednostCistoce", "trenutnaVrednostCistoceZuba" };
		kljucevi.AddRange(DressUpSoba.kljucevi);
		kljucevi.AddRange(DecorDnevnaSoba.kljucevi);
		kljucevi.AddRange(DecorKuhinjaSoba.kljucevi);
		kljucevi.AddRange(DecorKupatiloSoba.kljucevi);
		kljucevi.AddRange(DecorSpavacaSoba.kljucevi);
		DodajBrojeve(kljucevi, DressUpSoba.kljuceviBoja);
		return kljucevi;
	}

	/// <summary>
	/// The text keys of the progress: the name, the potions and the bought dress-up elements.
	/// </summary>
	static List<string> TekstKljucevi()
	{
		List<string> kljucevi = new List<string> { "imePande", "kolicinaNamirnicaPotions" };
		DodajBrojeve(kljucevi, DressUpSoba.kljuceviKupljen);
		return kljucevi;
	}

	/// <summary>
	/// Adds prefix + n for every element n of each dress-up category that has a prefix.
	/// </summary>
	static void DodajBrojeve(List<string> kljucevi, string[] prefiksi)
	{
		for (int i = 0; i < prefiksi.Length; i++)
			if (prefiksi[i] != null)
				for (int n = 0; n < DressUpSoba.leveli[i].Length; n++)
					kljucevi.Add(prefiksi[i] + n);
	}

	/// <summary>
	/// The progress keys that exist, one "key TAB value" a line. The meters are first written from
	/// KontrolaEnergija, which keeps them in PlayerPrefs only from the last exit.
	/// </summary>
	static string Zapakuj()
	{
		GameObject energija = GameObject.Find("KontrolaEnergija");
		if (energija != null)
			energija.GetComponent<KontrolaEnergija>().SacuvajEnergije();

		string paket = string.Empty;
		foreach (string kljuc in CeliKljucevi())
			if (PlayerPrefs.HasKey(kljuc))
				paket += kljuc + "\t" + PlayerPrefs.GetInt(kljuc) + "\n";
		foreach (string kljuc in TekstKljucevi())
			if (PlayerPrefs.HasKey(kljuc))
				paket += kljuc + "\t" + PlayerPrefs.GetString(kljuc) + "\n";
		return paket;
	}

	/// <summary>
	/// Puts packed progress back. An int key missing from the pack is deleted, so its default comes
	/// back; the name, potions and purchases are only set, never taken away.
	/// </summary>
	static void Raspakuj(string paket)
	{
		Dictionary<string, string> vrednosti = new Dictionary<string, string>();
		foreach (string red in paket.Split('\n'))
			if (red.IndexOf('\t') > 0)
				vrednosti[red.Substring(0, red.IndexOf('\t'))] = red.Substring(red.IndexOf('\t') + 1);

		foreach (string kljuc in CeliKljucevi())
		{
			if (vrednosti.ContainsKey(kljuc))
				PlayerPrefs.SetInt(kljuc, int.Parse(vrednosti[kljuc]));
			else
				PlayerPrefs.DeleteKey(kljuc);
		}
		foreach (string kljuc in TekstKljucevi())
			if (vrednosti.ContainsKey(kljuc))
				PlayerPrefs.SetString(kljuc, vrednosti[kljuc]);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reloads the room scene through the loader scene 12, so every script reads the loaded
	/// progress. mozeDisable stops KontrolaEnergija from writing the old meters over it while the
	/// scene unloads; KontrolaProtokaKrozEkrane sets it back.
	/// </summary>
	static void UcitajGlavnuScenu()
	{
		Komunikacija.mozeDisable = false;
		MedjuScenaLoader.sceneForLoadMedjuscena = PozicijePandePoSobama.vratiIndeksZaUcitavanjeScene_Glavna();
		Application.LoadLevel(12);
	}
}
