/// <summary>
/// Sounds of Red Hands on SVIZVUCIRedHads: the same as SoundControl, plus the pause of a loop.
/// </summary>
public class kontrolaZvukaRedHands : SoundControl {

	/// <summary>
	/// PustiLoop starts the loop again when the pause screen closes.
	/// </summary>
	public void PuzirajLoop(int number){
		ZaustaviLoop (number);
	}
}
