/*
 * Deactivates any object whose name contains "Zubi" as soon as it enters this object's trigger
 * collider.
 */
using UnityEngine;

public class KolizijaSaStrokomNaZubima : MonoBehaviour 
{
	int brojac;
	
	void OnTriggerEnter(Collider other)
    {  
		if(other.gameObject.name.Contains("Zubi"))
		{
			other.gameObject.SetActive(false);
		}
    }  
}
