using UnityEngine;
using static Graditelj;

/// <summary>Pet care in the main rooms: the living room, kitchen, bathroom and bedroom, the pet and its needs.</summary>
public static partial class Scene
{
	static partial void GlavnaNega(GlavnaScena g)
	{
		DnevnaSoba dnevna = g.sobe2D[0].GetComponent<DnevnaSoba>();
		dnevna.tutorijalDnevnaSoba = O("tutorijalDnevnaSoba", g.sobe2D[0], typeof(TutorijalDnevnaSoba));
	}
}
