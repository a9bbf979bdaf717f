using UnityEngine;

/// <summary>
/// Controller of the Red Hands game; the game itself is not in the project, only its end flag.
/// </summary>
public class kontrolaRuku : MonoBehaviour {
	public static bool KrajIgre;
}
