/// <summary>
/// The server's battle type; the numbers match the battle result codes BattleStateResult compares (0 is no battle);
/// the code names the snatch and the guild boss fights twice, and both names of each share one value.
/// </summary>
public enum EBattleType
{
	BT_PVE = 1,
	BT_PVP = 2,
	BT_FRIEND = 3,
	BT_FIRST_BATTLE = 4,
	BT_TRIAL = 5,
	BT_FUBEN_HANSHIBAOKU = 6,
	BT_FUBEN_2 = 7,
	BT_FUBEN_3 = 8,
	BT_WORLD_BOSS = 9,
	BT_HEROTRIAL = 10,
	BT_WIFI = 11,
	BT_CHIBI = 12,
	BT_SNATCH = 13,
	BT_DISCOVERY = 14,
	BT_FDFight = 15,
	BT_KUAFU = 16,
	BT_FORCEBOSS = 17,
	BT_FORCE_FB_BOSS = 18,
	BT_FORCE_FB_NORMAL = 19,
	BT_RAIDERS = BT_SNATCH,
	BT_UNION_BOSS = BT_FORCEBOSS
}
