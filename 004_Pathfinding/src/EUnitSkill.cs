/// <summary>
/// A single member, MT_Normal, with the implicit value zero.
/// </summary>
public enum EUnitSkill
{
	MT_Normal
}
