public static class MDefine
{
	/// <summary>
	/// Building kinds passed to UIHelper.GetMiliIcon, which reads them as EMili.
	/// </summary>
	public enum MiliType
	{
		Tower = EMili.MT_Tower,
		Gate = EMili.MT_Gate
	}
}
