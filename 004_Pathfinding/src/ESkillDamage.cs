/// <summary>
/// 0 is physical damage (the code compares with 0), 1 magic, 2 none.
/// </summary>
public enum ESkillDamage
{
	SD_Magic = 1,
	SD_None = 2
}
