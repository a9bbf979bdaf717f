using UnityEngine;

/// <summary>
/// The snake game itself (grid, expert mode) is not in the project; these are the calls of its screens.
/// </summary>
public class KontrolaMatriceExpert : MonoBehaviour {

	/// <summary>
	/// Time runs again after the pause, as PauzaEkran's Quit does before leaving.
	/// </summary>
	public void NastaviIzPauze()
	{
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Puts the snake back after a revive; there is no snake here to put back.
	/// </summary>
	public void VratiZmiju()
	{
	}
}
