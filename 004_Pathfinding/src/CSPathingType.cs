/// <summary>
/// Pathing target kinds; None is 0, the default value of the type.
/// </summary>
public enum CSPathingType
{
	None,
	Npc,
	WorshiperPlayer
}
