using UnityEngine;

/// <summary>
/// Achievement counter on the persistent object "brojacAchivement". Each method counts one event of
/// its achievement in PlayerPrefs ("Ach" + id) and, once the count is reached, reports the
/// achievement through the Social API. The id of an achievement is the name of its method.
/// </summary>
public class AchCounter : MonoBehaviour
{
	public void ToddlerAch() { Povecaj("ToddlerAch", 1); }
	public void KidAch() { Povecaj("KidAch", 1); }
	public void TeenAch() { Povecaj("TeenAch", 1); }
	public void StudentAch() { Povecaj("StudentAch", 1); }
	public void AdultAch() { Povecaj("AdultAch", 1); }
	public void BackToBabyAch() { Povecaj("BackToBabyAch", 1); }

	public void DrinkEnergyPotion() { Povecaj("DrinkEnergyPotion", 1); }
	public void DrinkHungryPotion() { Povecaj("DrinkHungryPotion", 1); }
	public void DrinkHealthPotion() { Povecaj("DrinkHealthPotion", 1); }

	public void Eat10HotDogs() { Povecaj("Eat10HotDogs", 10); }
	public void Eating10FrenchFries() { Povecaj("Eating10FrenchFries", 10); }
	public void Eating20Bananas() { Povecaj("Eating20Bananas", 20); }
	public void Eating20IceCream() { Povecaj("Eating20IceCream", 20); }
	public void Eating20Chickens() { Povecaj("Eating20Chickens", 20); }
	public void Eating20Fish() { Povecaj("Eating20Fish", 20); }
	public void Eating20Potatos() { Povecaj("Eating20Potatos", 20); }
	public void Eating20Juices() { Povecaj("Eating20Juices", 20); }
	public void Eating20Milks() { Povecaj("Eating20Milks", 20); }

	public void Okupan() { Povecaj("Okupan", 1); }
	public void UhvatiSelfi() { Povecaj("UhvatiSelfi", 1); }
	public void SherujSelfie() { Povecaj("SherujSelfie", 1); }

	public void OtkljucajSlikuBojanke() { Povecaj("OtkljucajSlikuBojanke", 1); }
	public void ObojenaSlikaColoringBook() { Povecaj("ObojenaSlikaColoringBook", 1); }
	public void ObojeneSveSlikeBojanke() { Povecaj("ObojeneSveSlikeBojanke", 1); }
	public void ShareSlikeBojanke() { Povecaj("ShareSlikeBojanke", 1); }
	public void SetAsRoomDecor() { Povecaj("SetAsRoomDecor", 1); }

	public void PovecajBanana() { Povecaj("PovecajBanana", 1); }
	public void PovecajJump() { Povecaj("PovecajJump", 1); }
	public void PovecajSpikes() { Povecaj("PovecajSpikes", 1); }
	public void PovecajWatchOut() { Povecaj("PovecajWatchOut", 1); }
	public void PovecajSnake() { Povecaj("PovecajSnake", 1); }
	public void PovecajRedHands() { Povecaj("PovecajRedHands", 1); }
	public void PovecajCatchThePuppy() { Povecaj("PovecajCatchThePuppy", 1); }

	/// <summary>
	/// Counts one more event. From the count prag on, every event reports the achievement as done
	/// (100 %), so one that could not be reported before (not signed in) is reported later.
	/// </summary>
	void Povecaj(string id, int prag)
	{
		int broj = PlayerPrefs.GetInt("Ach" + id, 0) + 1;
		PlayerPrefs.SetInt("Ach" + id, broj);
		if (broj >= prag)
		{
			Social.ReportProgress(id, 100.0, ObjavljenoDostignuce);
		}
	}

	void ObjavljenoDostignuce(bool uspeh)
	{
		Debug.Log("Achievement reported: " + uspeh);
	}
}
