public partial class StoreView
{
	/// <summary>
	/// Bit flags combined by CheckRestrictType. For example, LV together with Num gives 10.
	/// </summary>
	public enum RestrictType
	{
		None = 0,
		VIP = 1,
		LV = 2,
		TotalNum = 4,
		Num = 8,
		Time = 0x10
	}

	public enum DiscountType
	{
		None = 0,
		Hot = 1,
		RestrictTime = 2,
		Discount = 4,
		RestrictNum = 8
	}

	public class BuyData
	{
		public int id;

		public int nums;

		public BuyData(int id, int nums)
		{
			this.id = id;
			this.nums = nums;
		}
	}
}
