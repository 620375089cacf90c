/// <summary>
/// Two templates: LoginPop is 0 and RechargePackage is 1.
/// </summary>
public enum OP_TEMPLATE
{
	LoginPop,
	RechargePackage
}
