/// <summary>
/// Task condition kinds numbered implicitly from None at 0, so Talk is 1 and YearCard is 30;
/// inserting or reordering entries changes every later value.
/// </summary>
public enum TASK_C_TYPE
{
	None,
	Talk,
	Finish_Stage,
	Enter_Spec_Stage,
	Equip_Strength,
	Equip_Mosaic,
	Equip_Ident,
	Hero_UpLevel,
	Hero_UpStar,
	GetItem,
	GetEquip,
	Active_Hero,
	EnterArena,
	WinArena,
	BuyHero,
	Enter_Stage,
	PlayerLevelUp,
	LevelStar,
	GetPurpleEquip,
	GetArtifact,
	GetCoinCount,
	GetPurpleHero,
	GetOrangeHero,
	ReachFightValue,
	NanManAgainstCount,
	PVPWinCount,
	MobaiCount,
	WorldBoss,
	ChiBi,
	MonthCard,
	YearCard
}
