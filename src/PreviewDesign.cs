/*
 * Previews a level layout in the editor as well as in play mode. While main.enablePreview is set,
 * each Update takes the chosen level configuration and reapplies it. SetLevel paints the twelve
 * lower objects of each color and lays the active ones out in one row across the play field. It
 * then recolors the six upper drop pools with the level's colors and chicken types and swaps the
 * background sprite. The lower layout alternates colors for each group in levelConfig, starting
 * with the first color.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PreviewDesign : MonoBehaviour {
	public MainController main;		//referenca na kontroler
	private LevelConfiguration levelConf;	//privremena promenljiva za svaki level konfiguracin
	private float leftSideX,rightSideX;	//pomocne promenljive
	private float ofsetWidth;

	public Transform[] color1DownObjects;	//gornji level
	public Transform[] color2DownObjects;	//donji level

	//Dole sledi teren i medje ne diraj
	[Header("UpperStuffSetup")]
	public DropObjectsPool size1Color1Pool;
	public DropObjectsPool size2Color1Pool;
	public DropObjectsPool size3Color1Pool;

	public DropObjectsPool size1Color2Pool;
	public DropObjectsPool size2Color2Pool;
	public DropObjectsPool size3Color2Pool;

	public SpriteRenderer backMaterial;

	[Header("DownStuffSetup")]
	public float widthOfPlayField = 4.83f;
	bool isFirstColor=true;

	/// <summary>
	/// Gives levelConf a value before any preview runs.
	/// </summary>
	void Start () {
		levelConf = main.levels[0];
	}
		
	void Update () {
		if (main.enablePreview) {
			
			// lvlForPreview counts from 1, so a value of 1 selects levels[0].
			levelConf = main.levels[main.lvlForPreview-1];
			SetLevel();
		}
	}

	//Uzimanje i setovanje svih parametara
	void SetLevel(){
		// Both object arrays need at least 12 entries, and all 12 are painted whether or not the
		// layout uses them.
		for (int i = 0; i < 12; i++) {
			color1DownObjects [i].GetComponent<ColorFieldPainting>().PaintFields (levelConf.firstColor);
			color2DownObjects [i].GetComponent<ColorFieldPainting> ().PaintFields (levelConf.secondColor);
		}
		SetDownTheme(levelConf.levelConfig, isFirstColor, 0);
		SetUpperTheme1(levelConf.firstColor, levelConf.firstChicken);
		SetUpperTheme2(levelConf.secondColor, levelConf.secondChicken);
		SetBackground (levelConf.background);
	}

	//Set Objekte na pozadini
	void SetBackground(TypeOfBackground back){

		// Background types map to Pozadine/poz0 through poz8, and any other value keeps the
		// current sprite. Unused assets are unloaded after each swap so the replaced sprite can be
		// freed.
		if (back == TypeOfBackground.Castle) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz0");
			Resources.UnloadUnusedAssets ();

		} else if (back == TypeOfBackground.Garden) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz1");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.Swamp) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz2");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.Undredwater) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz3");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.Mars) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz4");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.Jungle) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz5");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.IceAge) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz6");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.SpookyCastle) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz7");
			Resources.UnloadUnusedAssets ();
		} else if (back == TypeOfBackground.EndlessTheme) {
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz8");
			Resources.UnloadUnusedAssets ();
		}
	}
		
	//Setovanje gornjeg nivoa
	void SetUpperTheme1(Color color,TypeOfChicken type)
	{
		size1Color1Pool.SetColorOfChildren (color,type);
		size2Color1Pool.SetColorOfChildren (color,type);
		size3Color1Pool.SetColorOfChildren (color,type);

	}

	//Setovanje donjeg nivoa
	void SetUpperTheme2(Color color,TypeOfChicken type)
	{
		size1Color2Pool.SetColorOfChildren (color,type);
		size2Color2Pool.SetColorOfChildren (color,type);
		size3Color2Pool.SetColorOfChildren (color,type);

	}

	//Setovanje tastera i mogucih skokova
	void SetDownTheme(int[] levelConfig,bool firstColor,int level){
		//Vraca iscrtavanje za pozicije AlignLeft(negativno) i AlignRight(pozitivno)		
		leftSideX = -widthOfPlayField/ 2;
		rightSideX = -leftSideX;

		//koliko svaki taster treba da bude sirok
		ofsetWidth = widthOfPlayField / 12;

		// t1 and t2 index the next free object of each color, while ukupnoN counts slots across
		// both colors, so every field gets its own horizontal slot. With widthOfPlayField at 4.83,
		// leftSideX is -2.415 and each slot is 0.4025 wide, so slot 0 is centered at -2.214 and
		// slot 3 at -1.006.
		int t1 = 0;
		int t2 = 0;
		int ukupnoN = 0;
		for (int i = 0; i < levelConfig.Length; i++) {
			for (int j = 0; j < levelConfig[i]; j++) {//Svaki breaker na svom nivou
				
				if (firstColor) {//Ako je prvi
					// A group's first field gets the left edge and its last field the right edge;
					// a group of one field only gets the left edge.
					if (j == 0)
						color1DownObjects [t1].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					else if (j == levelConfig[i] - 1)
						color1DownObjects [t1].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					else 
						color1DownObjects [t1].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					
					color1DownObjects [t1].position = new Vector3 (leftSideX + ofsetWidth / 2+ofsetWidth*ukupnoN, levelConf.levelConfigYpositions[i], 0);
					
					ukupnoN++;
					t1++;
				} else {
					if (j == 0)
						color2DownObjects [t2].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					else if (j == levelConfig[i] - 1)
						color2DownObjects [t2].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					else 
						color2DownObjects [t2].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					
					color2DownObjects [t2].position = new Vector3 (leftSideX + ofsetWidth / 2+ofsetWidth*ukupnoN, levelConf.levelConfigYpositions[i], 0);
					
					ukupnoN++;
					t2++;
				}
									

			}
			// For example, levelConfig {3,2} puts color-1 objects 0 to 2 in slots 0 to 2 and
			// color-2 objects 0 and 1 in slots 3 and 4.
			firstColor = !firstColor;
		}
		// Objects that were not placed in this pass are hidden, so a layout shorter than the
		// previous one leaves no stale fields.
		for (int i = 0; i < 12; i++) {
			if (i >= t1)
				color1DownObjects [i].gameObject.SetActive (false);
			else
				color1DownObjects [i].gameObject.SetActive (true);

			if (i >= t2)
				color2DownObjects [i].gameObject.SetActive (false);
			else
				color2DownObjects [i].gameObject.SetActive (true);
		}

}
	
}
