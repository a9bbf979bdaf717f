/*
 * Confirmation popup: a confirmed tap on Yes asks LoadGameSkripta to load saved progress and then
 * deactivates this object, while x and No only deactivate it. Update turns a left-button press and
 * release into a click by raycasting from HudCamera on both. The Animator on the pressed button is
 * told when it is pressed and when it is let go.
 */
using UnityEngine;

public class AreYouSureToLoad : MonoBehaviour {

	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public LoadGameEkran LoadGameSkripta;
	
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
			// A click counts only when press and release hit the same named object, so dragging
			// off a button cancels it.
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
		else if (imeObjekta == "YesDugme")
		{
			LoadGameSkripta.UcitajProgress();
			this.gameObject.SetActive(false);
		}
		else if (imeObjekta == "NoDugme")
		{
			this.gameObject.SetActive(false);
		}
		
	}
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on ==0)
		{
			// pom keeps the pressed name, so the release call resets that same button even if the
			// pointer has moved.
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
		Ray ray =  HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);				
		
		if(Physics.Raycast (ray, out hit, 30))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
