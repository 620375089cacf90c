/// <summary>
/// Store id sent by CommonNetLogic.ReqSpecialStoreGet; SpecialStore_Type holds the other store ids.
/// </summary>
public enum MysteryShopType
{
	SHOP = 1
}
