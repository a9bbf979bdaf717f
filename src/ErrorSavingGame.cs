/*
 * Error notice popup with x and OK buttons that each play the click sound and deactivate this
 * GameObject. Update pairs a left-button press with its release through two HudCamera raycasts. On
 * press it sets the pressed button's Animator bool dugmePritisnuto, and on release it clears it.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {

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
			// Comparing the press and release names lets a drag off the button cancel the click.
			if(rez2dKamera == ono)
			{
				KlikNa2DObjekat(ono);		
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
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
			// Release uses pom, the name saved on press, not its argument, so the same button is
			// unpressed.
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit = new RaycastHit();	
		Ray ray =  HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);				
		
		if(Physics.Raycast (ray, out hit, 30))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
