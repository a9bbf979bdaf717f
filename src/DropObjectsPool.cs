using UnityEngine;

/// <summary>
/// Pool of the falling objects of one size and one side colour; its children are the objects that
/// are not falling.
/// </summary>
public class DropObjectsPool : MonoBehaviour {
	public Color color;

	/// <summary>
	/// There is only one type of chicken, so the type changes nothing.
	/// </summary>
	public void SetColorOfChildren(Color color, TypeOfChicken type){
		this.color = color;
		foreach (Transform child in transform) {
			child.GetComponent<SpriteRenderer> ().color = color;
		}
	}

	public Transform GetObject(){
		Transform obj = transform.GetChild (0);
		obj.gameObject.SetActive (true);
		return obj;
	}
}
