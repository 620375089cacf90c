/// <summary>
/// Chat function kinds; None is 0 and UnionFB is the last, 4.
/// </summary>
public enum ChatFunctionType
{
	None,
	FBTeam,
	Hero,
	Equip,
	UnionFB
}
