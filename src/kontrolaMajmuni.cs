using UnityEngine;

/// <summary>
/// Controller of the monkeys game; the game itself is not in the project, only the state flags that the
/// monkey movers read.
/// </summary>
public class kontrolaMajmuni : MonoBehaviour {
	public static bool gamePlay;
	public static bool KretanjeMajmuna;
	public static bool pauza;
	public static bool krajIgre;
	public static bool animacijaZaKrajIgre;
	public static bool zastaniStartStop;
	public static bool StartStopNivo;
	public static bool prviUdario;
}
