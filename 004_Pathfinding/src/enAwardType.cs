public enum enAwardType
{
	Item
}
