/// <summary>
/// Skill release target, numbered as SkillReleaseType; 5 flies its bullet move distance.
/// </summary>
public enum ESkillReleaseTarget
{
	SRT_Self = 0,
	SRT_Exploit = 5
}
