using UnityEngine;

/// <summary>
/// One floor tile: a left edge, middle or right edge piece in the colour of its side.
/// </summary>
public class ColorFieldPainting : MonoBehaviour {
	public SpriteRenderer leftEdge;
	public SpriteRenderer middle;
	public SpriteRenderer rightEdge;
	public Color color;

	public void PaintFields(Color color){
		this.color = color;
		leftEdge.color = color;
		middle.color = color;
		rightEdge.color = color;
	}

	/// <summary>
	/// part is "leftEdge", "middle" or "rightEdge"; only that piece is shown.
	/// </summary>
	public void SetTheCube(string part){
		leftEdge.gameObject.SetActive (part == "leftEdge");
		middle.gameObject.SetActive (part == "middle");
		rightEdge.gameObject.SetActive (part == "rightEdge");
	}
}
