public enum SCENE_SYNC_TYPE
{
	UnitData
}
