/// <summary>
/// A battle unit's hero type: 1 is a hero (as eHeroTemplateType.HTT_PLAYER).
/// </summary>
public enum HERO_TYPE
{
	HERO_ARMY_OLD_HERO = 1
}
