using UnityEngine;
using static Graditelj;

/// <summary>The economy's part of the main scene: coins, the fridge, the coin shop, the store screens and dialogs, subscribe.</summary>
public static partial class Scene
{
	/// <summary>ShopZaCoinsEkran.Dugmici by index, named as its taps test them (10 is not used).</summary>
	static readonly string[] DugmiciShopa = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item4Tweet",
		"item5FollowTwitter", "item6Share", "item7FollowVK", "item8YouTube", "item9PlayGames", "item10", "item11InApp", "item12SpecilaOffer",
		"item13Restore", "item14Subscribe", "pile_of_coins_dog2", "chest_of_coins_dog2", "double_coins_dog2" };

	static partial void GlavnaEkonomija(GlavnaScena g)
	{
		// The coin shop (screen 6): its buttons, one slot each.
		ShopZaCoinsEkran shop = g.ekrani[6].GetComponent<ShopZaCoinsEkran>();
		shop.Dugmici = System.Array.ConvertAll(DugmiciShopa, ime => O(ime, g.ekrani[6]).transform);
		shop.PozicijeDugmica = new Vector3[DugmiciShopa.Length];
		Deca(g.ekrani[6], "xDugme");
		Duzine["ShopZaCoinsEkran.ceneInapovaTXT"] = 5;

		// The fridge (screen 9): potions 0-3 to buy, each falling into the basket.
		Frizider7Potions frizider = g.ekrani[9].GetComponent<Frizider7Potions>();
		Deca(g.ekrani[9], "Hrana0", "Hrana1", "Hrana2", "Hrana3", "xDugme", "CoinsHolderDugme");
		frizider.holderZaKupljenuHranu = O("HolderKorpa", g.ekrani[9], typeof(HolderKorpa)).transform;
		frizider.hraneKojePadaju = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			frizider.hraneKojePadaju[i] = O("Hrana" + i, typeof(PadajPotion));
			Engine.NapraviSablon("Hrana" + i, frizider.hraneKojePadaju[i]);
		}
		frizider.notCoinsDijalog = g.dijalozi[3];
		foreach (string niz in new[] { "ceneProizvoda", "ceneProizvodaIza", "hraneZaPozicije" }) Duzine["Frizider7Potions." + niz] = 4;
		KuhinjaSoba kuhinja = g.sobe2D[1].GetComponent<KuhinjaSoba>();
		if (kuhinja.friziderDugme == null) kuhinja.friziderDugme = O("PotionsDugme", g.sobe2D[1]);

		// The coins stay counted and saved while a full screen hides the rooms' HUD; the count shows on the coin holder.
		GameObject koini = GameObject.Find("CoinsKontroler");
		koini.transform.SetParent(g.hud.transform, false);
		koini.GetComponent<CoinsKontroler>().brojCoinaTextovi = new[] { O("brojCoinaTextovi0", g.zajednicko.transform.Find("CoinsHolderDugme").gameObject).AddComponent<TextMesh>() };

		// The living-room chest (two looks) offering a video for coins.
		DnevnaSoba dnevna = g.sobe2D[0].GetComponent<DnevnaSoba>();
		dnevna.kovceg = O("KovcegCeoDugme", g.sobe2D[0]);
		dnevna.kovceg1 = O("kovceg1", dnevna.kovceg);
		dnevna.kovceg2 = O("kovceg2", dnevna.kovceg);
		dnevna.kovceg.SetActive(false);

		// The special offer's button with its countdown (LevelKontroler), inside the holders the rooms show (the bathroom has its own).
		g.protok.discountDugme = O("DiscountHolder", g.zajednicko);
		g.protok.discountDugmeKupatilo = O("DiscountHolderKupatilo", g.sobe2D[2]);
		g.level.specialOfferDugme = O("DiscountDugme", g.protok.discountDugme);
		g.level.specialOfferDugmeKupatilo = O("DiscountDugme", g.protok.discountDugmeKupatilo);
		g.level.vreme = O("vreme", g.level.specialOfferDugme).AddComponent<TextMesh>();
		g.level.vremeKupatilo = O("vremeKupatilo", g.level.specialOfferDugmeKupatilo).AddComponent<TextMesh>();
		g.level.vreme2 = O("vreme2", g.ekrani[18]).AddComponent<TextMesh>();
		g.level.specialOfferDugme.SetActive(false);
		g.level.specialOfferDugmeKupatilo.SetActive(false);

		// The full game (15) and the special offer (18): the outfits they cycle on the pet.
		Deca(g.ekrani[15], "xDugmeBuyFullGame", "BuyFullGameDugme");
		// The living room's decor screen opens the full-game screen, which comes back to it.
		Deca(g.sobe2D[4], "FullGameDugme");
		Deca(g.ekrani[18], "xDugmeBuyFullGame", "BuySpecialDugme");
		foreach (string klasa in new[] { "BuyFullGameEkran.", "SpecialOfferDijalog." })
			foreach (string niz in new[] { "OutFit", "Naocare", "Kape", "Kostimi", "BradeBrkovi" }) Duzine[klasa + niz] = 2;

		// Subscribe (19): the name and e-mail fields and the send button.
		Deca(g.ekrani[19], "NameDugme", "EmailDugme", "SendDugme", "xDugmeSubscribe");

		// The dialogs: not enough coins (3), watch a video (5), reward (6, 11), after a purchase (21), subscribed (22).
		Deca(g.dijalozi[3], "xDugmeNotEnough", "GoDugme");
		Deca(g.dijalozi[5], "xDugmeWatchVideoForCoins", "WatchDugme");
		Deca(g.dijalozi[6], "xDugmeRewardDijalog", "OKDugme");
		g.protok.rewardText = O("rewardText", g.dijalozi[6]).AddComponent<TextMesh>();
		g.protok.rewardObjekti = new[] { O("rewardKoini", g.dijalozi[6]), O("rewardPotion", g.dijalozi[6]) };
		Deca(g.dijalozi[11], "xDugmeRewardIgre");
		Deca(g.dijalozi[21], "xDugmePosleKupovine", "OKDugme");
		Deca(g.dijalozi[22], "xDugmeSubscribeDijalog", "OKDugme");
	}
}
