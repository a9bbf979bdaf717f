/*
 * At Start, replaces the GUIText text with ArabicFixer output for text, honouring the tashkeel and
 * hinduNumbers flags.
 */
using UnityEngine;
using ArabicSupport;

public class FixGUITextCS : MonoBehaviour {
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	void Start () {
		gameObject.GetComponent<GUIText>().text = ArabicFixer.Fix( text, tashkeel, hinduNumbers );
	}
	
	void Update () {
		
	}
}
