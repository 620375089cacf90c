/// <summary>
/// PVELevelManager counts chapter type 0 as normal progress and any other as elite; None is the unset value.
/// </summary>
public enum EChapterType
{
	None = -1,
	Normal = 0,
	Elite = 1
}
