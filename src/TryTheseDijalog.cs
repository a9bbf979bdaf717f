/*
 * Info dialog that only closes itself, through xDugmeTryThese or Escape; a click is a press and
 * release whose raycasts from HudCamera hit the same name. It plays no sound and sets no shared
 * dialog flag.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	
	string rez2dKamera ;
	string pom = string.Empty;
	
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
			
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}

		// Escape is checked after mouse input, so a click and Escape in the same frame both run,
		// and either one deactivates the object.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			gameObject.SetActive(false);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xDugmeTryThese")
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
		
		// Casts up to 30 units; a miss returns an empty string, which matches no button name.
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
