/// <summary>
/// Scene unit kinds; None is 0, so a default value holds no unit kind.
/// </summary>
public enum SceneUnitType
{
	None,
	MainPlayer,
	OtherPlayer,
	NPC
}
