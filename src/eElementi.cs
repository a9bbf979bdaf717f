/// <summary>
/// Dress-up element categories as DressUpSoba.DaLiSeBojiElement numbers them.
/// </summary>
public enum eElementi
{
	Skin = 4
}
