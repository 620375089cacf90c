public enum EBingFaAttrType
{
	/// <summary>
	/// Starts at 1: BingFaArmyModel.SetData numbers an army's strategies 1 to 4 and casts the number.
	/// </summary>
	Attr1 = 1,
	Attr2,
	Attr3,
	Attr4
}
