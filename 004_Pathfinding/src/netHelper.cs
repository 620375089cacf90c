public static class netHelper
{
	/// <summary>
	/// Item main type 8: hero soul items, which use the soul icon set.
	/// </summary>
	public enum ItemMainTypeEnum
	{
		IMT_HEROSOULITEM = 8
	}

	/// <summary>
	/// Sub type 8 of the hero soul items.
	/// </summary>
	public enum ItemSubTypeEnum
	{
		IST_CHANGETITLE = 8
	}
}
