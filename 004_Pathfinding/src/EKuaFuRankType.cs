/// <summary>
/// Implicit values: Week is 0 and Last is 1.
/// </summary>
public enum EKuaFuRankType
{
	Week,
	Last
}
