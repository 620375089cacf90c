public static class AppDefine
{
	/// <summary>
	/// Team fuben type as the FB table's type column holds it: 2 and 3 are the team fubens FB2 and FB3.
	/// </summary>
	public enum TeamFBType
	{
		TeamFb2 = 2,
		TeamFb3 = 3
	}
}
