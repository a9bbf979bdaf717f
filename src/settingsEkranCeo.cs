/*
 * Hides every restore button once the "InAppFullGame" key exists and shows them all otherwise,
 * checked again each time the screen is enabled.
 */
using UnityEngine;

public class settingsEkranCeo : MonoBehaviour
{
    public GameObject[] restoreDugme;

    void OnEnable()
    {
        ProveriDaLiJeIgraKupljena();
    }
    public void ProveriDaLiJeIgraKupljena()
    {
        if (PlayerPrefs.HasKey("InAppFullGame"))
        {
            for (int i = 0; i < restoreDugme.Length; i++)
            {
                restoreDugme[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < restoreDugme.Length; i++)
            {
                restoreDugme[i].SetActive(true);
            }
        }
    }
}
