/*
 * Notice popup whose x and OK buttons both play the click sound and deactivate its own GameObject.
 * A click is a left-button press and release whose HudCamera raycasts hit the same named object.
 * The pressed button's Animator bool dugmePritisnuto is set on press and cleared on release.
 */
using UnityEngine;

public class CheckInternetConncetion : MonoBehaviour {

	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{ 			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			AnimacijaDugmeta(rez2dKamera,0);	
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string ono = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == ono)
			{
				KlikNa2DObjekat(ono);		
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for every completed click, including one whose name matches no button.
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta == "xDugme")
		{
			this.gameObject.SetActive(false);
		}
		else if (imeObjekta == "OKDugme")
		{
			this.gameObject.SetActive(false);
		}
		
	}
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on ==0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else 
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit = new RaycastHit();	
		// Casts up to 30 units from HudCamera through the pointer and returns the hit transform's
		// name, or string.Empty on a miss.
		Ray ray =  HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);				
		
		if(Physics.Raycast (ray, out hit, 30))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
