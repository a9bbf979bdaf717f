/*
 * At Start, shows in GUIText the raw text and then ArabicFixer's output with both options off, for
 * side-by-side comparison.
 */
using UnityEngine;
using ArabicSupport;

public class SetArabicTextExample : MonoBehaviour {
	public string text;
	
	void Start () {
		gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix( text, false, false );
	}
	
	void Update () {
		
	}
}
