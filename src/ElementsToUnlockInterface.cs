/*
 * Shows one icon chosen by index: every entry in icons is hidden, then the one at iconIndex is
 * shown, and elementName is written into textt.
 */
using UnityEngine;

public class ElementsToUnlockInterface : MonoBehaviour
{
    public GameObject[] icons;
    public TextMesh textt;
    
    public void SetElement(int iconIndex, string elementName)
    {
        for(int i =0; i< icons.Length; i++)
        {
            icons[i].SetActive(false);
        }
        icons[iconIndex].SetActive(true);
        textt.text = elementName;
        Debug.Log("ovde si nesto izbacio");
    }

    void Update()
    {
        
    }
}
