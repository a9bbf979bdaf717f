/*
 * Sets how one level button looks through fixed child paths: child 0 holds a sprite and two
 * markers, and child 2 holds two TextMesh labels. Each of the four state methods sets every object
 * it toggles, so they can be called in any order and the last call wins.
 */
using UnityEngine;

public class LevelInfoMapButton : MonoBehaviour {

    /// <summary>
    /// Half-transparent and opaque white for the sprite. The text pair below is the same in black.
    /// </summary>
    Color providna = new Color(255 / 255.0F, 255 / 255.0F, 255 / 255.0F, 0.5F);
    Color obicna = new Color(255 / 255.0F, 255 / 255.0F, 255 / 255.0F, 255 / 255.0F);

    Color providnaText = new Color(0 / 255.0F, 0 / 255.0F, 0 / 255.0F, 0.5F);
    Color obicnaText = new Color(0 / 255.0F, 0 / 255.0F, 0 / 255.0F, 255 / 255.0F);

    public void SetActiveButton()
    {
        transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color = obicnaText;
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = obicna;

        transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
    }

    /// <summary>
    /// Locked look: the first label shows at half alpha over a half-transparent sprite, with both
    /// markers off.
    /// </summary>
    public void SetInactiveButton()
    {
        transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color = providnaText;
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = providna;

        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Same as SetActiveButton, except the marker at child 0/4 replaces the one at child 0/1.
    /// </summary>
    public void SetCurrentButton()
    {
        transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color = obicnaText;
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = obicna;

        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
    }

    /// <summary>
    /// Locked layout, but with the label and sprite fully opaque.
    /// </summary>
    public void SetClickedInactiveButton()
    {
        transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color = obicnaText;
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = obicna;

        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
    }

    /// <summary>
    /// Both labels get the text, so it shows on whichever one is active.
    /// </summary>
    public void SetLevelText(string s)
    {
        transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = s;
        transform.GetChild(2).GetChild(1).GetComponent<TextMesh>().text = s;
    }

}
