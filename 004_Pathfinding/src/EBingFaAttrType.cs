public enum EBingFaAttrType
{
	Attr1,
	Attr2,
	Attr3,
	Attr4
}
