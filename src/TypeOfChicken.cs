/// <summary>
/// Lists the chicken kinds; Chicken is the only value declared.
/// </summary>
public enum TypeOfChicken{ Chicken}
