/// <summary>
/// The normal chapter line, as EChapterType.Normal.
/// </summary>
public enum PVEType
{
	PVE_ORGINAL = 0
}
