/// <summary>
/// Background themes in the order of the Pozadine/poz0..poz8 sprites.
/// </summary>
public enum TypeOfBackground{ Castle, Garden, Swamp, Undredwater, Mars, Jungle, IceAge, SpookyCastle, EndlessTheme}
