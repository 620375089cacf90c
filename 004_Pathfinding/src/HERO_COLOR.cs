/// <summary>
/// Hero colour after orange (4); a black hero never awakens.
/// </summary>
public enum HERO_COLOR
{
	BLACK = 5
}
