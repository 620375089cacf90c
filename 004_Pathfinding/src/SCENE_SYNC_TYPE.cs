/// <summary>
/// Scene sync kinds: None is 0 and UnitData is 1.
/// </summary>
public enum SCENE_SYNC_TYPE
{
	None,
	UnitData
}
