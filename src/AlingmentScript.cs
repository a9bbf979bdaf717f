/*
 * Moves this object once at start so its x sits on the main camera's left or right screen edge,
 * keeping y and z.
 */
using UnityEngine;

public class AlingmentScript : MonoBehaviour {
	public bool alignLeft = true;

	void Start () {
		float xPos;

		if (alignLeft) 
			xPos = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		else 
			xPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
		transform.position = new Vector3 (xPos, transform.position.y, transform.position.z);
	
	}
}
