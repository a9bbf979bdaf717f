using static Graditelj;

/// <summary>The grow and shrink scenes: their loader brings the main scene of the big (19) or the small (20) pet.</summary>
public static partial class Scene
{
	static partial void Rast(int indeks)
	{
		if (indeks == 19) O("LoaderZAMedjuScenuPovecavanje", typeof(LoaderZAMedjuScenuPovecavanje));
		else if (indeks == 20) O("LoaderZAMedjuScenuSmanjivanje", typeof(LoaderZAMedjuScenuSmanjivanje));
	}
}
