/*
 * Activates exactly one room object from sobe3D and decides whether the shared 3D root sve3D stays
 * visible. Rooms 4 through 7 and room 13 hide it, and every other room shows it. UgasiSve hides
 * all rooms and the root.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour
{
    public GameObject[] sobe3D;
    public GameObject sve3D;
    public GameObject TriDModel;
    
    // Use this for initialization
    void Start()
    {

    }

    private void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (soba == i)
            {
                // Example: PromeniSobu(5) activates sobe3D[5] and hides sve3D, while
                // PromeniSobu(2) shows both. An out-of-range index leaves every room inactive and
                // sve3D unchanged.
                if (soba >= 4 && soba <= 7)
                {
                    sve3D.SetActive(false);
                }
                else if (soba == 13)
                {
                    sve3D.SetActive(false);
                }
                else
                {
                    sve3D.SetActive(true);
                }
                sobe3D[i].SetActive(true);
            }
            else
            {
                sobe3D[i].SetActive(false);
            }
        }
    }
    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }
    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            sobe3D[i].SetActive(false);
        }
    }
    public void UgasiSve()
    {
        UgasiSveSobe();
        sve3D.SetActive(false);
    }
}
