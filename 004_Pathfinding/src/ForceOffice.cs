/// <summary>
/// A member's position in the force; 1 is the leader, 0 an ordinary member.
/// </summary>
public enum ForceOffice
{
	Minister = 2
}
