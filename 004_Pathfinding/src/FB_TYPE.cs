/// <summary>
/// Fuben type; the numbers follow the battle order FB1 to FB3.
/// </summary>
public enum FB_TYPE
{
	FBHanShi = 1,
	FBDongZhou,
	FBSheZhan
}
