using UnityEngine;

/// <summary>
/// The living room's hand hints for its toys, on the object tutorijalDnevnaSoba. DnevnaSoba sends
/// UpaliRukuMeda when the room opens, UpaliRukuPerce when the feather is taken and UpaliRukuPistolj
/// at the head punch; each shows that toy's hand and hides the other two.
/// </summary>
public class TutorijalDnevnaSoba : MonoBehaviour
{
	public GameObject rukaMeda, rukaPerce, rukaPistolj;

	public void UpaliRukuMeda()
	{
		UpaliRuku(rukaMeda);
	}

	public void UpaliRukuPerce()
	{
		UpaliRuku(rukaPerce);
	}

	public void UpaliRukuPistolj()
	{
		UpaliRuku(rukaPistolj);
	}

	void UpaliRuku(GameObject ruka)
	{
		rukaMeda.SetActive(ruka == rukaMeda);
		rukaPerce.SetActive(ruka == rukaPerce);
		rukaPistolj.SetActive(ruka == rukaPistolj);
	}
}
