/*
 * Keeps the pile of bought items: empties it on every enable, and on each DodataHrana message
 * trims it and restacks depth.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour {

	void OnEnable(){
		
		if(transform.childCount>0){
			
			for (int i = transform.childCount - 1; i > -1; i--)
			{
				Destroy(transform.GetChild(i).gameObject);
			}
		}

		
	}
	
	public void DodataHrana(){
		
		
		// Over 50 children, removes the last child, which is the oldest item.
		if(transform.childCount>50){
			
			Destroy(transform.GetChild(transform.childCount-1).gameObject);
		}
		
		//prebacuje poene na svakom childu da se poredi kao kocke
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, i*0.03f);
		}

	}
}
