/// <summary>
/// None is the zero value; Leader is 1 and Member 2.
/// </summary>
public enum ForceFubenTeamIdentity
{
	None,
	Leader,
	Member
}
