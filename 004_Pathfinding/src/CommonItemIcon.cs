public static class CommonItemIcon
{
	/// <summary>
	/// Icon kinds for ItemIcon.RefreshIcon, which reads them as ICON_TYPE: GridNum is an item shown with its count.
	/// </summary>
	public enum ItemIconType
	{
		GridNum = ICON_TYPE.Item
	}
}
