/// <summary>
/// Bedroom decor screen: wall, bedding, lamp and bed. The tiling tables are read when
/// PozicijePandePoSobama applies the decor.
/// </summary>
public class DecorSpavacaSoba : BiranjeElemenata
{
	public static string[] kljucevi = new string[] { "SelektovanZidSpavaca", "SelektovanaPosteljina", "SelektovanaLampa", "SelektovanKrevet" };

	public static float[] TilingXZid = Jedinice(10), TilingXPosteljine = Jedinice(10);

	protected override string[] Kljucevi { get { return kljucevi; } }
}
