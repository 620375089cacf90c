/// <summary>
/// Store ids sent by CommonNetLogic.ReqSpecialStoreGet; 1 is the mystery shop (MysteryShopType.SHOP).
/// </summary>
public static class SpecialStore_Type
{
	public const int SST_KingsHerald = 2;
}
