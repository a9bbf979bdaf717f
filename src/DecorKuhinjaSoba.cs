/// <summary>
/// Kitchen decor screen: wall, tablecloth, fridge and window. The wall tiling table is read when
/// PozicijePandePoSobama applies the decor.
/// </summary>
public class DecorKuhinjaSoba : BiranjeElemenata
{
	public static string[] kljucevi = new string[] { "SelektovanZidKuhinja", "SelektovanStoKuhinja", "SelektovanFriziderKuhinja", "SelektovanProzorKuhinja" };

	public static float[] TilingXZid = Jedinice(20), TilingYZid = Jedinice(20);

	protected override string[] Kljucevi { get { return kljucevi; } }
}
