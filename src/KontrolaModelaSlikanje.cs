/*
 * Lets touches move, scale and turn the avatar, but only after the first touch lands on a collider
 * named 3DModelKol while SlikanjeSaKameru.klinkuoNaDugme is false. One finger drags Avatar; two
 * fingers pinch to scale AvatarDete and twist to rotate Avatar about x. rez and the JedanDole,
 * DvaDole and poceoPomeranje flags carry the gesture across frames and are cleared when no finger
 * is down. Enabling shows the collider and sets animation 53; disabling restarts the animator,
 * hides the collider and calls ResetujModel.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {

	string rez;
	private float PocetniScale = 2f;
	private bool JedanDole, DvaDole;
	public Transform Avatar;
	public Transform AvatarDete;
	private Vector3 PozicijaPrviTouch, PozicijaDrugiTouch, PocetnaPozicijaAvatara;
	private float PocetnoRastojanje, pocetnaDuzina, pocetnaVisina;
	private float PocetnaRotacija, PocetniUgao, PocetnaRotacijaY, PocetnaRotacijaZ;
	private bool poceoPomeranje;
	public Animator avatarAnimator;

	public GameObject modelCollider;
	public KontrolaAnimacija kontrolaAnimacija;

	private Vector3 pocetnaPozAvatara;
	private bool test;
	public Camera MainKamera;
	void Start(){
		// Captured once, so ResetujModel always returns to the local position from the first
		// Start.
		pocetnaPozAvatara = Avatar.localPosition;
		PocetnaRotacija = Avatar.rotation.eulerAngles.x;
	}

	void OnEnable(){
		modelCollider.SetActive(true);
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.UgasiSlushanje();
		avatarAnimator.SetInteger("BrojAnimacije",53);
	}
	void OnDisable(){
		avatarAnimator.enabled = true;
		modelCollider.SetActive(false);
		ResetujModel();
	}


	//POMERANJE MODELA
	public void ZakociModel(){
		// With the Animator off the pose freezes; OtkociModel re-enables it and re-selects
		// animation 53.
		avatarAnimator.enabled = false;
		Debug.Log("zakoci animaciju");
	}
	public void OtkociModel(){
		avatarAnimator.enabled = true;
		avatarAnimator.SetInteger("BrojAnimacije",53);
		Debug.Log("otkoci animaciju");
	}
	public void ResetujModel(){
		Debug.Log("vrati pocetnu poziciju i scale modela");
		// Scale goes back to 1 and rotation to identity, not to the rotation read in Start.
		AvatarDete.localScale = new Vector3(1f,1f,1f);
		Avatar.rotation = Quaternion.Euler(0,0,0);
		Avatar.localPosition = pocetnaPozAvatara;
	}

	void Update(){
		for(int i=0; i < Input.touchCount; i++ ){
			if(Input.GetTouch(i).phase == TouchPhase.Began &&  SlikanjeSaKameru.klinkuoNaDugme==false){
				
				if(i==0){
					// The hit test uses Input.mousePosition, not touch 0's position.
					rez = RaycastFunct(Input.mousePosition);
					if(rez=="3DModelKol"){
						Debug.Log("PrviDole");
						// Every screen-to-world conversion uses depth 2.012333 from Camera.main,
						// so finger offsets are measured on one plane.
						PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 2.012333f));
						Debug.Log("poztouch: "+PozicijaPrviTouch);
						PocetnaPozicijaAvatara = Avatar.position;
						Debug.Log("poz: "+Avatar.position);
						PocetniScale = AvatarDete.localScale.x;
						JedanDole = true;
						poceoPomeranje = true;
					}
				}
				else if(i==1 && rez=="3DModelKol"){
					Debug.Log("DrugiDole");
					PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 2.012333f));
					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
					pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
					// Angle of the line from finger 0 to finger 1 in degrees; dx = 1, dy = 1 gives
					// 45.
					PocetniUgao = Mathf.Atan2(pocetnaVisina , pocetnaDuzina) * 180 / Mathf.PI;


					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
					PocetniScale = AvatarDete.localScale.x;
					PocetnaRotacija = Avatar.rotation.eulerAngles.x;
					PocetnaRotacijaY = Avatar.rotation.eulerAngles.y;
					PocetnaRotacijaZ = Avatar.rotation.eulerAngles.z;

					JedanDole = false;
					DvaDole = true;
				}
			}
			
		}

		if(Input.touchCount==0){
			PocetniScale = AvatarDete.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		}
		else if(Input.touchCount==1){
			// Going from two fingers to one re-anchors the drag on the remaining finger, so Avatar
			// does not jump.
			if(DvaDole){
				PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 2.012333f));
				PocetnaPozicijaAvatara = Avatar.position;
			}
			JedanDole=true;
			DvaDole=false;
		}
		if( JedanDole && poceoPomeranje && !SlikanjeSaKameru.klinkuoNaDugme){
			// New position is the anchored start plus finger 0's world displacement since
			// anchoring.
			Avatar.position = PocetnaPozicijaAvatara + (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 2.012333f)) - PozicijaPrviTouch);
		}
		else if(DvaDole && !SlikanjeSaKameru.klinkuoNaDugme){
			float trenutnoRastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 2.012333f)), Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 2.012333f)));
			// Scale grows with finger spread: start 0.2 apart at scale 1, now 0.4 gives 2; 0.6
			// gives 3, clamped to 2.5.
			float scale = trenutnoRastojanje * PocetniScale / PocetnoRastojanje;
			scale = Mathf.Clamp(scale,0.6f,2.5f);
			AvatarDete.localScale = new Vector3(scale,scale,scale);
			Vector3 TrenutniPrvi = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 2.012333f));
			Vector3 TrenutniDrugi = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 2.012333f));
			Avatar.position = PocetnaPozicijaAvatara + (TrenutniPrvi - PozicijaPrviTouch);

			float trenutnaDuzina = TrenutniDrugi.x - TrenutniPrvi.x;
			float trenutnaVisina = TrenutniDrugi.y - TrenutniPrvi.y;
			float UgaoTouch =  Mathf.Atan2(trenutnaVisina , trenutnaDuzina) * 180 / Mathf.PI;
			// Only the x angle follows the twist: a start angle of 0° and a current one of 30°
			// adds 30 to the start x rotation, keeping y and z.
			Avatar.rotation = Quaternion.Euler( PocetnaRotacija + (UgaoTouch - PocetniUgao),PocetnaRotacijaY, PocetnaRotacijaZ);
		}
		
	}

	
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
        // The ray comes from MainKamera, not Camera.main, and reaches at most 30 units; the result
        // is the hit object's name or empty.
        Ray ray = MainKamera.ScreenPointToRay(tach + (Vector3.forward*14.71f));
		if (Physics.Raycast(ray, out hit, 30))
        {
			return hit.transform.name;
		}
		else return string.Empty;
	}

}
