/// <summary>
/// Equipment cultivate operation, numbered from 1: Synthesis 1, Color 2, Wash 3.
/// </summary>
public enum OP_CULTIVATE_EQUIP
{
	Synthesis = 1,
	Color,
	Wash
}
