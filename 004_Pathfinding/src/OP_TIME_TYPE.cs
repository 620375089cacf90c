/// <summary>
/// Time span kind: Unique 0, then Day 1, Week 2, Month 3.
/// </summary>
public enum OP_TIME_TYPE
{
	Unique,
	Day,
	Week,
	Month
}
