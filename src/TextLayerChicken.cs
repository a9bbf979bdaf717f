/*
 * Applies the inspector's sorting layer name and order to this object's Renderer at Start and
 * again whenever RefreshText is called.
 */
using UnityEngine;

public class TextLayerChicken : MonoBehaviour {

	public string NazivLayera = "Default";
	public int sortingOrder;
	void Start () {
		GetComponent<Renderer> ().sortingLayerName = NazivLayera;
		GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}

	public void RefreshText(){
		GetComponent<Renderer> ().sortingLayerName = NazivLayera;
		GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}
}
