/// <summary>
/// A unit's hero type: 1 reads the hero tables, 2 the monster tables (as FightView does).
/// </summary>
public enum EHeroType
{
	Hero = 1,
	HeroType_Common = Hero,
	Soldier = 2,
	HeroType_Monster = Soldier
}
