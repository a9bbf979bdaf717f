/*
 * Runs a tutorial room scene. Each time the room is enabled it places the 3D model and the main
 * camera from PozicijePandePoSobama values, shows the room button and puts a saved picture on the
 * canvas. Update turns each press and release into actions. It raycasts through the HUD camera
 * first and the main camera second. A HUD hit animates the button and fires only if release lands
 * on the same object. A press on the stomach or head collider starts petting, which lasts until
 * release. Escape either closes the Chartboost overlay or skips the tutorial.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTut : MonoBehaviour
{
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Transform pozicijaUsta;
	public Camera HudCamera;
	public Camera MainCamera;

	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaEnergijaTut energije;
	public KontrolaAnimacijaTut animacije;
	public KontrolaZvuka zvuci;

	public GameObject AktivnoDugmeZaSobu;

	/// <summary>
	/// Gates all press and release handling in Update; OnEnable clears it each time the room is
	/// shown.
	/// </summary>
	bool OnemoguciKlik;
	/// <summary>
	/// Read by the swipe-check coroutines before they start petting; Update clears it on every
	/// release.
	/// </summary>
	bool drziPristisnuto;
	/// <summary>
	/// True while petting runs; the next release with no HUD hit then ends petting instead of
	/// counting as a 3D click.
	/// </summary>
	bool PoceoStomak;
	bool PoceoSwipePrazno;
	bool pratiGlavom;

	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;	

	/// <summary>
	/// Names of the objects hit on press, kept until release so a click counts only when press and
	/// release hit the same name; string.Empty means nothing was hit.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	/// <summary>
	/// Name of the last pressed button, so the release clears the Animator flag on the same object
	/// that the press set it on.
	/// </summary>
	string pom = string.Empty;
	
	/// <summary>
	/// Screen width in pixels, cached in Start; one fifth of it is the swipe threshold on both
	/// axes.
	/// </summary>
	float Sirina;

	 public GameObject BubbleMazenja;

	public GameObject platno;

	float poceoGolicanje;
	float zavrsioGolicanje;

	bool pauza;

	/// <summary>
	/// Unity calls OnEnable before Start, so the idle animation starts only after the model and
	/// camera have been placed.
	/// </summary>
	void Start(){

		Sirina = Screen.width;
		pauza = true;
		animacije.PustiIdle ("dnevnaTut");

	}
	void OnEnable ()
	{
		
		PodesiModelIKameru ();
		OnemoguciKlik = false;
		// Ambient light is a global render setting, so it is set back to white each time this room
		// is shown.
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive (true);
		PodesiSlikuNaPlatnu();
	}

	/// <summary>
	/// Loads the file whose path is saved under PutanjaSlikeZaKonzolu into a new 512 by 512
	/// texture; LoadImage resizes it to the image. If a path is saved but no file exists there, the
	/// blank texture is used; with no saved path, a texture from Resources is used instead.
	/// </summary>
	void PodesiSlikuNaPlatnu(){
		string putanjaSlike1 = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
		Texture2D slika1 = new Texture2D(512,512, TextureFormat.ARGB32,false);
		if(!string.IsNullOrEmpty(putanjaSlike1)){
			if(System.IO.File.Exists(putanjaSlike1)){
				byte[] image = System.IO.File.ReadAllBytes(putanjaSlike1);
				slika1.LoadImage(image);
				
				
			}
		}else{
			Debug.Log("******************* Jos uvek nije shreovao sliku *****************************");
			slika1 = Resources.Load("ResourcesColoring/Default/0") as Texture2D;
		}
		
		// The picture goes on the third child of platno, so reordering its children changes which
		// mesh gets it. Reading material gives this renderer its own material instance.
		platno.transform.GetChild(2).GetComponent<MeshRenderer>().material.mainTexture=slika1;
	}

	void PodesiModelIKameru ()
	{
		PodesiModel ();
		PodesiKameruZaSobu();
	}

	void PodesiModel ()
	{
		Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
		Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDnevnaSobaBaby;	
		Velicina3DModela.eulerAngles = Vector3.zero;
	}

	void PodesiKameruZaSobu ()
	{		
		// Camera.main is the camera tagged MainCamera, which need not be the MainCamera field used
		// for raycasts.
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereDnevnaSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereDnevnaSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereDnevnaSobaMaliPas;
	
	}

	void OnDisable ()
	{
		// The null check covers the button being destroyed before this object is disabled, for
		// example on scene unload.
		if (AktivnoDugmeZaSobu != null) {
			if (AktivnoDugmeZaSobu.activeInHierarchy) {
				AktivnoDugmeZaSobu.SetActive (false);
			}
			
		}
		
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
			if(!KontrolaDijaloga.aktivanDijalog){
			kontrolaProtokaKrozEkrane.PreskociTutorijal();}}
		}

		if (Input.GetMouseButtonDown (0) && !OnemoguciKlik) {
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);			

			// The HUD takes priority: the model is tested only when no HUD object was hit. The
			// stomach and head colliders start the same petting, and neither does so while
			// KontrolaEnergija.bolestanJe is set.
			if (rez2dKamera == string.Empty) {
				if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe) {
					PoceoStomakGolicanje();
				}else if(rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe){
					PoceoStomakGolicanje();
				}

			} else {AnimacijaDugmeta(rez2dKamera,0);

			}
			
		} else if (Input.GetMouseButtonUp (0) && !OnemoguciKlik) {
			PozicijaMisKrajnja = Input.mousePosition;
			string SadzajKlika = RaycastFunct2DCamera (Input.mousePosition);
			string SadzajKlika3D = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;

			
			// The branch uses the press-time hit, so a press that began on a button always clears
			// that button's pressed look, even if release lands elsewhere.
			if (rez2dKamera == string.Empty) {
				
				if (PoceoStomak) {
					//zavrshio stomak tj drzanje misa za golicanje
						ZavrsiStomakGolicanje ();
					
				} else {
					if (rez3dKamera == SadzajKlika3D) {							
						KlikNa3DObjekat (SadzajKlika3D);
						
					}
				}
			} else {


				if (rez2dKamera == SadzajKlika) {						
					
					KlikNa2DObjekat (SadzajKlika);
					
				}
				AnimacijaDugmeta (rez2dKamera, 1);
				
				
			}
		}
	}
	

	/// <summary>
	/// Waits 0.3 s, then re-reads the pointer. Petting starts only if the move since the press is
	/// below the swipe threshold and drziPristisnuto is set; ProveriSwipeGlave does the same after
	/// 0.2 s.
	/// </summary>
	IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
						
		} else if(drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}

	IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
			
		} else if(drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}

	/// <summary>
	/// Petting starts only while room energy is below 100. At 100 or more nothing happens and
	/// PoceoStomak stays false, so the release takes the 3D click path.
	/// </summary>
	void PoceoStomakGolicanje(){
	

		if (energije.VratiEnergijuDnevna () < 100) {
			kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
			Debug.Log ("Poceo stomak ili glava mazenje");
			PoceoStomak = true;
			animacije.PoceoGolicanje ();
			energije.Mazenje ();
			BubbleMazenja.SetActive(false);
		}
	}

	/// <summary>
	/// Fades out sound 86. ZavrshioGolicanje cancels the repeating petting extras but does not
	/// itself play an idle.
	/// </summary>
	void ZavrsiStomakGolicanje(){

		zvuci.FadeOut(86);
		Debug.Log ("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje ();
	}

	void KlikNa3DObjekat (string imeObjekta)
	{
		if (!KontrolaAnimacija.zabranaKlika && imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe) {
			//if pressed on Stomak Collider
		}		
	}

	/// <summary>
	/// The button sound plays on every HUD click, including names that match neither branch.
	/// </summary>
	void KlikNa2DObjekat (string imeObjekta)
	{
		zvuci.PustiZvuk (0);

		if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
						
		}else if(imeObjekta == "SkipDugme"){
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
				
		} 
	}
	void OnApplicationPause(bool arg){
		if(pauza){
			if(arg){
			}
			if(!arg){
			}
		}
		
	}

	/// <summary>
	/// Example on a 1080-pixel-wide screen: the threshold is 216, so a 250-pixel move in any
	/// direction is a swipe and a 200-pixel move is not. The vertical test also uses the width.
	/// </summary>
	bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
			return true;
		}else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5) {
			return true;
		}else{
			return false;
		}
	}

 
	/// <summary>
	/// When on is 0, the name is stored and the flag is set. Any other value clears the flag on the
	/// stored name and ignores arg. GameObject.Find only finds active objects.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				
			}
		}

	}

	/// <summary>
	/// Casts up to 30 units from the HUD camera through the pointer and returns the hit object's
	/// name, or string.Empty on a miss; RaycastFunct3DCamera does the same through MainCamera.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach)
	{ 
		
		RaycastHit hit2;
		Ray ray2 = this.HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray2, out hit2, 30)) {
			return hit2.transform.name;
		} else {
			return string.Empty;
		}
	}

	string RaycastFunct3DCamera (Vector3 tach)
	{ 
		RaycastHit hit;
		Ray ray = this.MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;

		} else {
			return string.Empty;

		}
	}

}
