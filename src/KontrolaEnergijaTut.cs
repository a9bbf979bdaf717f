using UnityEngine;

/// <summary>
/// The tutorial's need meters, shown on its room buttons. They start at KontrolaEnergija's
/// first-launch values and are never saved. Petting and the first meal fill their meters and then
/// open the next room's button; the toilet, teeth and sleep only fill theirs.
/// </summary>
public class KontrolaEnergijaTut : MonoBehaviour
{
	public KontrolaProtokaKrozEkraneTut kontrolaProtoka;
	public DugmeSoba dnevnaDugme, kuhinjaDugme, kupatiloDugme, spavacaDugme;
	int energijaDnevnaSoba = 25, energijaKuhinjaSoba = 55, energijaKupatiloSoba = 25, energijaSpavacaSoba = 85;
	int trenutnaVrednostCistoce = 15, trenutnaVrednostCistoceZuba = 20;

	void Start()
	{
		PodesiDugmice();
	}

	public int VratiEnergijuDnevna()
	{
		return energijaDnevnaSoba;
	}

	/// <summary>
	/// One petting fills the play meter, so DnevnaSobaTut does not start another; the kitchen
	/// button comes after the petting has played for 3 s.
	/// </summary>
	public void Mazenje()
	{
		energijaDnevnaSoba = 100;
		PodesiDugmice();
		Invoke("UpaliDugmeKuhinja", 3f);
	}

	/// <summary>
	/// The first meal fills the food meter and, once it is eaten, opens the bathroom; later meals
	/// find the meter full.
	/// </summary>
	public void PojeoHranuTut()
	{
		if (energijaKuhinjaSoba < 100)
		{
			energijaKuhinjaSoba = 100;
			PodesiDugmice();
			Invoke("UpaliDugmeKupatilo", 2f);
		}
	}

	/// <summary>
	/// The toilet meter is full at 50, as in KontrolaEnergija.
	/// </summary>
	public void Pishkio()
	{
		energijaKupatiloSoba = 50;
		PodesiDugmice();
	}

	public void OpraniZubi()
	{
		trenutnaVrednostCistoceZuba = 25;
		PodesiDugmice();
	}

	public void SpavaTut()
	{
		energijaSpavacaSoba = 100;
		PodesiDugmice();
	}

	void UpaliDugmeKuhinja()
	{
		kontrolaProtoka.UpaliDugmeKuhinja();
	}

	void UpaliDugmeKupatilo()
	{
		kontrolaProtoka.UpaliDugmeKupatilo();
	}

	/// <summary>
	/// The bathroom button shows toilet + body + teeth (50 + 25 + 25), as in KontrolaEnergija.
	/// </summary>
	void PodesiDugmice()
	{
		dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
		kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
		kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
		spavacaDugme.PodesiProgress(energijaSpavacaSoba);
	}
}
