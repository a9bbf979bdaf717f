/*
 * Closes its own object when xDugme or OKDugme is clicked; a click is a press and release whose
 * raycasts from HudCamera hit the same name. It has no Escape handling and sets no shared dialog
 * flag.
 */
using UnityEngine;

public class SuccsefulSave : MonoBehaviour 
{
	public Camera HudCamera;

	string rez2dKamera ;
	string pom = string.Empty;

	public KontrolaZvuka kojiZvuk;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		
		else if (Input.GetMouseButtonUp (0))
		{
			
			
			string test = RaycastFunct2DCamera(Input.mousePosition);
			
			// Clicks are matched by name only, so a press and a release on two objects with the
			// same name count as one click.
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);

		if(imeObjekta=="xDugme")
		{
			// Both buttons only deactivate this object; no other screen is opened.
			gameObject.SetActive(false);
		}
		else if(imeObjekta=="OKDugme")
		{
			gameObject.SetActive(false);
		}
	}

	
	void AnimacijaDugmeta(string arg,int on)
	{
		
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);}
		}		
		else
		{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);}
			
		}
		
	}
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
