/// <summary>
/// Gem cultivate operation, numbered from 1: Synthesis 1, Level 2, Type 3.
/// </summary>
public enum OP_CULTIVATE_GEM
{
	Synthesis = 1,
	Level,
	Type
}
