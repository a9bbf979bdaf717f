/*
 * Runs the privacy screen, a vertically draggable list of buttons found by raycasts from
 * HudCamera. Update handles one press at a time: it stores the name hit on press, drags
 * sliderHolder while the button is held, and counts the release as a click only when it lands on
 * the same object quickly. KlikNa2DObjekat then plays a sound and calls UpaliLeagalandSupport,
 * opens an external page, or sends a mail request to the Komunikacija object.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	/// <summary>
	/// These are the limits for the slider's local y while dragging.
	/// </summary>
	private float granicaDole = 0f, granicaGore = 31f;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom = string.Empty;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// When the Komunikacija.Chartboost flag is set, Escape only messages the Komunikacija
			// object; otherwise it calls UpaliLeagalandSupport.
			if(Komunikacija.Chartboost == true)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				
			}
			else
			{
				kontrolaProtoka.UpaliLeagalandSupport();
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0))
		{
			// The slider follows the pointer's world-space y change since the press, so dragging
			// up 5 units from a start at 28 stops at 31.
			float razlika = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float konacna = Mathf.Clamp(pocetnaSlider.y + razlika, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, konacna, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// A press counts as a click only if it is released over the same object within 0.15
			// seconds; a release after 0.2 seconds counts as a drag and only resets the button
			// animation.
			if(rez2dKamera == rez && (Time.time - vremeKlika < 0.15f))
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{	
		if(imeObjekta == "xDugmePrivacy")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliLeagalandSupport();
		}
		else if(imeObjekta == "AdMob")
		{
			Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
		}
		else if(imeObjekta == "Facebook")
		{
			Application.OpenURL("https://www.facebook.com/policy.php");
		}
		else if(imeObjekta == "Chartboost")
		{
			Application.OpenURL("https://help.chartboost.com/legal/privacy");
		}
		else if(imeObjekta == "MoPub")
		{
			Application.OpenURL("http://www.mopub.com/legal/privacy/");
		}
		else if(imeObjekta == "Flurry")
		{
			Application.OpenURL("http://www.flurry.com/privacy-policy.html");
		}
		else if(imeObjekta == "MailUs")
		{
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PosaljiMail");
		}
		else if(imeObjekta == "MobileCore")
		{
			Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
		}
		
		
	}
	
	private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
        	// pom keeps the pressed name, so the release call un-presses the object that was
        	// pressed even when the pointer has moved off it.
        	pom = arg;
        	if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            	GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
	
	private string  RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (16.036f - 11.326f));
        // Returns the name of the nearest collider hit within 30 units, or an empty string when
        // nothing is hit.
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
