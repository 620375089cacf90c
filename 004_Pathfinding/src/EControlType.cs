/// <summary>
/// Cast from the server's isAuto, so 0 is manual and 1 is auto.
/// </summary>
public enum EControlType
{
	CT_NotAuto,
	CT_Auto,
	CT_SemiAuto,
	CT_Player
}
