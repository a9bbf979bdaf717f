/*
 * Yes/No confirmation before a save is overwritten. Yes calls SaveGameSkripta.OverWrajtuj and then
 * deactivates this object, while x, No and Escape only deactivate it. It hides itself directly
 * with SetActive(false) and never sets the KontrolaDijaloga.aktivanDijalog flag. Presses and
 * releases are matched by raycasting from HudCamera.
 */
using UnityEngine;

public class OverWriteDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public SaveGameEkran SaveGameSkripta;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When Komunikacija.Chartboost is true, an object named Komunikacija must exist,
			// because Find's result is used directly.
			if(Komunikacija.Chartboost == true)
				GameObject.Find("Komunikacija").SendMessage ("SkloniChartboost");
			else
			{
				this.gameObject.SetActive(false);
			}
		}
		
		
		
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
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta == "xDugme")
		{
			this.gameObject.SetActive(false);
		}
		else if (imeObjekta == "YesDugme")
		{
			SaveGameSkripta.OverWrajtuj();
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
			// pom remembers the pressed button for the release call, which ignores its own
			// argument.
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
