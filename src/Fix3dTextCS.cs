/*
 * At Start, replaces the TextMesh text with ArabicFixer output for text, honouring the tashkeel
 * and hinduNumbers flags.
 */
using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour {
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;

	void Start () {
		gameObject.GetComponent<TextMesh>().text = ArabicFixer.Fix( text, tashkeel, hinduNumbers );
	}
	
	void Update () {
	
	}
}
