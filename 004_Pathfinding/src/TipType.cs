/// <summary>
/// Tip kinds numbered from EquiptDetail at 0, which makes it the default, through to
/// StrengthOfFaith at 21.
/// </summary>
public enum TipType
{
	EquiptDetail,
	EquiptTemp,
	Item,
	Coin,
	Gold,
	Skill,
	Exp,
	WuJiang,
	Title,
	HeroExp,
	Rep,
	GreenHeroSoul,
	BlueHeroSoul,
	PurpleHeroSoul,
	OrangeHeroSoul,
	Tili,
	MaxTili,
	ForceContribution,
	ForceBuild,
	ForceCapital,
	Fashion,
	StrengthOfFaith
}
