/// <summary>
/// A hero's level and exp recorded when a battle starts, so the result can show what it gained.
/// </summary>
public class HeroExpStruct
{
    public int levelBefore;
    public long expBefore;
}
