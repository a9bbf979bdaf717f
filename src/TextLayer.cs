/*
 * Puts this object's renderer on the named sorting layer and order at start; RefreshText reapplies
 * both after the public fields change.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour
{
    public int sortingOrder;
    public string NazivLayera = "Default";
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }

    public void RefreshText()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }


}
