/// <summary>
/// Implicit values from zero: GiftBox 0, Task 1, Fight 2.
/// </summary>
public enum EDiscoveryEventType
{
	GiftBox,
	Task,
	Fight
}
