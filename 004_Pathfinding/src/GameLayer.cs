/// <summary>
/// Unity layers; the same numbers as CommonDefine.Layer_Npc and Layer_OtherRole.
/// </summary>
public enum GameLayer
{
	NPC = 24,
	Player = 23
}
