using System;
using System.Collections.Generic;
using UnityEngine;
using static Graditelj;

/// <summary>
/// The scene table ("build settings"): each build index with its name and root objects, named as the
/// scripts look them up. Fields the scripts need from the inspector are set here in their plainest working
/// form; the rest is filled by Graditelj.Popuni.
/// </summary>
public static partial class Scene
{
	/// <summary>The hosts the scripts name; the STANDIN_SERVER setting points them at this machine.</summary>
	public static readonly string[] Hostovi = { "newsletter.example", "minigames.example" };

	public static readonly Dictionary<int, string> Imena = new Dictionary<int, string>
	{
		{ 0, "Pocetak" }, { 1, "GlavnaMali" }, { 2, "JellySmash" }, { 3, "Flappy" }, { 4, "IksOks" }, { 5, "Spikes" },
		{ 6, "Zmija" }, { 7, "WatchOut" }, { 8, "Jumping" }, { 9, "Majmuni" }, { 10, "TusiranjeMali" }, { 11, "Tutorijal" },
		{ 12, "MedjuScena" }, { 13, "PranjeZuba" }, { 14, "RedHands" }, { 15, "CatchThePuppy" }, { 16, "Bojanke" },
		{ 17, "Intro" }, { 18, "GlavnaVeliki" }, { 19, "MedjuscenaRast" }, { 20, "MedjuscenaSmanjivanje" }, { 21, "TusiranjeVeliki" },
	};

	/// <summary>Builds scene `indeks` and fills its inspector fields; returns its name.</summary>
	public static string Izgradi(int indeks)
	{
		if (!Imena.ContainsKey(indeks)) throw new ArgumentException("Scene " + indeks + " is not in the build settings.");
		Duzine.Clear();
		switch (indeks)
		{
			case 0: Pocetak(); break;
			case 1: case 18: Glavna(indeks); break;
			case 12: O("MedjuScenaLoader", typeof(MedjuScenaLoader)); break;
			case 17: Intro(); break;
			case 11: Kamera("Main Camera", true); Tutorijal(); break;
			case 16: Kamera("Main Camera", true); Bojanke(); break;
			case 10: case 21: case 13: case 19: case 20: Kamera("Main Camera", true); Nega(indeks); Rast(indeks); break;
			default: Kamera("Main Camera", true); MiniIgra(indeks); break;
		}
		Popuni(indeks);
		return Imena[indeks];
	}

	/// <summary>Scene 0: the bridge to the device. Komunikacija stays for the whole run, with the objects every scene looks up.</summary>
	static void Pocetak()
	{
		Kamera("Main Camera", true);
		GameObject kom = O("Komunikacija", typeof(Komunikacija), typeof(jsonTest));
		Komunikacija k = kom.GetComponent<Komunikacija>();
		k.xmlObjekat = O("xmlObjekat", typeof(xmlParserPrvaScena));
		k.xmlObjekat.SetActive(false);
		k.loader = LoaderScene("loader", null, PozicijePandePoSobama.indeksGlavneSceneMali);
		Duzine["xmlParserPrvaScena.Tekstovi"] = 6;
		O("brojacAchivement", kom, typeof(AchCounter));
		k.saljiSkor = O("GooglePlay", kom, typeof(GPlaySkripta)).GetComponent<GPlaySkripta>();
	}

	static void Intro()
	{
		Kamera("Main Camera", true);
		O("Intro", typeof(global::Intro));
	}

	// The other scenes, each added by its area of the game: the tutorial (11), the colouring pages (16),
	// the shower (10, 21) and tooth-brushing (13) scenes, the grow and shrink scenes (19, 20), the mini games.
	static partial void Tutorijal();
	static partial void Bojanke();
	static partial void Nega(int indeks);
	static partial void Rast(int indeks);
	static partial void MiniIgra(int indeks);
}
