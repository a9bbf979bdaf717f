/*
 * Builds the settings area's objects: the named buttons of the settings, how-to, legal, privacy
 * and credits screens, the language screen's 26 flags, and the load and save screens with ten
 * slots each and a confirm dialog. It also records array lengths in Duzine, which Popuni reads
 * when it fills script arrays that are still empty, so these entries must be in place before
 * Popuni runs.
 */
using UnityEngine;
using static Graditelj;

/// <summary>The settings part of the main scene: settings, language, legal, privacy, credits, how-to, the save slots and their dialogs.</summary>
public static partial class Scene
{
	static partial void GlavnaPodesavanja(GlavnaScena g)
	{
		GameObject[] e = g.ekrani;
		Deca(e[0], "xSettingsDugme", "ZvuciDugme", "WidgetDugme", "NotifikacijeDugme", "JezikDugme", "LegalAndSupportDugme", "HowToDugme", "MoreGamesDugme", "SaveDugme");
		e[0].GetComponent<SettingsEkran>().loadDugme = O("LoadDugme", e[0]);
		Deca(e[1], "xDugmeHowToPlay", "TutorijalDugme");
		Deca(e[5], "xDugmeLegalAndSupport", "ContactDugme", "PrivacyDugme", "CreditsDugme", "FAQDugme");
		Deca(e[10], "xDugmePrivacy", "AdMob", "Facebook", "Chartboost", "MoPub", "Flurry", "MailUs", "MobileCore");
		Deca(e[11], "xDugmeCredits");
		JezikEkran jezik = e[8].GetComponent<JezikEkran>();
		jezik.zastaveDrzava = new GameObject[26];
		for (int i = 0; i < 26; i++) jezik.zastaveDrzava[i] = O("JezikDugme" + i, e[8]);
		Deca(e[8], "xDugme");

		// The slot screens: filled slots Dugme1..10, empty ones EmptyDugme1..10, and the dialog each opens.
		LoadGameEkran load = e[13].GetComponent<LoadGameEkran>();
		SaveGameEkran save = e[14].GetComponent<SaveGameEkran>();
		Deca(e[13], "xAboutDugme");
		Deca(e[14], "xAboutDugme");
		load.Slotovi = new GameObject[10];
		save.Slotovi = new GameObject[10];
		save.SlotoviPrazni = new GameObject[10];
		// Slot i of each array is button Dugme(i+1), so index 0 is Dugme1; the save screen's
		// empty-slot buttons start hidden.
		for (int i = 0; i < 10; i++)
		{
			load.Slotovi[i] = O("Dugme" + (i + 1), e[13]);
			save.Slotovi[i] = O("Dugme" + (i + 1), e[14]);
			save.SlotoviPrazni[i] = O("EmptyDugme" + (i + 1), e[14]);
			save.SlotoviPrazni[i].SetActive(false);
		}
		load.LoadDijalog = O("AreYouSureToLoad", e[13], typeof(AreYouSureToLoad));
		save.OverWriteDijalog = O("OverWriteDijalog", e[14], typeof(OverWriteDijalog));
		foreach (GameObject d in new[] { load.LoadDijalog, save.OverWriteDijalog })
		{
			Deca(d, "YesDugme", "NoDugme", "xDugme");
			d.SetActive(false);
		}
		// Each screen's four per-slot info arrays get ten entries, one for each of the ten slots
		// above.
		foreach (string polje in new[] { "imenaUredjaja", "level", "brojKoina", "vreme" })
			Duzine["LoadGameEkran." + polje] = Duzine["SaveGameEkran." + polje] = 10;
		// Dialogs 14, 15 and 16 each get a close button and an OK button.
		for (int i = 14; i < 17; i++) Deca(g.dijalozi[i], "xDugme", "OKDugme");
		Duzine["SettingsEkran.zastaveDrzava"] = 26;
		Duzine["JezikEkran.okvirIkonica"] = 26;
	}
}
