public enum EAwardType
{
	Exp,
	Gold
}
