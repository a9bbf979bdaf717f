using UnityEngine;
using static Graditelj;

/// <summary>Pet care in the main rooms: the living room, kitchen, bathroom and bedroom, the pet and its needs.</summary>
public static partial class Scene
{
	static partial void GlavnaNega(GlavnaScena g)
	{
		DnevnaSoba dnevna = g.sobe2D[0].GetComponent<DnevnaSoba>();
		dnevna.tutorijalDnevnaSoba = O("tutorijalDnevnaSoba", g.sobe2D[0], typeof(TutorijalDnevnaSoba));
		// The pet's colliders, hit from the main camera, and the living room's toy buttons.
		Deca(g.sobe3D[0].transform.parent.Find("KontrolaAnimacija").gameObject, "StomakKol", "GlavaKol");
		Deca(g.sobe2D[0], "GolickanjePercetomDugme");
		dnevna.perceZaGolickanje = O("PerceZaGolickanje", g.sobe2D[0]);
	}
}
