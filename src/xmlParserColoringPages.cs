/// <summary>
/// Texts of the colouring pages: the interface texts of xmlParser by their number. It fills no
/// TextMesh of its own, so xmlParser's OnEnable and Update are not wanted here.
/// </summary>
public class xmlParserColoringPages : xmlParser
{
	void OnEnable() { }
	void Update() { }

	public string VratiMiTekstBojanka(int arg) { return VratiMiTekst2(arg); }

	public float VratiMiVelicinu(int arg) { return VratiVelicinu(arg); }
}
