/// <summary>
/// Field index in an "id,type,count" item string.
/// </summary>
public enum EXmlMainStr
{
	ItemTempID,
	ItemType,
	ItemCount
}
