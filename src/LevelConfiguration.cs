using UnityEngine;

/// <summary>
/// One level of the catching game, set in MainController's levels list. levelConfig holds the sizes of the
/// alternating colour groups of the 12 floor tiles and levelConfigYpositions the height of each group.
/// </summary>
[System.Serializable]
public class LevelConfiguration {
	public TypeOfLevel type;
	public TypeOfBackground background;
	public Color firstColor;
	public Color secondColor;
	public TypeOfChicken firstChicken;
	public TypeOfChicken secondChicken;
	public int[] levelConfig;
	public float[] levelConfigYpositions;
	public float startingSpeed;
	public float speedStep;
	public int difficulty;
	public float timeToLast;
	public int numberToReach;
}
