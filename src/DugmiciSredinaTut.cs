/*
 * Spreads four energy buttons evenly across the HUD camera's visible width, keeping each button's
 * y and z.
 */
using UnityEngine;

public class DugmiciSredinaTut : MonoBehaviour
{
    public Camera HUDCamera;
    public Transform[] dugmiciEnergija;	
	
	void Start ()
	{
        PodesiDugmice();
    }	

    public void PodesiDugmice()
    {
        // Edges are inset 0.57 world units. Example: view edges at -5 and 5 give -4.43 and 4.43
        // and a spacing of 2.953, so the x values are -4.43, -1.477, 1.477 and 4.43. The array
        // needs at least four entries.
        float XDesno = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - 0.57f;
        float XLevo = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 0.57f;
        dugmiciEnergija[0].position = new Vector3(XLevo, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
        float razmak = (XDesno - XLevo) / 3f;
        dugmiciEnergija[1].position = new Vector3(XLevo + razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
        dugmiciEnergija[2].position = new Vector3(XDesno - razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
        dugmiciEnergija[3].position = new Vector3(XDesno, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
    }

}
