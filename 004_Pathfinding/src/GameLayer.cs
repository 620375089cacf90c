/// <summary>
/// Unity layers; the same numbers as CommonDefine.Layer_Npc and Layer_OtherRole.
/// </summary>
public enum GameLayer
{
	NPC = 21,
	Player = 23
}
