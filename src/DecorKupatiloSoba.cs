using UnityEngine;

/// <summary>
/// Bathroom decor screen: wall, tiles, carpet, curtain and the mirror frame colour, which is picked
/// on the colour wheel (tab 4). The tiling tables are read when PozicijePandePoSobama applies the
/// decor.
/// </summary>
public class DecorKupatiloSoba : BiranjeElemenata
{
	public static string[] kljucevi = new string[] { "SelektovanZidKupatilo", "SelektovanPodKupatilo", "SelektovanTepihKupatilo", "SelektovanaZavesaKupatilo", "SelektovanOgledaloKupatilo" };

	/// <summary>
	/// Walls 0 to 19 are the kitchen wall patterns, 20 and 21 the bathroom's own.
	/// </summary>
	public static float[] TilingXZid = Jedinice(22);
	public static float[] TilingXPlociceZid = Jedinice(10), TilingYPlociceZid = Jedinice(10);
	public static float[] TilingXPlocicePod = Jedinice(10), TilingYPlocicePod = Jedinice(10);
	public static float[] TilingXTepisi = Jedinice(10), TilingXVrata = Jedinice(10);

	/// <summary>
	/// The mirror frame colours, the same as bojeOgledala of PozicijePandePoSobama.
	/// </summary>
	public Color[] bojeOgledala;

	protected override string[] Kljucevi { get { return kljucevi; } }

	protected override Color[] Paleta()
	{
		return kategorija == 4 ? bojeOgledala : null;
	}

	protected override string KljucBoje()
	{
		return kljucevi[4];
	}
}
