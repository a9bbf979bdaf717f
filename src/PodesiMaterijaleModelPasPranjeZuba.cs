/*
 * Applies saved player choices to three shared materials each time the object is enabled. Eye and
 * skin textures are loaded from Resources by saved index, the skin gets a saved tint or white, and
 * strokaMat's alpha is set from the saved trenutnaVrednostCistoce value.
 */
using UnityEngine;

public class PodesiMaterijaleModelPasPranjeZuba : MonoBehaviour
{
    public Material skinMaterijal;
    public Material okoMaterijal;
    public Material strokaMat;

    void OnEnable()
    {
        Debug.Log("Prolazi ovde i podesava oci i krzno");
        int kojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
        int kojeOko = PlayerPrefs.GetInt("kojeOko", 0);

        okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/" + kojeOko.ToString()) as Texture2D;
        skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + kojiSkin.ToString()) as Texture2D;
        // The tint index is stored per skin under "BojaSkinaModela" plus the skin number. It must
        // be a valid index into bojeZaBojenjeSkinaModela.
        if (DressUpSoba.DaLiSeBojiElement((int)eElementi.Skin, kojiSkin))
        {
            string kljuc = "BojaSkinaModela" + kojiSkin.ToString();
            int index = PlayerPrefs.GetInt(kljuc, 0);
            skinMaterijal.SetColor("_NewColor", DressUpSoba.bojeZaBojenjeSkinaModela[index]);
        }
        else
        {
            skinMaterijal.SetColor("_NewColor", new Color(1, 1, 1));
        }

        int vrednostCistoceUKupatilu = PlayerPrefs.GetInt("trenutnaVrednostCistoce");
        Debug.Log("Vrednost Cistoce u Kupatilo Sceni " + vrednostCistoceUKupatilu);
        Color cisto = strokaMat.GetColor("_TintColor");
        // Alpha falls by 0.02 per point: 0 gives 1, 4 gives 0.92, and 5 or more gives 0. A missing
        // key reads as 0, which gives full alpha.
        if (vrednostCistoceUKupatilu < 5)
        {
            strokaMat.SetColor("_TintColor", new Color(cisto.r, cisto.g, cisto.b, 1 - vrednostCistoceUKupatilu * 0.02f));
        }
        else
        {
            strokaMat.SetColor("_TintColor", new Color(cisto.r, cisto.g, cisto.b, 0f));
        }
    }

    void Update()
    {

    }
}
