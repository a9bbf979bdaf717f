using UnityEngine;

/// <summary>
/// Drops the objects while MainController keeps this object on and the game is active: one at a time, from
/// this object's height, above a random group of the floor, as wide as the group (at most 3) and of a random
/// side colour.
/// </summary>
public class FallingControll : MonoBehaviour {
	public MainController main;
	public int[] levelSetup;		//sizes of the floor groups
	public float[] configYPositions;	//height of each group

	void Update(){
		if (main.currentStateofGame != StateOfTheGame.Active || main.activeHolder.transform.childCount > 0) {
			return;
		}
		int group = Random.Range (0, levelSetup.Length);
		int firstSlot = 0;
		for (int i = 0; i < group; i++) {
			firstSlot += levelSetup [i];
		}
		DropObjectsPool[] pools = Random.Range (0, 2) == 0
			? new DropObjectsPool[] { main.size1Color1Pool, main.size2Color1Pool, main.size3Color1Pool }
			: new DropObjectsPool[] { main.size1Color2Pool, main.size2Color2Pool, main.size3Color2Pool };
		DropObjectsPool pool = pools [Mathf.Min (levelSetup [group], 3) - 1];
		Transform obj = pool.GetObject ();
		// The floor has 12 slots across the play field, the same as MainController lays them out.
		float slotWidth = main.widthOfPlayField / 12.0f;
		obj.position = new Vector3 (-main.widthOfPlayField / 2.0f + slotWidth * (firstSlot + levelSetup [group] / 2.0f), transform.position.y, 0.0f);
		main.activeHolder.AddObject (obj, pool);
	}
}
