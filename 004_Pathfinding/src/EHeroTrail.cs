/// <summary>
/// A single member, Heroes_Fuben, with the implicit value zero.
/// </summary>
public enum EHeroTrail
{
	Heroes_Fuben
}
