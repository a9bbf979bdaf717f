/*
 * Spreads four column transforms evenly across the HUD camera's view width once at start, with a
 * 0.7 unit inset on each side; only x changes. Example: a view from -5 to 5 gives edges -4.3 and
 * 4.3, spacing 2.87, and columns at -4.3, -1.43, 1.43 and 4.3.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour
{
    public Transform[] kolone;
    public Camera HUDCamera;
    void Start()
    {
        float levalevo = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

        float desnaDesno = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

        float realnaLeva = levalevo + 0.7f;
        float realnaDes = desnaDesno - 0.7f;
        float sir = (realnaDes - realnaLeva) / 3;

        kolone[0].position = new Vector3(realnaLeva, kolone[0].position.y, kolone[0].position.z);
        kolone[1].position = new Vector3(realnaLeva + sir, kolone[1].position.y, kolone[1].position.z);
        kolone[2].position = new Vector3(realnaDes - sir, kolone[2].position.y, kolone[2].position.z);
        kolone[3].position = new Vector3(realnaDes, kolone[3].position.y, kolone[3].position.z);
    }
}
