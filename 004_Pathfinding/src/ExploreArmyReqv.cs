/// <summary>
/// Implicit values: NeedHero is 0 and NeedArmy is 1.
/// </summary>
public enum ExploreArmyReqv
{
	NeedHero,
	NeedArmy
}
