/*
 * Shows slika fully filled and starts loading the indeksMedjusceneRast scene, keeping no handle on
 * its progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderZAPovecavanje : MonoBehaviour
{
	public Image slika;
	int sceneForLoad = PozicijePandePoSobama.indeksMedjusceneRast; 
	void OnEnable()
	{
		slika.fillAmount = 1;
		Application.LoadLevelAsync(sceneForLoad); 
	}
}
