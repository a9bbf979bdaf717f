/*
 * Runs a modal error dialog that closes either on Escape or on a click on xDugmeError or OkDugme,
 * both of which hide this object and activate loader. Update raycasts the pointer through
 * HudCamera on mouse down and again on mouse up. A click counts only when both raycasts return the
 * same object name. AnimacijaDugmeta drives the "dugmePritisnuto" bool on the pressed object's
 * Animator, remembering the pressed name in pom so the release can find it.
 */
using UnityEngine;
using System.Timers;

public class ErrorDijalog : MonoBehaviour {
	public Camera HudCamera;
	private string pom = string.Empty;
	string rez2dKamera;
	public GameObject loader;

	void Start () 
	{

	}
	
	void Update ()
	{


		if (Input.GetKeyUp(KeyCode.Escape))
		{
			loader.SetActive(true);
			gameObject.SetActive (false);
		}

		if (Input.GetMouseButtonDown (0)) 
		{
			// Stores the name hit at press time for the comparison on release.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		} 
		else if (Input.GetMouseButtonUp (0)) 
		{
			// If the pointer moved off the button, the names differ and no click fires. If nothing
			// is hit on either event, both sides are empty, the names match, and KlikNa2DObjekat
			// matches no name.
			if(rez2dKamera==RaycastFunct2DCamera(Input.mousePosition))
			{
				KlikNa2DObjekat(RaycastFunct2DCamera (Input.mousePosition));			
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}

	}//end Update 
	/// <summary>
	/// With 0 it stores arg in pom and sets the bool true; any other value ignores arg and clears
	/// the bool on the object remembered in pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)  // on je za na dole pritisnuo 0 -  ili na gore pustio 1
	{
		if(on == 0)
		{
			pom = arg;
			
			if (GameObject.Find (pom) != null) 
			{
				if(GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if (GameObject.Find (pom) != null) 
			{
				if(GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}//end else if ukloni je pritisnuo
		
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xDugmeError")
		{
			loader.SetActive(true);
			gameObject.SetActive (false);
		}
		else if(imeObjekta=="OkDugme")
		{
			loader.SetActive(true);
			gameObject.SetActive (false);
		}//end if + else if
	}
	/// <summary>
	/// Returns the name of the first collider's transform hit within 30 units along the HudCamera
	/// ray, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Vector3 tachNaRavni = tach + Vector3.forward * 4.71f;
		Ray raycastProbni = HudCamera.ScreenPointToRay (tachNaRavni);
		
		if (Physics.Raycast (raycastProbni, out hit, 30f)) 
		{
			return hit.transform.name;
		} 
		else 
		{
			return string.Empty;
		}
	}
}
