/// <summary>
/// Living-room decor screen: wall, floor, carpet, games console and exercise console. The tiling
/// tables (X and Y scale by pattern) are read when PozicijePandePoSobama applies the decor.
/// </summary>
public class DecorDnevnaSoba : BiranjeElemenata
{
	/// <summary>
	/// Set when the full-game screen is opened from here, so closing it comes back here.
	/// </summary>
	public static bool buyFullGameIzDecorDnevne;

	public static string[] kljucevi = new string[] { "SelektovanZidDnevna", "SelektovanPodDnevna", "SelektovanTepihDnevna", "SelektovanKonzolaGames", "SelektovanKonzolaVezbanje" };

	public static float[] TilingXPodovi = Jedinice(10), TilingYPodovi = Jedinice(10);
	public static float[] TilingXTepisi = Jedinice(10), TilingYTepisi = Jedinice(10);

	protected override string[] Kljucevi { get { return kljucevi; } }

	protected override void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "FullGameDugme")
		{
			kojiZvuk.PustiZvuk(0);
			buyFullGameIzDecorDnevne = true;
			kontrolaProtoka.UpaliBuyFullGame();
		}
		else
		{
			base.KlikNa2DObjekat(imeObjekta);
		}
	}
}
