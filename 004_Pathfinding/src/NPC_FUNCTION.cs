/// <summary>
/// Function an NPC calls up: NONE is 0, and the five calls run from 1 to 5.
/// </summary>
public enum NPC_FUNCTION
{
	NONE,
	CallCompoundView,
	CallMysteryView,
	CallHeiDianView,
	CallZhuanPanView,
	CallForceBattle
}
