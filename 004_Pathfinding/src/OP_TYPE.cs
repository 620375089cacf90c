/// <summary>
/// Two kinds, numbered in declaration order: OTA is 0 and Default is 1.
/// </summary>
public enum OP_TYPE
{
	OTA,
	Default
}
