using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parent of the falling objects. Each falls MainController.s_mainSpeedOfFalling a frame until it reaches
/// the floor tile under it: on a tile of its own colour it is caught, on the other colour the game is lost.
/// Either way it goes back to its pool.
/// </summary>
public class ActiveObjectsHolder : MonoBehaviour {
	public MainController main;
	bool falling = true;
	Dictionary<Transform, DropObjectsPool> pools = new Dictionary<Transform, DropObjectsPool> ();

	/// <summary>
	/// A new object always falls, also after a death stopped the falling.
	/// </summary>
	public void AddObject(Transform obj, DropObjectsPool pool){
		obj.parent = transform;
		pools [obj] = pool;
		falling = true;
	}

	public void DisableFalling(){
		falling = false;
	}

	public void EnableFalling(){
		falling = true;
	}

	public void ReturnAllToParent(){
		foreach (Transform obj in pools.Keys) {
			ReturnToPool (obj);
		}
		pools.Clear ();
	}

	void ReturnToPool(Transform obj){
		obj.parent = pools [obj].transform;
		obj.gameObject.SetActive (false);
	}

	void Update(){
		if (!falling) {
			return;
		}
		foreach (Transform obj in new List<Transform> (pools.Keys)) {
			obj.position -= new Vector3 (0.0f, MainController.s_mainSpeedOfFalling, 0.0f);
			Transform field1 = ClosestField (main.color1DownObjects, obj.position.x);
			Transform field2 = ClosestField (main.color2DownObjects, obj.position.x);
			bool onFirstColor = Mathf.Abs (field1.position.x - obj.position.x) < Mathf.Abs (field2.position.x - obj.position.x);
			Transform field = onFirstColor ? field1 : field2;
			if (obj.position.y > field.position.y) {
				continue;
			}
			DropObjectsPool pool = pools [obj];
			ReturnToPool (obj);
			pools.Remove (obj);
			if (pool.color.Equals (field.GetComponent<ColorFieldPainting> ().color)) {
				main.CaughtOneElement ();
			} else {
				main.ElementWasWrong (onFirstColor);
				return;
			}
		}
	}

	Transform ClosestField(Transform[] fields, float x){
		Transform closest = fields [0];
		foreach (Transform field in fields) {
			if (Mathf.Abs (field.position.x - x) < Mathf.Abs (closest.position.x - x)) {
				closest = field;
			}
		}
		return closest;
	}
}
