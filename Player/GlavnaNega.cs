using UnityEngine;
using static Graditelj;

/// <summary>Pet care in the main rooms: the living room, kitchen, bathroom and bedroom, the pet and its needs.</summary>
public static partial class Scene
{
	static partial void GlavnaNega(GlavnaScena g)
	{
		DnevnaSoba dnevna = g.sobe2D[0].GetComponent<DnevnaSoba>();
		dnevna.tutorijalDnevnaSoba = O("tutorijalDnevnaSoba", g.sobe2D[0], typeof(TutorijalDnevnaSoba));
		KontrolaAnimacija ljubimac = g.ljubimac;
		// The pet's colliders, hit from the main camera, and the living room's toy buttons. The tail sits on the pet's right
		// side, where the rooms read it; the propeller cap is the pet's sixth hat; the pistol of the head punch shows when it plays.
		Deca(ljubimac.gameObject, "StomakKol", "GlavaKol", "UvoLevoKol", "UvoDesnoKol", "NogaLevaKol", "NogaDesnaKol");
		Transform rep = O("RepKol", ljubimac.gameObject).transform;
		rep.localPosition = new Vector3(0.5f, -1f, 0);
		dnevna.KuceRep = g.sobe2D[2].GetComponent<KupatiloSoba>().KuceRep = rep;
		PodesiAvataraKadRaste avatar = ljubimac.GetComponent<PodesiAvataraKadRaste>();
		avatar.kapeObjekti = new GameObject[18];
		for (int i = 0; i < 18; i++) avatar.kapeObjekti[i] = O(i == 5 ? "Kapa_5_Propeler" : "kapeObjekti" + i, ljubimac.gameObject);
		ljubimac.PropelerKapaAnim = O("Propeler", avatar.kapeObjekti[5]).AddComponent<Animator>();
		ljubimac.pistolj = O("Pistolj_sa_kontrolama", ljubimac.gameObject, typeof(BoxCollider));
		ljubimac.pistolj.SetActive(false);
		ljubimac.dnevnaSoba = g.sobe2D[0]; ljubimac.kuhinjaSoba = g.sobe2D[1]; ljubimac.kupatiloSoba = g.sobe2D[2]; ljubimac.spavacaSoba = g.sobe2D[3];
		Animator pas = ljubimac.avatarAnimatorKuce;
		// The rooms move the pet's head and play what they want on its own animator.
		dnevna.avatarAnim = g.sobe2D[1].GetComponent<KuhinjaSoba>().avatarAnim = g.sobe2D[2].GetComponent<KupatiloSoba>().avatarAnim = pas;
		g.sobe2D[3].GetComponent<SpavacaSoba>().avatarAnim = g.sobe2D[9].GetComponent<SviranjeSoba>().AvatarAnim = pas;
		// The pet's states whose behaviours report the end of the clip: catching the teddy, the jump for it, the
		// feather and head punch before their loops, chewing and swallowing, and the two play states. These don't go
		// back to idle on their own; the long falls (2, 3) do, after 10 s, once their shadow is back.
		Stanje(pas, "BrojAnimacije", 42, new SkriptaZaStanjeKadaUhvatiIgracku());
		Stanje(pas, "BrojAnimacije", 65, new SkriptaZaSkokNaTopPoziciji());
		Stanje(pas, "BrojAnimacije", 70, new SkriptaZaStanjeGolicanjePercetom());
		Stanje(pas, "BrojAnimacije", 69, new SkriptaZaStanjeFuunyHeadPunch());
		Stanje(pas, "BrojAnimacije", 38, new SkriptaZaStanjeZvakanja());
		Stanje(pas, "BrojAnimacije", 60, new SkriptaZaStanjeGutanja());
		Stanje(pas, "BrojAnimacije", 61, new SkriptaZaStanjeGutanja());
		Stanje(pas, "BrojAnimacije", 52, new SkriptaZaStanjaIgranja(), "52.Igranje1_c");
		Stanje(pas, "BrojAnimacije", 53, new SkriptaZaStanjaIgranja(), "53.Igranje2_c");
		// The feather's and head punch's loops (75, 76) go on until the feather stops or the pistol fires.
		foreach (int i in new[] { 42, 65, 70, 69, 38, 60, 61, 52, 53, 75, 76 }) ljubimac.niz_animacija[i].vraca_se_u_idle = false;
		Stanje(pas, "BrojAnimacije", 2, new SkriptaZaStanjeExtendedUdaracUGlavu(), "2.UdaracUGlavuExt1_c");
		Stanje(pas, "BrojAnimacije", 3, new SkriptaZaStanjeExtendedUdaracUGlavu(), "3.UdaracUGlavuExt2_c");
		ljubimac.niz_animacija[2].duzina_animacije = ljubimac.niz_animacija[3].duzina_animacije = 15;
		Deca(g.sobe2D[0], "GolickanjePercetomDugme", "FunnyHeadPunchDugme", "Lajanje");
		// The games consoles that the decor chooses from stand in the living room; a tap opens the mini games.
		PozicijePandePoSobama pozicije = Object.FindObjectOfType<PozicijePandePoSobama>();
		pozicije.konzoleGamesDnevna = new GameObject[4];
		for (int i = 0; i < 4; i++) pozicije.konzoleGamesDnevna[i] = O("GameKonzola" + i, g.sobe3D[0]);
		dnevna.perceZaGolickanje = O("PerceZaGolickanje", g.sobe2D[0]);
		// The teddy lies on the floor beside the pet, out of its reach until it is carried to the chest.
		dnevna.MedaNaPodu = O("MedaNaPodu", g.sobe2D[0]);
		dnevna.MedaNaPodu.transform.localPosition = new Vector3(1.5f, -3f, 0);

		// The kitchen's food carousel: one group per category, its foods named as KuhinjaSoba reads them,
		// the potions last; the arrows page the groups.
		KuhinjaSoba kuhinja = g.sobe2D[1].GetComponent<KuhinjaSoba>();
		kuhinja.kontrolaHrane = O("kontrolaHrane", g.sobe2D[1], typeof(KontrolaHraneNova)).GetComponent<KontrolaHraneNova>();
		var hrana = new[] { ("Drinks", 7), ("Fast", 4), ("Fruits", 2), ("Meals", 5), ("Sweet", 1), ("Veggies", 2), ("Potions", 4) };
		kuhinja.kontrolaHrane.kategorije = new GameObject[hrana.Length];
		for (int i = 0; i < hrana.Length; i++)
		{
			GameObject k = kuhinja.kontrolaHrane.kategorije[i] = O(hrana[i].Item1, kuhinja.kontrolaHrane.gameObject);
			for (int j = 0; j < hrana[i].Item2; j++) O("Hrana" + hrana[i].Item1 + j, k).transform.localPosition = new Vector3(j - 2, -3, 0);
		}
		Deca(g.sobe2D[1], "StrelicaLevoDugme", "StrelicaDesnoDugme");

		// The potion buttons of the bedroom and the sick dialog (the tired dialog's are the mini games' part).
		Deca(g.sobe2D[3], "PotionsDugme");
		Deca(g.dijalozi[18], "HealthDugme", "xDugmeHealth");
		Deca(g.sobe3D[3], "LampaCol");

		// The bathroom's door that drags, and its shower and sink that lead to the shower and tooth-brushing scenes.
		g.sobe2D[2].GetComponent<KupatiloSoba>().vrata = O("Vrata", g.sobe3D[2]).transform;
		Deca(g.sobe3D[2], "TusKabinaKolider", "UmivaoniciKolider", "BoxColiderWcSolje", "XMasSolja");
		Deca(g.sobe2D[2], "TusAnimParrent");
		g.protok.loaderZaKupanje = LoaderScene("loaderZaKupanje", g.protok.gameObject, PozicijePandePoSobama.indeksTusiranjeSceneMali);
		g.protok.loaderZaPranjeZuba = LoaderScene("loaderZaPranjeZuba", g.protok.gameObject, 13);

		// The buttons of the quit, rate, volume and update dialogs (the reward dialog's are the economy's part).
		Deca(g.dijalozi[23], "YesDugme", "NoDugme", "xDugme");
		Deca(g.dijalozi[0], "xDugme", "SadDugme", "NormalDugme", "HappyDugme");
		Deca(g.dijalozi[1], "YesDugme", "NoDugme", "xDugme");
		Deca(g.dijalozi[8], "OkDugme");
		Deca(g.dijalozi[24], "DugmeUpdateGame", "xDugmeUpdate");
	}

	/// <summary>The shower scenes (10, 21) and the tooth-brushing scene (13); both lead back to the bathroom.</summary>
	static partial void Nega(int indeks)
	{
		if (indeks != 13 && indeks != 10 && indeks != 21) return;
		Kamera("HudKamera", false);
		GameObject hud = O("HUD");
		hud.kameraZaDodir = "HudKamera";
		Duzine["KontrolaZvuka.Zvuci"] = 97;
		if (indeks == 13)
		{
			KontrolaPranjaZuba zubi = O("KontrolaPranjaZuba", typeof(KontrolaPranjaZuba)).GetComponent<KontrolaPranjaZuba>();
			zubi.LoaderZaSobuKupatilo = LoaderScene("LoaderZaSobuKupatilo", zubi.gameObject, PozicijePandePoSobama.indeksGlavneSceneMali);
			zubi.closeDugme = O("CloseDugme", hud);
			// The tutorial's meters that the brushing reports to, without the tutorial's flow.
			GameObject tut = O("Tutorijal");
			tut.SetActive(false);
			zubi.energije = O("KontrolaEnergijaTut", typeof(KontrolaEnergijaTut)).GetComponent<KontrolaEnergijaTut>();
			zubi.energije.kontrolaProtoka = O("KontrolaProtokaKrozEkraneTut", tut, typeof(KontrolaProtokaKrozEkraneTut)).GetComponent<KontrolaProtokaKrozEkraneTut>();
			Deca(hud, "Cetkica");
			// The brushing's animations and, as this scene's KontrolaAnimacija, the idle and the animations between brushings,
			// on one animator.
			zubi.animacijePranjeZuba = O("KontrolaAnimacijaPranjeZuba", typeof(KontrolaAnimacijaPranjeZubaTut)).GetComponent<KontrolaAnimacijaPranjeZubaTut>();
			KontrolaAnimacijaPranjeZuba animacija = O("KontrolaAnimacija", typeof(KontrolaAnimacijaPranjeZuba)).GetComponent<KontrolaAnimacijaPranjeZuba>();
			animacija.animatorPasPranjeZuba = zubi.animacijePranjeZuba.animatorPasPranjeZuba = PasPranjeZuba(animacija.gameObject);
			Deca(O("Usta"), "UstaKolDoleDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolGoreLevo", "UstaKolGoreDesno", "UstaKolGoreSredina");
		}
		else if (indeks == 10 || indeks == 21)
		{
			TusiranjeSoba tus = O("TusiranjeSoba", typeof(TusiranjeSoba)).GetComponent<TusiranjeSoba>();
			tus.velikoKuceTusiranje = indeks == 21;
			tus.LoaderZaSobuKupatilo = LoaderScene("LoaderZaSobuKupatilo", tus.gameObject, PozicijePandePoSobama.indeksGlavneSceneMali);
			// The pet's animator: the mood idles ask for an extended idle after two loops; the extended idles and the
			// reactions go back to idle at their end.
			tus.animacije = O("KontrolaAnimacijaTusiranje", typeof(KontrolaAnimacijaTusiranje)).GetComponent<KontrolaAnimacijaTusiranje>();
			Animator pas = tus.animacije.animatorPasTusiranje = O("PasTusiranje", typeof(AnimatorBinder)).AddComponent<Animator>();
			pas.gameObject.kameraZaDodir = "Main Camera";
			Deca(pas.gameObject, "LevoUvoColider", "DesnoUvoColider", "StomakColider", "GlavaColider");
			foreach (int i in new[] { 0, 20, 21, 23, 34 }) Stanje(pas, "BrojAnimacije", i, new SkriptaZaStanjaTusiranja { isThisStandardIdleAnim = true });
			foreach (int i in new[] { 1, 18, 22, 24, 25, 28, 33, 72 }) Stanje(pas, "BrojAnimacije", i, new SkriptaZaStanjaTusiranja { vracaSeUidle = true });
			Deca(hud, "CloseDuggme");
			GameObject kupatilo = O("Kupatilo");
			kupatilo.kameraZaDodir = "Main Camera";
			Deca(kupatilo, "Sapunce");
			// The shower head, shown once the pet is soaped; its water's particles rinse the foam.
			tus.TusCeoTransform = O("TusCeo", kupatilo).transform;
			Deca(tus.TusCeoTransform.gameObject, "TUSSS");
			tus.vodaTus = O("vodaTus", tus.TusCeoTransform.gameObject, typeof(ParticleSystem));
			// The foam prefabs and the three coins, each with the child the shower moves.
			GameObject prefabi = O("Prefabi", tus.gameObject);
			prefabi.SetActive(false);
			tus.penaPrefab = new GameObject[4];
			for (int i = 0; i < 4; i++) Deca(tus.penaPrefab[i] = O("Pena", prefabi, typeof(proveraKolizijePena)), "Model");
			Deca(tus.novcic = O("novcic", hud), "Novcic");
			Deca(tus.novcic2 = O("novcic2", hud), "Novcic");
			Deca(tus.novcic3 = O("novcic3", hud), "Novcic");
			// The coin counter, which stores the coins the shower gives.
			O("CoinsKontroler", hud, typeof(CoinsKontroler));
			Duzine["CoinsKontroler.brojCoinaTextovi"] = 1;
		}
	}

	/// <summary>The pet's animator of tooth brushing (here and in the tutorial), under the object that plays it: its
	/// reactions go back to idle at their end.</summary>
	static Animator PasPranjeZuba(GameObject roditelj)
	{
		Animator pas = O("PasPranjeZuba", roditelj).AddComponent<Animator>();
		for (int i = 2; i <= 8; i++) Stanje(pas, "IntSwitch", i, new SkriptaZaStanjaScenaPranjaZuba());
		return pas;
	}
}
