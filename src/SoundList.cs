/// <summary>
/// Indices into KontrolaZvuka.Zvuci of the pet's reactions in the shower and tooth-brushing scenes.
/// The tooth-brushing tutorial (KontrolaAnimacijaPranjeZubaTut) plays the same clips by number;
/// the others take numbers that no script plays.
/// </summary>
public enum SoundList
{
	IzvrtioGlavuNaTvojuStranu = 2,
	ZapsakizaniUDesnuStranu = 4,
	NamignoSiSakomNaDonjuUsnu = 5,
	UdaracMaskeUGlavu = 58,
	PipneNaUste = 45,
	BigBreath = 46,
	JauKukuUVodi = 47,
	PasovskiProtivIstezanje = 48,
	Rrrrr2 = 49,
	Rrrrr3 = 50,
	Skviknuloje1 = 53,
	ThinkingEeee1 = 54,
	ZevnuoJeVolj3 = 55
}
