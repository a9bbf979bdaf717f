/*
 * Marks a win count by switching on the child at index count minus one; above ten, every child is
 * switched off.
 */
using UnityEngine;

public class BrojPobeda : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	public void PodesiBrojPobeda(int arg)
	{
		if(arg <= 10)
		{
			for(int i=0;i<transform.childCount; i++)
			{
				if(i == arg-1)
				{
					transform.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			for(int i=0;i<transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

}
