/*
 * Runs a coloring-page screen in Unity. It loads a page's line art, or saved progress, onto a
 * painting plane. Mouse or touch input becomes flood fills, brush stamps, panning and pinch zoom
 * on a render-texture camera, and results are saved as PNG files under
 * Application.persistentDataPath. Update raycasts each press against rtCamera. A press then leads
 * either to ClickOnPlaneFloodFill, which scans a region of originalColors and writes into the
 * plane's texture, or to brush prefabs stamped under brushContainer. Both paths end in
 * SaveTexture, which reads the render texture back into new Texture2Ds, and in AddToUndoF, which
 * writes numbered PNG snapshots to an Undo folder. hitTex, originalColors, korak and the static
 * line lists are shared by these steps, so SetUpPaintPlane has to run before any input to reset
 * them and to build originalColors. Public methods switch tools, undo, reset, save progress and
 * share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class PaintControlLogic : MonoBehaviour {

	/// <summary>
	/// Texture shown on paintPlane. Many methods re-read it from the material before use because
	/// SaveTexture puts a new Texture2D on the material after every capture.
	/// </summary>
	Texture2D hitTex;
	/// <summary>
	/// Texture on paintPlane2. SetUpPaintPlane replaces it with a blank resource, and
	/// ReturnClickCordinate uses its size when SaInstanciranje is false.
	/// </summary>
	Texture2D hitTex2;
	/// <summary>
	/// Name of the collider hit when the press began. On release it is compared with the name hit
	/// then, so a fill fires only when press and release land on the same object.
	/// </summary>
	string rez2dKamera = string.Empty;
	/// <summary>
	/// Rate at which Update eases the plane back to the centre once the camera is almost fully
	/// zoomed out.
	/// </summary>
	float lerpSpeed = 4;
	public Camera mainCam;
	public Transform plane;
	public GameObject brushContainer;
	/// <summary>
	/// Tool flags. Each of the six tool functions sets one of BrushMode, BucketMode,
	/// WaterColorMode, PatternMode, StickerMode and eraseMode to true and the rest to false.
	/// SetColor also clears eraseMode, which leaves no flag set if erase was active.
	/// </summary>
	bool BrushMode = true;
	public Material PaintMat;
	public Material PaintMat2;
	/// <summary>
	/// Colour used by fills and brush stamps. SetColor sets it, and eraseFunction overwrites it
	/// with whiteColor.
	/// </summary>
	public Color32 fill_color;

	public Color32 whiteColor;
	public Color32 blackColor;

	/// <summary>
	/// When true, brush drags stamp prefab objects. When false, a drag only converts the pointer to
	/// a texture coordinate.
	/// </summary>
	public bool SaInstanciranje = true;
	/// <summary>
	/// Side length in pixels used for every render-texture readback and for the x + y * imageSize
	/// pixel index. SetUpPaintPlane sets it to 1024, or to 512 when smallScreen is set.
	/// </summary>
	int imageSize = 1024;
	/// <summary>
	/// Undo step counter and the number of the newest Undo PNG. Setup writes Photo0. Each finished
	/// stroke, or each fill while canUndo is set, increments it and then writes Photo{korak}.
	/// </summary>
	int korak;

	/// <summary>
	/// Pan and pinch start state. The first touch point, second touch point, plane offset, finger
	/// distance and orthographic size are all captured when a gesture begins.
	/// </summary>
	Vector3 PozicijaPrviTouch;
	Vector3 PozicijaDrugiTouch;
	Vector3 PocetnaPozicijaAvatar;
	float PocetnoRastojanje;
	float PocetniScale;

	/// <summary>
	/// Lower clamp for rtCamera.orthographicSize, set to 1 on setup. The pinch clamps the size to
	/// [MaxZoom, 5], and a smaller size is further zoomed in.
	/// </summary>
	float MaxZoom;
	/// <summary>
	/// Time the press began. A fill only counts as a tap if the pointer is released within 0.1 s
	/// with the mouse, or 0.15 s with touch.
	/// </summary>
	float vremeKlika;

	public bool FloodFillMode = false;
	public bool SaveMode = false;
	/// <summary>
	/// One-finger and two-finger flags. The pinch branch in Update runs only while DvaDole is true
	/// and JedanDole is false.
	/// </summary>
	bool JedanDole;
	bool DvaDole;

	/// <summary>
	/// Enables panning in Move. Press handlers set it, and release and touch-move handlers clear
	/// it.
	/// </summary>
	bool pressAndhold = false;

	bool BucketMode = false;
	bool WaterColorMode = false;
	bool PatternMode = false;
	bool StickerMode = false;

	/// <summary>
	/// Set when a second finger lifts. While it is set and the camera is near orthographic size 5,
	/// Update lerps the plane back to the origin.
	/// </summary>
	bool scaleImage;

	/// <summary>
	/// Static, and cleared on every SetUpPaintPlane.
	/// </summary>
	public static List<List<Vector2>> AllAreaList = new List<List<Vector2>>();


	public PaintScreen paintScreen;

	List<Vector2> AreaList = new List<Vector2>();
	/// <summary>
	/// Static pixel coordinates of line positions. PlayerData.SaveInLIst fills it, and the
	/// RefreshBlackLine methods and SaveFile read it. PlayerData's field initialisers also read it
	/// directly.
	/// </summary>
	public static List<Vector2> BlackLineList = new List<Vector2>();

	SoundControl soundCtrl;
	bool canClick;
	public DialogsControl dialogCon;

	/// <summary>
	/// Holds one colour per BlackLineList entry, in the same order, after Save runs.
	/// </summary>
	List<Color32> colorsForRefreshLines = new List<Color32>();

	/// <summary>
	/// Thresholded line-art pixels for the open page. Fill boundaries and pattern colours are taken
	/// from this array, not from the current texture, so painted colour never stops a later fill.
	/// </summary>
	Color[] originalColors;

	/// <summary>
	/// rtCamera world point of the last stamp. Drag speed is measured from this point.
	/// </summary>
	Vector3 oldPos;

	/// <summary>
	/// True only while a press that began on PaintPlaneCol is still held. Release handlers do
	/// nothing unless it is set.
	/// </summary>
	bool MouseUp;

	bool fastMove;
	/// <summary>
	/// Smoothed drag speed. It selects the stamp scale and whether the brush sound loop plays.
	/// </summary>
	float currnetSpeed;
	float currnetScale;
	GameObject brushObj;
	float pocVreme;

	public Camera rtCamera;
	public RenderTexture rt;
	public RenderTexture rtSmall;
	public GameObject paintPlane;
	public GameObject paintPlane2;
	/// <summary>
	/// Set to true by AddPixelsAreaToList. EndSeedFillCor increments korak and writes a snapshot
	/// only while it is true.
	/// </summary>
	bool canUndo = true;



	bool doUndo;//omogucava undo samo jednom

	public GameObject StickerContainer;

	/// <summary>
	/// Per sticker: world x, world y, and in z the sticker's sprite name parsed as a number.
	/// </summary>
	Vector3[] stickerArray;
	Vector3[] stickerArray2;
	public GameObject FinishEffect;
	public GameObject watermark;

	/// <summary>
	/// Running count of near-white pixels in CountWhitePixels.
	/// </summary>
	int indexPixels;

	public GameObject patternObject;
	public GameObject bucketObject;
	/// <summary>
	/// Palette that AddColorsToList fills. CheckColorIsInList tests membership against it.
	/// </summary>
	List<Color32> listOfColors = new List<Color32>();

	bool eraseMode = false;

	/// <summary>
	/// Block colliders that SetUpCameraBlockColiders places above and below according to the zoom.
	/// </summary>
	public Transform colTop;
	public Transform colBottom;

	/// <summary>
	/// Finds the "Sounds" object by name. If it is missing, soundCtrl stays null, and every sound
	/// call in this class checks for null first.
	/// </summary>
	void OnEnable(){
		if(GameObject.Find ("Sounds") != null){
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}
	}

	/// <summary>
	/// Prepares the page numbered ScreensControl.textureNum. It clears the line lists, resets zoom
	/// and pan, and loads either saved progress or the original image into the plane textures. It
	/// then starts SetUpImage to build originalColors, clears the Undo folder, adds saved stickers
	/// depending on arg, and ends with AddTextureToMat. That last coroutine captures the first
	/// snapshot and turns input back on.
	/// </summary>
	public void SetUpPaintPlane(string arg){
		UnityEngine.Debug.Log ("Otvara sliku " + ScreensControl.textureNum);

		if (GameObject.Find ("CommunicationColoringPages") != null) {
			GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ().LogFlurryEvent ("Bojanka: " + ScreensControl.textureNum.ToString());
		}
		BlackLineList.Clear ();
		AllAreaList.Clear ();
		AreaList.Clear ();
		SaveMode = false;
		if(!CommunicationColoringPages.smallScreen)imageSize = 1024;
		else imageSize = 512;
		// Update ignores all input until AddTextureToMat sets this back to true after its delay.
		canClick = false;
		rtCamera.orthographicSize = 5f;
		MaxZoom = 1;
		plane.localPosition = Vector3.zero;
		plane.localScale = new Vector3 (1, 1, 1);

		// Takes the textures already on the materials so progress can be loaded into them in place
		// with LoadImage.
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		hitTex2 = paintPlane2.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		// When the "progres" key exists but the PNG file does not, hitTex keeps whatever texture
		// the material already had.
		if (PlayerPrefs.HasKey ("progres" + ScreensControl.textureNum.ToString())) {
			UnityEngine.Debug.Log ("Palim profres " + ScreensControl.textureNum.ToString());
			byte[] fileData;
			string path = Application.persistentDataPath + "/Progress" + "/Photo" + ScreensControl.textureNum.ToString() + ".png";
			if (System.IO.File.Exists (path)) {
				fileData = System.IO.File.ReadAllBytes (path);
				hitTex.LoadImage (fileData);
			} 
		} 
		else {
			UnityEngine.Debug.Log ("Palim original " + ScreensControl.textureNum.ToString());
			if (!CommunicationColoringPages.smallScreen) {
				hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString()) as Texture2D;
			} else {
				hitTex = Resources.Load ("ResourcesColoring/SmallImages/" + ScreensControl.textureNum.ToString ()) as Texture2D;
			}
		}

		// The second plane always starts from a blank resource, whatever was saved.
		if(!CommunicationColoringPages.smallScreen)hitTex2 = Resources.Load ("ResourcesColoring/testPrazna") as Texture2D;
		else hitTex2 = Resources.Load ("ResourcesColoring/testPraznaSmall") as Texture2D;

		paintPlane.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", hitTex);
		paintPlane2.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", hitTex2);

		StartCoroutine ("SetUpImage");
		FinishEffect.SetActive (false);
		watermark.SetActive (false);
		korak = 0;
		// Because korak was just set to 0 and the folder is removed, the snapshot AddTextureToMat
		// writes becomes Photo0 of a fresh undo history.
		DeleteUndoImages ();
		// Any other arg value adds no stickers.
		if(arg == "library") AddSavedStickers ();
		else if(arg == "myworks")AddSavedStickersMyWorks ();
		StartCoroutine ("AddTextureToMat");
	}

	/// <summary>
	/// Waits 0.2 s and a frame, then captures the render texture into the planes, writes the undo
	/// snapshot for the current korak, and enables input. It finishes by unloading unused assets.
	/// </summary>
	IEnumerator AddTextureToMat(){
		yield return new WaitForSeconds (0.2f);

		yield return new WaitForEndOfFrame ();
		StartCoroutine ("SaveTexture");
		StartCoroutine ("AddToUndoF");
		canClick = true;
		yield return new WaitForEndOfFrame ();
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// On the first opening of a page (no "SavedOriginal" key), it thresholds the material texture
	/// and saves it as the Original PNG. Every pixel whose average r,g,b is at or below 0.85 (small
	/// screen) or 0.4 (large) becomes pure black. For example, grey (0.5,0.5,0.5) turns black on a
	/// small screen but stays grey on a large one. On later openings it reads that PNG back into
	/// originalColors instead.
	/// </summary>
	IEnumerator SetUpImage(){
		if (!PlayerPrefs.HasKey ("SavedOriginal" + ScreensControl.textureNum.ToString ())) {
			hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
			originalColors = hitTex.GetPixels ();

			yield return new WaitForEndOfFrame ();


			if (CommunicationColoringPages.smallScreen) {
				for (int i = 0; i < originalColors.Length; i++) {
					if (CheckColor1 (originalColors [i], 0.85f)) {
						originalColors [i] = Color.black;
					}
				}
				hitTex.SetPixels (originalColors);
				hitTex.Apply ();
			} 
			else {
				for (int i = 0; i < originalColors.Length; i++) {
					if (CheckColor1 (originalColors [i], 0.4f)) {
						originalColors [i] = Color.black;
					}
				}
				hitTex.SetPixels (originalColors);
				hitTex.Apply ();
			}

			yield return new WaitForEndOfFrame ();
			// The key is set before the file is written. Any later opening of this page takes the
			// PNG branch below.
			PlayerPrefs.SetString ("SavedOriginal" + ScreensControl.textureNum.ToString (), "sss");
			SaveOriginalImage ();		
		} 
		else {
			// If this file is missing, originalColors keeps its value from the previous page.
			string put = Application.persistentDataPath + "/Original" + "/Photo" + ScreensControl.textureNum.ToString() + ".png";
			if (System.IO.File.Exists (put)) {
				byte[] fileData = System.IO.File.ReadAllBytes (put);
				// LoadImage resizes the texture to the PNG's own dimensions, so the size given
				// here only matters until the load.
				Texture2D pomTexture = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
				pomTexture.LoadImage (fileData);
				originalColors = pomTexture.GetPixels ();
				yield return new WaitForEndOfFrame ();
				Destroy (pomTexture);
			}	
		}

		UnityEngine.Debug.Log ("Kraj " + Time.realtimeSinceStartup);
	}

	/// <summary>
	/// Writes back the colours that Save stored in colorsForRefreshLines at each line position.
	/// </summary>
	public void RefreshBlackLine(){
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		var fillColor = hitTex.GetPixels ();
		for(int i = 0; i < BlackLineList.Count; i++){
			Vector2 pos = BlackLineList[i];
			int x = (int)pos.x;
			int y = (int)pos.y;
			// Assumes the texture width equals imageSize, and that colorsForRefreshLines has at
			// least as many entries as BlackLineList, as Save produces.
			fillColor [x + y * imageSize] = colorsForRefreshLines [i];
		}
		hitTex.SetPixels (fillColor);
		hitTex.Apply ();
	}

	/// <summary>
	/// Restores every line pixel to its thresholded value from originalColors rather than to the
	/// colours stored by Save. Each Color is converted to Color32 on assignment.
	/// </summary>
	public void RefreshBlackLine1(){
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		var fillColor = hitTex.GetPixels32 ();
		for(int i = 0; i < BlackLineList.Count; i++){
			Vector2 pos = BlackLineList[i];
			int x = (int)pos.x;
			int y = (int)pos.y;
			fillColor [x + y * imageSize] = originalColors[x + y * imageSize];
		}
		hitTex.SetPixels32 (fillColor);
		hitTex.Apply ();
	}

	/// <summary>
	/// CommunicationColoringPages.Editor selects the input path: mouse when it is true, touch
	/// otherwise. Both paths only act while canClick is set and no dialog is active.
	/// </summary>
	void Update () {
		if (CommunicationColoringPages.Editor) {
			if (canClick && !DialogsControl.dialogActive) {
				// Only a press on the object named PaintPlaneCol arms MouseUp. Presses elsewhere
				// are ignored by the release and drag logic.
				if (Input.GetMouseButtonDown (0)) {
					rez2dKamera = RaycastFunctCamera (Input.mousePosition);
					vremeKlika = Time.time;
					MouseUp = false;
					if (rez2dKamera == "PaintPlaneCol") {
						MouseUp = true;
						PozicijaPrviTouch = mainCam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
						PocetnaPozicijaAvatar = -plane.localPosition;
						// Tools that act on release only enable panning here. Brush tools record
						// the start point and run ClickOnPlaneFloodFill at the press point
						// straight away.
						if (BucketMode || PatternMode || eraseMode || StickerMode) {
							pressAndhold = true;
						} else if (BrushMode || WaterColorMode){
							oldPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
							ClickOnPlaneFloodFill (Input.mousePosition);

						}

					}
				} else if (Input.GetMouseButtonUp (0)) {
					string rez = RaycastFunctCamera (Input.mousePosition);
					if (MouseUp) {
						MouseUp = false;
						// A fill fires only when release hits the same object as the press, less
						// than 0.1 s later. A press at 2.00 s released at 2.08 s fills; released
						// at 2.15 s it counts as a pan and does nothing.
						if (BucketMode || PatternMode || eraseMode) {
							if (rez2dKamera == rez) {
								if (Time.time - vremeKlika < 0.1f) {
									if (BucketMode || eraseMode || PatternMode) {
										ClickOnPlaneFloodFill (Input.mousePosition);
									}
								}
							}
						} else if (BrushMode || WaterColorMode) {
							// Ends a stroke by capturing the stamped result and writing an undo
							// step.
							EndBrushPaint ();
							currnetSpeed = 0;

						}
					}
				}

				// While the button is held, fill and sticker tools pan the plane, and brush tools
				// lay stamps.
				if (Input.GetMouseButton (0)) {
					string rez = RaycastFunctCamera (Input.mousePosition);
					if (rez == "PaintPlaneCol") {
						if (BucketMode || PatternMode || eraseMode || StickerMode) {
							PozicijaDrugiTouch = mainCam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
							Move (PozicijaDrugiTouch);
						}
						if (BrushMode || WaterColorMode) {
							if (SaInstanciranje) {
								Vector3 rezCamera = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								// Raw speed is 0.05 × distance moved ÷ frame time, and
								// currnetSpeed then lerps toward it by deltaTime × 3. Moving 0.2
								// units in a 0.02 s frame gives a raw speed of 0.5; from 0 the
								// lerp factor is 0.06, so currnetSpeed becomes 0.03.
								float brzinaFloat = 0.05f * Vector3.Distance (oldPos, rezCamera) / Time.deltaTime;
								currnetSpeed = Mathf.Lerp (currnetSpeed, brzinaFloat, (Time.deltaTime) * 3);
								if (Mathf.Abs (currnetSpeed) < 0.8f) fastMove = false;
								else fastMove = true;
								// No stamp is laid while the pointer stays on the previous stamp's
								// point.
								if (oldPos != rezCamera) {
									Vector3 endPos0 = new Vector3 (rezCamera.x, rezCamera.y, 1f);
									if (BrushMode) {
										GameObject tempCrackObject = Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug")) as GameObject;
										tempCrackObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;

										// Speed picks the stamp scale: below 0.4 gives 0.3, below
										// 0.7 gives 0.7, anything else gives 1.4. Faster drags
										// make larger dabs.
										if (Mathf.Abs (currnetSpeed) < 0.4f) {
											tempCrackObject.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
										} else if (Mathf.Abs (currnetSpeed) < 0.7f) {
											tempCrackObject.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
										} else {
											tempCrackObject.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
										}
										tempCrackObject.transform.parent = brushContainer.transform;
										tempCrackObject.transform.localPosition = new Vector3 (endPos0.x, endPos0.y, 0);
										// The brush sound loop plays only while the smoothed speed
										// is above 0.1, so holding still silences it.
										if (currnetSpeed > 0.1f) {
											if(soundCtrl != null)soundCtrl.PustiLoop (9);
										} else {
											if(soundCtrl != null)soundCtrl.ZaustaviLoop (9);
										}
									} else if (WaterColorMode) {
										// Watercolour tints both child sprites and uses two sizes:
										// 0.75 below speed 0.7, and 2 at or above it.
										GameObject tempWaterColorObject = Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug1")) as GameObject;
										tempWaterColorObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;
										tempWaterColorObject.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = fill_color;
										if (Mathf.Abs (currnetSpeed) < 0.7f) {
											tempWaterColorObject.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
										} else {
											tempWaterColorObject.transform.localScale = new Vector3 (2f, 2f, 2f);
										}
										tempWaterColorObject.transform.parent = brushContainer.transform;
										tempWaterColorObject.transform.localPosition = new Vector3 (endPos0.x, endPos0.y, 0);
										if (currnetSpeed > 0.1f) {
											if(soundCtrl != null)soundCtrl.PustiLoop (10);
										} else {
											if(soundCtrl != null)soundCtrl.ZaustaviLoop (10);
										}
									}
									oldPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								}
							} else {
								Vector2 pointClickInTex = ReturnClickCordinate (Input.mousePosition);
							}
						}
					}
				}
			}
		} 
		else if (!CommunicationColoringPages.Editor) {
			// Touch path. One finger paints or taps, and two fingers pan and pinch.
			if (canClick && !DialogsControl.dialogActive) {
				if (Input.touchCount == 1) {

					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						MouseUp = false;
						rez2dKamera = RaycastFunctCamera (Input.mousePosition);
						if (rez2dKamera == "PaintPlaneCol") {
							MouseUp = true;
							vremeKlika = Time.time;
							JedanDole = true;
							DvaDole = false;
							// Fill and sticker tools do nothing on touch-down. They act in the
							// Ended phase, or pan during a two-finger gesture.
							if (BucketMode || PatternMode || eraseMode || StickerMode) {
							} else if (BrushMode || WaterColorMode) {
								oldPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));					
								ClickOnPlaneFloodFill (Input.GetTouch (0).position);
							}
						}
					} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						// Clearing pressAndhold here means one finger never pans in the touch
						// path. Stamping follows the mouse path, except that watercolour tints
						// every child, its sound threshold is 0.15, and a stamp is placed on every
						// Moved frame.
						if (MouseUp) {
							if (BucketMode || PatternMode || eraseMode || StickerMode) {
								pressAndhold = false;
							} else if (BrushMode || WaterColorMode) {
								pressAndhold = false;
								if (SaInstanciranje) {
									Vector3 rezCamera = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
									Vector3 endPos0 = new Vector3 (rezCamera.x, rezCamera.y, 1f);
									float brzinaFloat = 0.05f * Vector3.Distance (oldPos, rezCamera) / Time.deltaTime;
									currnetSpeed = Mathf.Lerp (currnetSpeed, brzinaFloat, (Time.deltaTime) * 3);
									if (Mathf.Abs (currnetSpeed) < 0.8f) fastMove = false;
									else fastMove = true;
									if (BrushMode) { 
										brushObj = Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug")) as GameObject;
										brushObj.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;
										if (Mathf.Abs (currnetSpeed) < 0.4f) {
											brushObj.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
										} else if (Mathf.Abs (currnetSpeed) < 0.7f) {
											brushObj.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
										} else {
											brushObj.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
										}
										if (currnetSpeed > 0.1f) {
											if(soundCtrl != null)soundCtrl.PustiLoop (9);
										} else {
											if(soundCtrl != null)soundCtrl.ZaustaviLoop (9);
										}
									} 
									else if (WaterColorMode) { 
										brushObj = Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug1")) as GameObject;
										for (int j = 0; j < brushObj.transform.childCount; j++) {
											brushObj.transform.GetChild (j).GetComponent<SpriteRenderer> ().color = fill_color;
										}
										if (Mathf.Abs (currnetSpeed) < 0.7f) {
											brushObj.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
										} else {
											brushObj.transform.localScale = new Vector3 (2f, 2f, 2f);
										}
										if (currnetSpeed > 0.15f) {
											if(soundCtrl != null)soundCtrl.PustiLoop (10);
										} else {
											if(soundCtrl != null)soundCtrl.ZaustaviLoop (10);
										}
									}
									brushObj.transform.parent = brushContainer.transform;
									brushObj.transform.localPosition = new Vector3 (endPos0.x, endPos0.y, 0);
									oldPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								} else {
									Vector2 pointClickInTex = ReturnClickCordinate (Input.mousePosition);
								}
							}
						}
					} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
						JedanDole = false;
						DvaDole = false;
						pressAndhold = false;
						string rez = RaycastFunctCamera (Input.GetTouch (0).position);
						if (MouseUp) {		
							MouseUp = false;
							if (BucketMode || PatternMode || eraseMode) {
								if (rez2dKamera == rez) {
									if (Time.time - vremeKlika < 0.15f) {
										if (BucketMode || eraseMode || PatternMode) {
											ClickOnPlaneFloodFill (Input.GetTouch (0).position);
										}
									}
								}
							} else if (BrushMode || WaterColorMode) {
								currnetSpeed = 0;
								EndBrushPaint ();
							}
						}
						SetUpCameraBlockColiders ();
					}
				}

				if (Input.touchCount == 2) {
					// Captures the pinch baseline when the second finger lands: both world points,
					// their distance, the current orthographic size and the plane offset.
					if (Input.GetTouch (1).phase == TouchPhase.Began) {
						rez2dKamera = RaycastFunctCamera (Input.mousePosition);
						if (rez2dKamera == "PaintPlaneCol") {
							if (BrushMode || WaterColorMode || BucketMode || PatternMode || eraseMode || StickerMode) {
								pressAndhold = true;
								PocetnaPozicijaAvatar = -plane.localPosition;
								PozicijaPrviTouch = mainCam.ScreenToWorldPoint(new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, -20));
								PozicijaDrugiTouch = mainCam.ScreenToWorldPoint(new Vector3 (Input.GetTouch (1).position.x, Input.GetTouch (1).position.y, -20));


								//Zumiranje
								PocetnoRastojanje = Vector3.Distance (PozicijaPrviTouch, PozicijaDrugiTouch);
								PocetniScale = rtCamera.orthographicSize;
								currnetScale = PocetniScale;
								JedanDole = false;
								DvaDole = true;
							}
						}
					} else if (Input.GetTouch (1).phase == TouchPhase.Ended) {
						JedanDole = false;
						DvaDole = false;
						pressAndhold = false;
						scaleImage = true;
						SetUpCameraBlockColiders ();
					}
				}

				// With one finger left, DvaDole is cleared so the pinch stops. With none, every
				// gesture flag is reset.
				if (Input.touchCount == 0) {
					JedanDole = false;
					DvaDole = false;
					pressAndhold = false;
				} else if (Input.touchCount == 1) {
					DvaDole = false;
				}


				// Pans with the first finger, then scales in inverse proportion to the finger
				// spread: target = start distance × start size ÷ current distance. A start
				// distance of 2 at size 5, with the fingers now 4 apart, gives a target of 2.5.
				// That target is approached at deltaTime × 5 and clamped to [MaxZoom, 5].
				if (DvaDole && !JedanDole && pressAndhold) {
					//Pomeranje
					Move (Camera.main.ScreenToWorldPoint(new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, -20)));


					//Skaliranje
					float Rastojanje = Vector3.Distance (Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 1.771251f)), Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (1).position.x, Input.GetTouch (1).position.y, 1.771251f)));
					float Scaler = (PocetnoRastojanje * PocetniScale) / Rastojanje;
					currnetScale = Mathf.Lerp (currnetScale, Scaler, Time.deltaTime * 5);
					rtCamera.orthographicSize = currnetScale;
					rtCamera.orthographicSize = Mathf.Clamp (rtCamera.orthographicSize, MaxZoom, 5);

				}  else if (scaleImage && rtCamera.orthographicSize > 4.9f) {
					if (Mathf.Abs (rtCamera.orthographicSize) < 0.01f) {
						scaleImage = false;
						plane.localPosition = Vector3.zero;
					} else {
						scaleImage = true;
						plane.localPosition = Vector3.Lerp (plane.localPosition, Vector3.zero, Time.deltaTime * lerpSpeed);
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the plane by the negated finger offset from the gesture start, relative to where the
	/// plane was. Bounds shrink with zoom. At size 1, minX is about -3.919 and maxY about -4.0, so
	/// x stays in [-3.919, 3.919] and y in [-4, 4]. At size 5 both bounds are about 0, and the a
	/// &lt; 5 check blocks movement entirely.
	/// </summary>
	void Move(Vector3 Pozicija){
		float a = rtCamera.orthographicSize;

		float minX = 0.97972614f * a - 4.8986306f;
		float maxY = -(-1.000001f * a + 5.000005f);

		if (pressAndhold && a < 5) {	
			float x;
			float y;
			x = PocetnaPozicijaAvatar.x + Pozicija.x - PozicijaPrviTouch.x;
			y = PocetnaPozicijaAvatar.y + Pozicija.y - PozicijaPrviTouch.y;
			plane.localPosition = new Vector3 (Mathf.Clamp(-x, minX, -minX), Mathf.Clamp(-y, maxY, -maxY), 0);

		}
	}

	/// <summary>
	/// Converts a screen point to a pixel. A raycast gives the texture UV, which is scaled by the
	/// texture size; UV (0.25, 0.5) on 1024 gives pixel (256, 512). It then fills the region around
	/// that pixel. A raycast miss returns UV (0,0), so the fill starts at pixel (0,0).
	/// </summary>
	void ClickOnPlaneFloodFill(Vector3 arg){		
		if (BucketMode || PatternMode){
			if(soundCtrl != null) soundCtrl.PustiZvuk (1);
		}
		else if (eraseMode)	{
			if(soundCtrl != null) soundCtrl.PustiZvuk (3);
		}			
		// Start time, used only for the duration log after the fill is saved.
		pocVreme = Time.realtimeSinceStartup;
		Vector2 pointClickInTex = RaycastFunctCameraCord(arg);	
		pointClickInTex = new Vector2(pointClickInTex.x * hitTex.width, pointClickInTex.y * hitTex.height);
		int x = Mathf.FloorToInt (pointClickInTex.x);
		int y = Mathf.FloorToInt (pointClickInTex.y);
		hitTex = (paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D);

		Color fillColor;

		// Fill tools use fill_color. Brush tools build a colour from blackColor's channels with
		// alpha 0.
		if (BucketMode || eraseMode || PatternMode) {
			fillColor = (Color)fill_color;
		}
		else{
			fillColor.a = 0;
			fillColor.r = blackColor.r;
			fillColor.g = blackColor.g;
			fillColor.b = blackColor.b;
		}

		AddPixelsAreaToList(hitTex, (int)x, (int)y, fillColor);
		// Fill tools go on to capture and record an undo step. Brush tools only upload the pixels,
		// because their stroke is recorded when the press ends.
		if (BucketMode || eraseMode || PatternMode) {
			EndSeedFill ();
		}
		else{
			hitTex.Apply(false);
		}
	}

	/// <summary>
	/// Uploads the filled pixels first, so the capture in EndSeedFillCor sees them.
	/// </summary>
	void EndSeedFill(){
		hitTex.Apply(false);
		StartCoroutine ("EndSeedFillCor");
	}

	/// <summary>
	/// After the next fixed-update step, it captures the render texture. While canUndo is set, it
	/// also advances korak and writes the new snapshot.
	/// </summary>
	IEnumerator EndSeedFillCor(){
		yield return new WaitForFixedUpdate ();

		StartCoroutine ("SaveTexture");
		if (canUndo) {
			korak++;
			StartCoroutine("AddToUndoF");
		}
		Debug.Log ("Vreme " + (Time.realtimeSinceStartup - pocVreme));
	}

	/// <summary>
	/// Stops both brush loops and always records a new undo step, with no canUndo check.
	/// </summary>
	void EndBrushPaint(){
		if(soundCtrl != null){
			soundCtrl.ZaustaviLoop (10);
			soundCtrl.ZaustaviLoop (9);
		}
		StartCoroutine ("SaveTexture");
		korak++;
		StartCoroutine("AddToUndoF");
		Debug.Log ("Vreme " + (Time.realtimeSinceStartup - pocVreme));
	}

	/// <summary>
	/// Reads the active render texture (rt, or rtSmall on small screens) twice into two new
	/// point-filtered textures and assigns one to each plane. Only then does it delete the stamp
	/// objects, check for completion and clear doUndo. Deleting the stamps before the assignment
	/// would drop the stroke from the image.
	/// </summary>
	IEnumerator SaveTexture(){
		if(!CommunicationColoringPages.smallScreen) RenderTexture.active = rt;
		else RenderTexture.active = rtSmall;
		Texture2D temphitTex = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
		temphitTex.filterMode = FilterMode.Point;
		temphitTex.wrapMode = TextureWrapMode.Clamp;
		temphitTex.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		temphitTex.Apply(false);
		Texture2D temphit2Tex = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
		temphit2Tex.filterMode = FilterMode.Point;
		temphit2Tex.wrapMode = TextureWrapMode.Clamp;
		temphit2Tex.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		temphit2Tex.Apply(false);
		RenderTexture.active = null;
		yield return new WaitForEndOfFrame ();

		paintPlane.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", temphitTex);
		paintPlane2.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", temphit2Tex);
		// Hides the pattern indicator unless pattern mode is active. In pattern mode the bucket
		// indicator is hidden instead.
		if (!PatternMode) patternObject.SetActive (false);
		else if (!BucketMode || !eraseMode) bucketObject.SetActive (false);

		// The stamp objects are removed once the captured image is on the planes.
		foreach (Transform t in brushContainer.transform) {
			Destroy (t.gameObject);
		}
		CheckIfImageIsColored ();
		Resources.UnloadUnusedAssets ();
		yield return new WaitForEndOfFrame ();
		doUndo = false;
	}

	/// <summary>
	/// Scanline flood fill that writes into hitTex without uploading it; the caller calls Apply.
	/// For each queued point it spans right and then left along the row, stopping at an already
	/// masked pixel or at a dark original pixel (average ≤ tol0, which is 0.3). Each span pixel is
	/// recoloured and masked, and unmasked pixels directly above and below are queued.
	/// </summary>
	void AddPixelsAreaToList(Texture2D aTex, int aX, int aY, Color aFillColor){		
		canUndo = true;
		int fill_tolerance = 120;
		float tol0 = 0.1f;
		if (BucketMode || eraseMode) {
			fill_tolerance = 75;
			tol0 = 0.3f;
		} else {
			fill_tolerance = 75;
			tol0 = 0.3f;
		}

		int width = aTex.width;
		int height = aTex.height;
		Color[] aColor = aTex.GetPixels();
		Color pixelColor;
		Color oldColor = originalColors [aX + aY * width];

		byte[] mask = new byte[aColor.Length];
		Queue<Point> queue = new Queue<Point> ();
		queue.Enqueue(new Point(aX, aY));
		if (BucketMode || PatternMode) {
			if(soundCtrl != null) soundCtrl.PustiZvuk (1);
		}
		else if (eraseMode)	{
			if(soundCtrl != null) soundCtrl.PustiZvuk (3);
		}



		while (queue.Count > 0) {
			Point point = queue.Dequeue();
			// Seeds that land on a dark line pixel are dropped. A tap directly on a line therefore
			// fills nothing.
			if (CheckColor1 (originalColors [point.x + point.y * width], tol0)) continue;
			for (var x1 = point.x; x1 < width; x1++) {		
				if (mask [x1 + point.y * width] > 0) break;
				if (CheckColor1 (originalColors [x1 + point.y * width], tol0)) break;
				// Bucket, erase and watercolour multiply the original pixel by the fill colour, so
				// white line art (1,1,1,1) takes the fill colour exactly. Any other mode keeps the
				// original rgb and sets alpha to 1 − brightness: an original of (0.6,0.6,0.6) gets
				// alpha 0.4, and pure white becomes transparent.
				if (BucketMode || eraseMode || WaterColorMode) {
					pixelColor = (Color)originalColors [x1 + point.y * width] * aFillColor;
				} else {
					Color pomBC = originalColors [x1 + point.y * width];
					float tempAlpha = (pomBC.r + pomBC.g + pomBC.b) / 3;
					pomBC.a = 1 - tempAlpha;
					pixelColor = pomBC;
				}
				aColor [x1 + point.y * width] = pixelColor;
				mask [x1 + point.y * width] = 1;
				if ((point.y + 1) < height && mask [x1 + point.y * width + width] == 0)
					queue.Enqueue (new Point (x1, point.y + 1));
				if ((point.y - 1) >= 0 && mask [x1 + point.y * width - width] == 0)
					queue.Enqueue (new Point (x1, point.y - 1));
			}
			// Same per-pixel work as the rightward pass, starting one pixel left of the seed.
			for (var x1 = point.x - 1; x1 >= 0; x1--) {
				if (mask [x1 + point.y * width] > 0) break;
				if (CheckColor1 (originalColors [x1 + point.y * width], tol0)) break;
				if (BucketMode || eraseMode || WaterColorMode) {
					pixelColor = (Color)originalColors [x1 + point.y * width] * aFillColor;
				} else {
					Color pomBC = originalColors [x1 + point.y * width];
					float tempAlpha = (pomBC.r + pomBC.g + pomBC.b) / 3;
					pomBC.a = 1 - tempAlpha;
					pixelColor = pomBC;
				}
				aColor [x1 + point.y * width] = pixelColor;
				mask [x1 + point.y * width] = 1;
				if ((point.y + 1) < height && mask [x1 + point.y * width + width] == 0)
					queue.Enqueue (new Point (x1, point.y + 1));
				if ((point.y - 1) >= 0 && mask [x1 + point.y * width - width] == 0)
					queue.Enqueue (new Point (x1, point.y - 1));
			}
		}

		hitTex.SetPixels (aColor);
	}

	/// <summary>
	/// Reloads the saved Original PNG into the plane and destroys all stickers. It removes the
	/// completion flag and the sticker-position key, hides the finish effect, and recaptures
	/// through AddTextureToMat.
	/// </summary>
	void ResetSavedTexture(){
		byte[] fileData;
		string path = Application.persistentDataPath + "/Original" + "/Photo" + ScreensControl.textureNum.ToString() + ".png";
		if (System.IO.File.Exists (path)) {
			fileData = System.IO.File.ReadAllBytes (path);
			hitTex.LoadImage (fileData);
			paintPlane.GetComponent<MeshRenderer> ().material.mainTexture = hitTex;
		} 
		for (int i = 0; i <StickerContainer.transform.childCount; i++) {
			Destroy (StickerContainer.transform.GetChild (i).gameObject);
		}
		PlayerPrefs.DeleteKey ("CheckFinish" + ScreensControl.textureNum.ToString ());
		PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());

		FinishEffect.SetActive (false);

		StartCoroutine ("AddTextureToMat");
	}

	/// <summary>
	/// Waits until the frame has rendered, then writes the current plane texture as an undo
	/// snapshot.
	/// </summary>
	IEnumerator AddToUndoF(){
		
		yield return new WaitForEndOfFrame ();
		AddTextureToUndoFolder ();
	}

	/// <summary>
	/// Writes Undo/Photo{korak}.png and overwrites any file already at that step.
	/// </summary>
	void AddTextureToUndoFolder(){
		if(!Directory.Exists(Application.persistentDataPath + "/Undo"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Undo");
		}

		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] fileData = hitTex.EncodeToPNG();
		string path = Application.persistentDataPath + "/Undo" + "/Photo" + korak.ToString () +".png";
		File.WriteAllBytes (path, fileData);
	}

	/// <summary>
	/// Requests are ignored while an undo is running. doUndo is cleared at the end of the
	/// SaveTexture call that follows.
	/// </summary>
	void UndoFunction(){
		if (!doUndo) {
			StartCoroutine ("UndoCor");
		}
	}

	/// <summary>
	/// Steps back one snapshot. With korak 3 it loads Photo2, deletes Photo3 and sets korak to 2.
	/// At korak 0 nothing loads and korak stays 0. If the previous file is missing, korak is left
	/// as it was. Either way the render texture is recaptured after 0.2 s.
	/// </summary>
	IEnumerator UndoCor(){
		doUndo = true;
		yield return new WaitForEndOfFrame ();
		if (korak - 1 >= 0) {
			string path = Application.persistentDataPath + "/Undo" + "/Photo" + (korak - 1).ToString () +".png";
			if (System.IO.File.Exists (path)) {
				byte[] fileData;
				fileData = System.IO.File.ReadAllBytes (path);
				hitTex.LoadImage (fileData);
				paintPlane.GetComponent<MeshRenderer> ().material.mainTexture = hitTex;

				string pathDelete = Application.persistentDataPath + "/Undo" + "/Photo" + korak.ToString () +".png";
				System.IO.File.Delete (pathDelete);
				korak--;
			}
		}
		else {
			UnityEngine.Debug.Log ("Nije Nasao taj korak " + (korak - 1));
			korak = 0;
		}
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForEndOfFrame ();
		StartCoroutine ("SaveTexture");
	}

	/// <summary>
	/// Moves every sticker's first child to the Default layer for the capture and back to layer 9
	/// afterwards. It captures the render texture as RGB24, scales it to 512 × 512 and writes
	/// ProgressSticker/Photo{num}.png. Finally it destroys the stickers and hands over to
	/// paintScreen.
	/// </summary>
	IEnumerator SaveProgressWithSticker(){
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = LayerMask.NameToLayer ("Default");
			}
		}
		yield return new WaitForSeconds (0.2f);
		if (!Directory.Exists(Application.persistentDataPath + "/ProgressSticker"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		}
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		}
		else RenderTexture.active = rtSmall;
		Texture2D tempS = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempS, 512, 512);
		tempS.Apply(false);
		RenderTexture.active = null;
		yield return new WaitForEndOfFrame ();
		byte[] fileData = tempS.EncodeToPNG();
		string path = Application.persistentDataPath + "/ProgressSticker" + "/Photo" + ScreensControl.textureNum.ToString () +".png";
		File.WriteAllBytes (path, fileData);
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 9;
			}
		}
		yield return new WaitForSeconds (0.2f);
		Destroy (tempS);
		for (int i = 0; i <StickerContainer.transform.childCount; i++) {
			Destroy (StickerContainer.transform.GetChild (i).gameObject);
		}
		paintScreen.ContinueToLibraryScren ();
	}

	/// <summary>
	/// Builds the share outputs. It takes a full-size capture with the watermark shown and saves it
	/// as Finished/Photo{N}. It then takes a second capture without the watermark and writes two
	/// 512 × 512 copies: an RGB24 preview and an ARGB32 console image with faded edges.
	/// </summary>
	IEnumerator SaveSharedImageCor(){
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = LayerMask.NameToLayer ("Default");
			}
		}
		watermark.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		if (!Directory.Exists(Application.persistentDataPath + "/Finished"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Finished");
		}

		if (!Directory.Exists(Application.persistentDataPath + "/ProgressSticker"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		}

		if (!Directory.Exists(Application.persistentDataPath + "/ImageForConsole"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ImageForConsole");
		}

		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else
			RenderTexture.active = rtSmall;

		Texture2D tempS = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		tempS.Apply(false);
		RenderTexture.active = null;
		byte[] fileData = tempS.EncodeToPNG();
		int PomNum = 0;

		// Picks the first unused index. If Photo0 and Photo1 already exist, N is 2, and that value
		// is stored under ImageNumForShare.
		while (File.Exists (Application.persistentDataPath + "/Finished" + "/Photo" + PomNum.ToString () + ".png")) {
			PomNum++;
		}
		PlayerPrefs.SetInt ("ImageNumForShare", PomNum);
		string path = Application.persistentDataPath + "/Finished" + "/Photo" + PomNum.ToString () +".png";
		File.WriteAllBytes (path, fileData);
		watermark.SetActive (false);
		yield return new WaitForEndOfFrame ();
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else
			RenderTexture.active = rtSmall;
		Texture2D tempS1 = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS1.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempS1, 512, 512);
		tempS1.Apply (false);
		Texture2D tempKonzola = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
		tempKonzola.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempKonzola, 512, 512);
		tempKonzola.Apply (false);
		RenderTexture.active = null;

		// Fades a 22-pixel border by writing alpha. On the left edge alpha = i / 22, so column 11
		// gets 0.5. In corners alpha uses the smaller distance to the two nearest edges, so (5,
		// 10) gets 5 / 22. The literal 512 matches the size the image was scaled to.
		for (int i = 0; i < tempKonzola.width; i++) {
			for (int j = 0; j < tempKonzola.height; j++) {
				if (i <= 22 && j >= 22 && j <= 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					color.a = i / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (i >= 512 - 22 && j >= 22 && j <= 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					color.a = (512 - i) / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (j <= 22 && i >= 22 && i <= 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					color.a = j / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (j >= 512 - 22 && i >= 22 && i <= 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					color.a = (512 - j) / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (i > 512 - 22 && j < 22) {
					var color = tempKonzola.GetPixel (i, j);
					var min = Mathf.Min (512 - i, j);
					color.a = min / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (i < 22 && j < 22) {
					var color = tempKonzola.GetPixel (i, j);
					var min = Mathf.Min (i, j);
					color.a = min / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (i < 22 && j > 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					var min = Mathf.Min (i, (512 - j));
					color.a = min / 22f;
					tempKonzola.SetPixel (i, j, color);
				} else if (i > 512 - 22 && j > 512 - 22) {
					var color = tempKonzola.GetPixel (i, j);
					var min = Mathf.Min ((512 - i), (512 - j));
					color.a = min / 22f;
					tempKonzola.SetPixel (i, j, color);
				}
			}
		}
		tempKonzola.Apply ();

		byte[] fileDataKonzola = tempKonzola.EncodeToPNG ();
		string pathKonzola = Application.persistentDataPath + "/ImageForConsole" + "/Photo" + ScreensControl.textureNum.ToString () + ".png";
		File.WriteAllBytes (pathKonzola, fileDataKonzola);

		PlayerPrefs.SetString ("PutanjaSlikeZaKonzolu", pathKonzola);

		byte[] fileData1 = tempS1.EncodeToPNG();
		string path1 = Application.persistentDataPath + "/ProgressSticker" + "/Photo" + ScreensControl.textureNum.ToString () +".png";
		File.WriteAllBytes (path1, fileData1);
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 9;
			}
		}
		// Marks this page as finished before returning to the share screen.
		PlayerPrefs.SetString ("finishedTex" + ScreensControl.textureNum.ToString (), "sss");
		yield return new WaitForSeconds (0.2f);
		watermark.SetActive (false);
		Destroy (tempS);
		Destroy (tempKonzola);
		paintScreen.ContinueToShareScren();
	}

	/// <summary>
	/// Saves each sticker's world x, y and numeric sprite name under a key equal to the page
	/// number. float.Parse throws if a sprite name is not a number. With no stickers the key is
	/// removed.
	/// </summary>
	void SaveStickerPosition(){
		if (StickerContainer.transform.childCount > 0) {
			stickerArray = new Vector3[StickerContainer.transform.childCount];
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				float x = StickerContainer.transform.GetChild (i).position.x;
				float y = StickerContainer.transform.GetChild (i).position.y;
				string name = StickerContainer.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().sprite.name.ToString ();
				float spriteNumber = float.Parse (name);
				stickerArray [i] = new Vector3 (x, y, spriteNumber);
			}
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());
			PlayerPrefsX.SetVector3Array (ScreensControl.textureNum.ToString (), stickerArray);
		} else {
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());
		}
	}

	/// <summary>
	/// Same layout as SaveStickerPosition, stored under the page number plus "Share".
	/// </summary>
	void SaveStickerPositionForShare(){
		if (StickerContainer.transform.childCount > 0) {
			stickerArray2 = new Vector3[StickerContainer.transform.childCount];
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				float x = StickerContainer.transform.GetChild (i).position.x;
				float y = StickerContainer.transform.GetChild (i).position.y;
				string name = StickerContainer.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().sprite.name.ToString ();
				float spriteNumber = float.Parse (name);
				stickerArray2 [i] = new Vector3 (x, y, spriteNumber);
			}
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString () + "Share");
			PlayerPrefsX.SetVector3Array (ScreensControl.textureNum.ToString () + "Share", stickerArray2);
		} else {
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString () + "Share");
		}
	}

	void AddSavedStickers(){
		paintScreen.AddSavedStickers();
	}

	void AddSavedStickersMyWorks(){
	}

	/// <summary>
	/// Saves the thresholded line art to Original/Photo{num}.png, which SetUpImage reads back on
	/// later openings. It also saves paintPlane2's texture to Test/Photo.png.
	/// </summary>
	void SaveOriginalImage(){
		if(!Directory.Exists(Application.persistentDataPath + "/Original"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Original");
		}

		if(!Directory.Exists(Application.persistentDataPath + "/Test"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Test");
		}
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		hitTex2 = paintPlane2.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] fileData = hitTex.EncodeToPNG();
		byte[] fileData2 = hitTex2.EncodeToPNG();
		string path = Application.persistentDataPath + "/Original" + "/Photo" + ScreensControl.textureNum.ToString () +".png";
		File.WriteAllBytes (path, fileData);
		string path2 = Application.persistentDataPath + "/Test" + "/Photo" + ".png";
		File.WriteAllBytes (path2, fileData2);
	}

	/// <summary>
	/// Saves sticker positions first, then the sticker-free texture with its "progres" key, which
	/// SetUpPaintPlane checks next time. It ends with the capture that includes stickers and leaves
	/// the screen.
	/// </summary>
	public void SaveCurrentProgress(){
		SaveStickerPosition ();
		CurrentProgressSaveWithoutSticker ();
		StartCoroutine ("SaveProgressWithSticker");

	}

	void CurrentProgressSaveWithoutSticker(){
		if(!Directory.Exists(Application.persistentDataPath + "/Progress"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Progress");
		}
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] fileData = hitTex.EncodeToPNG();
		string path = Application.persistentDataPath + "/Progress" + "/Photo" + ScreensControl.textureNum.ToString () +".png";
		File.WriteAllBytes (path, fileData);
		PlayerPrefs.SetString ("progres" + ScreensControl.textureNum.ToString (), "sss");
	}

	/// <summary>
	/// Removes the Undo folder and every snapshot in it.
	/// </summary>
	void DeleteUndoImages(){
		string deletePath = Application.persistentDataPath + "/Undo";
		DirectoryInfo DI = new DirectoryInfo(deletePath);
		if (System.IO.Directory.Exists (deletePath)) {
			DI.Delete (true);
		}
	}

	/// <summary>
	/// Runs the finish effect once per page. When almost no white is left, it resets zoom and pan,
	/// shows the effect, switches sound loops and sets the "CheckFinish" key so the effect does not
	/// repeat.
	/// </summary>
	void CheckIfImageIsColored(){
		if (CountWhitePixels () && !PlayerPrefs.HasKey ("CheckFinish" + ScreensControl.textureNum.ToString ())) {
			rtCamera.orthographicSize = 5;
			plane.localPosition = Vector3.zero;
			FinishEffect.SetActive (true);
			PlayerPrefs.SetString ("CheckFinish" + ScreensControl.textureNum.ToString (), "sss");
			if (soundCtrl != null) {
				soundCtrl.ZaustaviLoop (4);
				soundCtrl.PustiLoop (8);
			}

		}
	}

	/// <summary>
	/// Returns true when at most 20 pixels are near-white (average above 250), stopping early at
	/// the 21st. A pixel (255,252,250) averages 252 and counts as white.
	/// </summary>
	bool CountWhitePixels(){
		indexPixels = 0;
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		Color32[] tempPix = hitTex.GetPixels32 ();
		for (int i = 0; i < tempPix.Length; i++) {
			if (!CheckColor (tempPix [i], 250)) {
				indexPixels++;
				if (indexPixels > 20)
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when the average of r, g and b, on a 0–1 scale, is at or below tol. Alpha is ignored.
	/// (0.2,0.3,0.4) averages 0.3, so it counts as dark at tol 0.4.
	/// </summary>
	bool CheckColor1(Color c, float tol){
		float red = c.r;
		float green = c.g;
		float blue = c.b;
		float tempColor = (red + green + blue) / 3;
		if (tempColor <=tol) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Uses integer division, so the average is truncated. (251,251,250) gives 752 / 3 = 250, which
	/// is at the limit and returns true.
	/// </summary>
	bool CheckColor(Color32 c, int tol){
		int red = c.r;
		int green = c.g;
		int blue = c.b;
		int tempColor = (red + green + blue) / 3;
		if (tempColor <=tol) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Exact Color32 equality against the palette.
	/// </summary>
	bool CheckColorIsInList(Color32 c){
		if (!listOfColors.Contains (c)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Appends 100 colours on every call. Calling it twice stores each colour twice.
	/// </summary>
	public void AddColorsToList(){
		for (int i = 0; i < 100; i++) {
			listOfColors.Add (paintScreen.ReturnColor (i));
		}
	}


	/// <summary>
	/// Reads the path stored under "filePath" + n. It deserialises the file through
	/// PlayerDataBinder into loaded_data, then applies it with Save. A missing file is only logged.
	/// </summary>
	void LoadFile(int brojka){
		string put = string.Empty;
		put = PlayerPrefs.GetString ("filePath" + brojka.ToString ());
		if (File.Exists (put)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new PlayerDataBinder ();
			FileStream file = File.Open (put, FileMode.Open);
			loaded_data = (PlayerData)bf.Deserialize (file);
			file.Close ();
			Save ();
		}else {
			UnityEngine.Debug.Log ("Nije Ucitan Fajl");

		}

	}

	/// <summary>
	/// Its line arrays are sized from BlackLineList.Count at construction and are replaced by
	/// deserialisation.
	/// </summary>
	PlayerData loaded_data = new PlayerData ();
	void Save(){
		// Appends loaded positions to BlackLineList without clearing it, so earlier entries stay
		// until SetUpPaintPlane clears the list.
		loaded_data.SaveInLIst ();
		// Keeps the colour now under each loaded line position, for RefreshBlackLine.
		Color32[] bojeLinija = (paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D).GetPixels32 ();
		colorsForRefreshLines.Clear ();
		foreach (Vector2 pos in BlackLineList) {
			// Indexes as if the texture width equals imageSize.
			colorsForRefreshLines.Add (bojeLinija [(int)pos.x + (int)pos.y * imageSize]);
		}
		UnityEngine.Debug.Log ("Ucitan Fajl");
	}


	/// <summary>
	/// Writes nothing unless SaveMode or FloodFillMode is set. Otherwise it serialises the current
	/// line positions to playerinfo{n}.dat.
	/// </summary>
	public void SaveFile(int brojka){
		if (SaveMode || FloodFillMode) {
			string file = Application.persistentDataPath + "/playerinfo" + brojka.ToString () + ".dat";
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream f = File.Create (file);
			PlayerData data = new PlayerData ();
			data.SetDataForSave ();
			bf.Serialize (f, data);
			f.Close ();
			UnityEngine.Debug.Log ("sacuvao u fajl");
		}
	}

	/// <summary>
	/// Maps only PlayerData, float[] and float[][] by full type name and ignores the assembly name.
	/// Any other type name in the stream throws SerializationException, which aborts the load.
	/// </summary>
	sealed class PlayerDataBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName){
			if (typeName == typeof(PlayerData).FullName) return typeof(PlayerData);
			if (typeName == typeof(float[]).FullName) return typeof(float[]);
			if (typeName == typeof(float[][]).FullName) return typeof(float[][]);
			throw new SerializationException ("Unexpected type " + typeName);
		}
	}

	[Serializable]
	public class PlayerData{
		public int numOFAreas;

		public float[][] xPos;
		public float[][] yPos;
		/// <summary>
		/// Sized from BlackLineList at construction, so SetDataForSave must run before the list
		/// grows. A longer list would index past the end of the arrays.
		/// </summary>
		public float[] xLinePos = new float[BlackLineList.Count];
		public float[] yLinePos = new float[BlackLineList.Count];

		public PlayerData() {
		}

		public void SetDataForSave(){
			for (int j = 0; j < BlackLineList.Count; j++) {
				xLinePos [j] = BlackLineList[j].x;
				yLinePos [j] = BlackLineList[j].y;
			}
		}

		/// <summary>
		/// Large screens add the stored positions as they are. Small screens halve and floor them
		/// to fit the 512 texture, so (301,77) becomes (150,38).
		/// </summary>
		public void SaveInLIst(){
			if(!CommunicationColoringPages.smallScreen){
				for (int i = 0; i < xLinePos.Length; i++) {
					Vector2 tempVector = new Vector2 (xLinePos[i], yLinePos[i]);
					BlackLineList.Add (tempVector);
				}
			} else {
				for (int i = 0; i < xLinePos.Length; i++) {
					Vector2 tempVector = new Vector2 ((float)Mathf.FloorToInt(xLinePos[i]/2), (float)Mathf.FloorToInt(yLinePos[i]/2));
					BlackLineList.Add (tempVector);
				}
			}

		}
	}

	/// <summary>
	/// Pixel coordinate for the fill queue. Short fields hold images up to 32767 pixels wide, and
	/// the int constructor casts its arguments.
	/// </summary>
	public struct Point{
		public short x, y;
		public Point(short aX, short aY) {
			x = aX;
			y = aY;
		}
		public Point(int aX, int aY): this((short)aX, (short)aY) { }
	}

	/// <summary>
	/// Also tints the bucket indicator, leaves erase mode and hides the finish effect. No other
	/// tool flag is changed.
	/// </summary>
	public void SetColor(Color32 col){
		fill_color = col;
		bucketObject.GetComponent<SpriteRenderer> ().color = fill_color;
		eraseMode = false;
		FinishEffect.SetActive (false);
	}

	public void undoFunction(){
		UndoFunction ();
	}

	/// <summary>
	/// ResetSavedTexture starts its recapture with a 0.2 s delay. The undo folder is therefore
	/// deleted and korak zeroed before the snapshot is written, which becomes Photo0.
	/// </summary>
	public void resetFunction(){
		rtCamera.orthographicSize = 5;
		plane.localPosition = Vector3.zero;
		ResetSavedTexture ();
		DeleteUndoImages ();
		korak = 0;

	}

	/// <summary>
	/// The bucket indicator appears one frame later, tinted with the current fill_color.
	/// </summary>
	public void bucketFunction(){
		eraseMode = false;
		BucketMode = true;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		StartCoroutine ("EnableBucketObject");
	}

	public void brushFunction(){
		eraseMode = false;
		BucketMode = false;
		BrushMode = true;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}
	/// <summary>
	/// Sets fill_color to white, so erase fills multiply the original line art by white.
	/// </summary>
	public void eraseFunction(){
		eraseMode = true;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		fill_color = whiteColor;
		patternObject.SetActive (false);
		StartCoroutine ("EnableBucketObject");

	}

	/// <summary>
	/// Saves progress and both sticker lists before the share capture, which then leaves the
	/// screen.
	/// </summary>
	public void shareFunction(){
		CurrentProgressSaveWithoutSticker ();
		SaveStickerPosition ();
		SaveStickerPositionForShare ();
		StartCoroutine ("SaveSharedImageCor");
	}

	public void WaterFunction(){
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = true;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}

	/// <summary>
	/// The pattern indicator is turned on at the end of the frame.
	/// </summary>
	public void PatternFunction(){
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		StickerMode = false;
		PatternMode = true;
		StartCoroutine ("EnablePatternObject");
	}

	IEnumerator EnablePatternObject(){
		yield return new WaitForEndOfFrame ();
		patternObject.SetActive (true);
	}

	IEnumerator EnableBucketObject(){
		yield return new WaitForEndOfFrame ();
		bucketObject.SetActive (true);
		bucketObject.GetComponent<SpriteRenderer> ().color = fill_color;
	}

	public void StickerFunction(){
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = true;

		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}
	/// <summary>
	/// Places the colliders at ±(1.0266666 × size + 3.6666667). At size 5 that is ±8.8; at size 1
	/// it is about ±4.693.
	/// </summary>
	void SetUpCameraBlockColiders(){
		float cameraOrthoSize = rtCamera.orthographicSize;
		float range = 1.0266666f * cameraOrthoSize + 3.6666667f;
		colTop.localPosition = new Vector3 (0, range, 5f);
		colBottom.localPosition = new Vector3 (0, -range, 5f);
	}

	/// <summary>
	/// Like the scaling in ClickOnPlaneFloodFill, but it uses hitTex2's size when SaInstanciranje
	/// is false. A miss gives (0,0).
	/// </summary>
	Vector2 ReturnClickCordinate(Vector3 arg){
		Vector2 pointClickInTex = RaycastFunctCameraCord(arg);
		if(SaInstanciranje)pointClickInTex = new Vector2(pointClickInTex.x * hitTex.width, pointClickInTex.y * hitTex.height);
		else pointClickInTex = new Vector2(pointClickInTex.x * hitTex2.width, pointClickInTex.y * hitTex2.height);
		int x = Mathf.FloorToInt (pointClickInTex.x);
		int y = Mathf.FloorToInt (pointClickInTex.y);
		Vector2 Clickrezh = new Vector2 ((float)x, (float)y);
		return Clickrezh;
	}

	/// <summary>
	/// Casts up to 50 units from rtCamera and returns the name of the object hit, or an empty
	/// string on a miss. Callers compare the result with "PaintPlaneCol".
	/// </summary>
	string RaycastFunctCamera(Vector3 tach){		
		RaycastHit hit;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 50f)) { 
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns the UV of the hit, which Unity only reports meaningfully for mesh colliders. A miss
	/// returns (0,0), which looks the same as a hit at that UV corner.
	/// </summary>
	Vector2 RaycastFunctCameraCord(Vector3 tach){		
		RaycastHit hit;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 50f)) { 
			Vector2 rezh = new Vector2(hit.textureCoord.x, hit.textureCoord.y);	
			return rezh;
		}
		return Vector2.zero;
	}

	/// <summary>
	/// Returns the world x and y of the hit point, or (0,0) on a miss.
	/// </summary>
	Vector2 RaycastMouseCordinate(Vector3 tach){		
		RaycastHit hit;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 50f)) { 
			Vector2 rezh = new Vector2(hit.point.x, hit.point.y);	
			return rezh;
		}
		return Vector2.zero;
	}


}
