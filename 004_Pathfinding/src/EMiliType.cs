/// <summary>
/// Compared with m_armyType; same numbers as EMili.
/// </summary>
public enum EMiliType
{
	Infantry = 1,
	Cavalry,
	Shooter,
	Caster
}
