using UnityEngine;
using static Graditelj;

/// <summary>The colouring pages in the main rooms: the living-room canvas and the loader that opens scene 16.</summary>
public static partial class Scene
{
	static partial void GlavnaBojanke(GlavnaScena g)
	{
		O("Platno", g.sobe3D[0]);
		g.protok.loaderZaBojanke = LoaderScene("LoaderZaBojanke", g.protok.gameObject, 16);
	}
}
