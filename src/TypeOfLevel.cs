/// <summary>
/// Names the two level kinds, CountElements and TimedLevel.
/// </summary>
public enum TypeOfLevel{ CountElements, TimedLevel}
