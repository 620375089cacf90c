/// <summary>
/// Implicit values from zero: Trial 0 through SheZhanQunRu 4.
/// </summary>
public enum FightWorldType
{
	Trial,
	BraveTrial,
	HanShi,
	TaoFaDongZhuo,
	SheZhanQunRu
}
