/// <summary>
/// A single member, Zhanji, with the implicit value zero.
/// </summary>
public enum FirstSatifatyGuide
{
	Zhanji
}
