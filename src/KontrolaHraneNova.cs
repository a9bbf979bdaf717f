using UnityEngine;

/// <summary>
/// The kitchen's food carousel. Each category (drinks, fast food, fruits, meals, sweets, veggies,
/// potions) is a group whose children are its foods, named as KuhinjaSoba reads them ("HranaFast3",
/// "HranaPotions0"). One group shows at a time, and the arrows step through the groups while the
/// plate animators slide.
/// </summary>
public class KontrolaHraneNova : MonoBehaviour
{
	public GameObject[] kategorije;
	int trenutnaKategorija;

	void OnEnable()
	{
		PrikaziKategoriju();
	}

	public void StrelicaLevo()
	{
		trenutnaKategorija = (trenutnaKategorija + 1) % kategorije.Length;
		PrikaziKategoriju();
	}

	public void StrelicaDesno()
	{
		trenutnaKategorija = (trenutnaKategorija + kategorije.Length - 1) % kategorije.Length;
		PrikaziKategoriju();
	}

	/// <summary>
	/// KuhinjaSoba has hidden the eaten item; a new one is put on its plate a second later. A potion
	/// is taken from the stock that Frizider7Potions fills.
	/// </summary>
	public void PojeoHranu(string ime)
	{
		if (ime.Contains("HranaPotions"))
		{
			int[] kolicina = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
			kolicina[int.Parse(ime.Substring(12))]--;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicina);
		}
		Invoke("PrikaziKategoriju", 1f);
	}

	/// <summary>
	/// Shows the current group with all its foods; a potion only while one is in stock.
	/// </summary>
	void PrikaziKategoriju()
	{
		int[] kolicina = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		for (int i = 0; i < kategorije.Length; i++)
		{
			kategorije[i].SetActive(i == trenutnaKategorija);
			foreach (Transform hrana in kategorije[i].transform)
			{
				hrana.gameObject.SetActive(!hrana.name.Contains("HranaPotions") || kolicina[int.Parse(hrana.name.Substring(12))] > 0);
			}
		}
	}
}
