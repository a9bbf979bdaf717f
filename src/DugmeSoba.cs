using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A room button of the HUD; its meter shows the room's need, 0 to 100, as the fill of an image,
/// as LevelKontroler shows the level progress.
/// </summary>
public class DugmeSoba : MonoBehaviour
{
	public Image progres;

	public void PodesiProgress(float vrednost)
	{
		progres.fillAmount = vrednost / 100f;
	}
}
