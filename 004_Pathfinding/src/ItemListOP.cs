/// <summary>
/// Change made to an item list: add 0, delete 1 or update 2.
/// </summary>
public enum ItemListOP
{
	AddItem,
	DelItem,
	UpdateItem
}
