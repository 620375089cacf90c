/*
 * Sends the game's battle-related requests to the server and applies the server's replies to
 * client-side player and fight state. OnLoad binds each reply name to a typed handler and pairs
 * request names with the reply names they produce. Request methods fill a netData message and pass
 * it to NetworkManager.Instance.Send. Battle-end and damage requests also pass a string assembled
 * from the request name, a value, sometimes the battle id, and CommonDefine.ClientSkey. Reply
 * handlers cast the untyped payload, drop it if the cast fails, and write into GamePlayer managers
 * or the FightData singleton, often raising a LogicEventDispatcher event afterward.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Groups many battle modes in one net logic: PVE, PVP, Kuafu, friend and Wi-Fi PK, sweeps, the FB
/// instances, trials, bosses, Chibi, raiders and the union RvR mode. It holds no fields of its own,
/// so all state lives in singletons such as FightData and GamePlayer.
/// </summary>
public class FightNetLogic : BaseNetLogic
{
    /// <summary>
    /// Does nothing; the handler and mapping setup happens in OnLoad.
    /// </summary>
    public FightNetLogic()
	{

	}

	/// <summary>
	/// Registers reply handlers and request-to-reply mappings with the dispatcher singleton. Each
	/// RegisterMsgHandler call names the payload type that the dispatcher is given for that reply,
	/// and the handler receives it as object. Several reply names share one handler: OnStartBattle
	/// and OnOverBattle serve most battle modes.
	/// </summary>
	protected override void OnLoad()
	{
        // The start and end replies for PVE, PVP, Wi-Fi and friend PK all route to the same two
        // handlers, so any change to OnStartBattle or OnOverBattle affects every one of these
        // modes at once.
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbStarPve", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverPve", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbStarPvp", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverPvp", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbWifiFight", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverWifiPk", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbStartFpk", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverFpk", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.WifiData>("cbEnterWifi", new NetMessageDelegate(OnEnterWifiResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbExitWifi", new NetMessageDelegate(OnExitWifiResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.WifiPlayerData>("cbJoinWifi", new NetMessageDelegate(OnJoinWifiResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbCloseWifi", new NetMessageDelegate(OnCloseWifiResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.SweepResultData>("cbSweep", new NetMessageDelegate(OnSweepResult));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbSendFB", new NetMessageDelegate(OnReqFBTeamResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.DoubleIntData>("cbFriendFB", new NetMessageDelegate(OnReqFriendFBResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbAddTeam2", new NetMessageDelegate(OnAddTeam2Resp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbAddTeam3", new NetMessageDelegate(OnAddTeam3Resp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BossHurtData>("cbHurtBoss", new NetMessageDelegate(OnHurtBoss));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverBossFight", new NetMessageDelegate(OnOverBoss));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BossData>("cbHurtUnionBoss", new NetMessageDelegate(OnHurtShiliBoss));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.TrialData>("cbTrial", new NetMessageDelegate(OnReceiveTrial));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbCheckTrialAward", new NetMessageDelegate(OnReceiveCheckTrialAward));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenCntData>("cbFBInfo", new NetMessageDelegate(OnReceiveEnterFuben));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenData>("cbFuben", new NetMessageDelegate(OnReceiveFuBenData));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenReqData>("cbFBReq", new NetMessageDelegate(OnReqFBReqResp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbLeaveFB2", new NetMessageDelegate(OnReqLeaveFBTeam2Resp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbLeaveFB3", new NetMessageDelegate(OnReqLeaveFBTeam3Resp));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbLeaveSucc", new NetMessageDelegate(OnReqLeaveFuBenSucc));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntListData>("cbSetFBTeam2", new NetMessageDelegate(OnReqSetFubenTeam2));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenReqData>("cbKickedTeam2", new NetMessageDelegate(OnReqKickedFuBen2));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenReqData>("cbKickedTeam3", new NetMessageDelegate(OnReqKickedFuBen3));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbFB3", new NetMessageDelegate(OnReqRefreshFB3Enemy));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.TeamData>("cbSelectHeroFB3", new NetMessageDelegate(OnReqSetFB3Team));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenTeamChar>("cbChangeTeam2",new NetMessageDelegate(OnReceiveAddPartnerToFB2));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.FubenTeamChar>("cbChangeTeam3", new NetMessageDelegate(OnReceiveAddPartnerToFB3));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RankInfoData>("cbRankMoneyFB", new NetMessageDelegate(OnReceiveFuBenMoneyRank));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbDelFBTeam2", new NetMessageDelegate(OnReceiveFB2DeleteTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbDelFBTeam3", new NetMessageDelegate(OnReceiveFB3DeleteTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.HeroTrialData>("cbHeroFubenInfo"   , new NetMessageDelegate(OnGetHeroTrialData));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.ChibiNetData>("cbJoinChibi", new NetMessageDelegate(OnReceiveChiBiJoin));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.ChibiNetData>("cbChibi", new NetMessageDelegate(OnReceiveChiBiEnter));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.TeamData>("cbSetChibiTeam", new NetMessageDelegate(OnReceiveChiBiTeamSet));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.CharInfoData>("cbSearchChibi", new NetMessageDelegate(OnReceiveSerachChiBi));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbSearchNo", new NetMessageDelegate(OnReceiveSerachChiBiNull));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.AwardListData>("cbSearchVictory", new NetMessageDelegate(OnReceiveSerachChiBiVictionary));
        // Chibi fight results reuse the generic OnOverBattle, which only stores the result data
        // and stars into FightData.
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverChibi", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbStartChibiFight", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbInspireChibi", new NetMessageDelegate(OnReceiveChiBiInspire));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.StringData>("cbStreakChibi", new NetMessageDelegate(OnReceiveStreakChibi));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.ChibiNetData>("cbChibiInfo", new NetMessageDelegate(OnReceiveChiBiInfo));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RaidersData>("cbRaiders", new NetMessageDelegate(OnReceiverEnterRaiders));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RaidersData>("cbReadyRaiders", new NetMessageDelegate(OnReceiveReadyRaiders));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleData>("cbStartRaiders", new NetMessageDelegate(OnStartBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverRaiders", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbDefRaiders", new NetMessageDelegate(OnReceiveDefRaiders));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>("cbBuyRaidersCount", new NetMessageDelegate(OnReceiveBuyRaidersCount));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.DoubleIntData>("cbRaidersFusion", new NetMessageDelegate(OnReceiveRaidersFusion));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RaidersData>("cbEnemyRaiders", new NetMessageDelegate(OnReceiveRaidersEnemy));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RaidersEnemyItemsData>("cbEnemyRaidersItems", new NetMessageDelegate(OnReceiveRaidersEnemyItem));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.TeamData>("cbSetRaidersTeam", new NetMessageDelegate(OnReceiveRaidersTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.VieData>("cbGetKuafuPvp", new NetMessageDelegate(OnReceiveKuaFuFightList));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RankInfoData>("cbKuafuLastWeek", new NetMessageDelegate(OnReceiveKuaFuLaskWeekRank));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.RankInfoData>("cbKuafuWeek", new NetMessageDelegate(OnReceiveKuaFuThisWeekRank));
        // Both union PVE fight-end replies also go through OnOverBattle. cbOverBossFight, by
        // contrast, goes to OnOverBoss, which filters on battleType.
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverUnBossFight", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.BattleResultData>("cbOverUnPveFight", new NetMessageDelegate(OnOverBattle));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.LongData>("cbHurtUnionPve", new NetMessageDelegate(OnHurtShiliFBBoss));

        // Team updates for the Force FB reply arrive under cbTeamCharInfo. No request name below
        // is mapped to this reply.
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.TeamCharInfoData>("cbTeamCharInfo", new NetMessageDelegate(OnForceFBUpdate));

        // The seven union RvR replies each have a dedicated handler. Each handler forwards to
        // ForceBattleManager.
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntData>        ("cbUnionRvRJoin"      ,new NetMessageDelegate(OnReceiveForceBattleJoin));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.UnionRvRJoinData>("cbUnionRvREnrollTeam",new NetMessageDelegate(OnReceiveForceBattleEnrollTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.UnionRvRCharTeamData> ("cbUnionRvRGetTeam"  ,new NetMessageDelegate(OnReceiveForceBattleGetTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.UnionRvRCharTeamsData>("cbUnionRvRGetTeams" ,new NetMessageDelegate(OnReceiveForceBattleGetAllTeam));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.IntListData>     ("cbUnionRvRShowHeros",new NetMessageDelegate(OnReceiveForceBattleGetAllHero));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.UnionRvRHerosInfo>("cbUnionRvRGetHeros" ,new NetMessageDelegate(OnReceiveForceBattleGetSpecHero));
        NetMessageDispatcher.Instance.RegisterMsgHandler<netData.UnionRvRJoinHerosData>("cbUnionRvRJoinHero",new NetMessageDelegate(OnReceiveForceBattleSetJoinHero));
        // Pairs outgoing request names with the reply names expected for them. Several requests
        // share one reply: startFB, fightBoss, fightUnionBoss and battleUnionPve all map to
        // cbStarPve, so each ends up in OnStartBattle.
        NetMessageDispatcher.Instance.AddNetMsgMap("startPve" ,"cbStarPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("overPve", "cbOverPve");
        // All three FB end requests (overFB1, overFB2, overFB3) and overPve map to the same
        // cbOverPve reply.
        NetMessageDispatcher.Instance.AddNetMsgMap("startFB", "cbStarPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("overFB1", "cbOverPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("overFB2", "cbOverPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("overFB3", "cbOverPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("startPvp", "cbStarPvp");
        NetMessageDispatcher.Instance.AddNetMsgMap("startKuafuPvp", "cbStarPvp");
        NetMessageDispatcher.Instance.AddNetMsgMap("overPvp", "cbOverPvp");
        NetMessageDispatcher.Instance.AddNetMsgMap("friendPk", "cbStartFpk");
        NetMessageDispatcher.Instance.AddNetMsgMap("overFriendPk", "cbOverFpk");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterWifi", "cbEnterWifi");
        NetMessageDispatcher.Instance.AddNetMsgMap("sweepPve", "cbSweep");
        NetMessageDispatcher.Instance.AddNetMsgMap("sendReqFB", "cbSendFB");
        NetMessageDispatcher.Instance.AddNetMsgMap("addFBTeam2", "cbAddTeam2");
        NetMessageDispatcher.Instance.AddNetMsgMap("addFBTeam3", "cbAddTeam3");
        NetMessageDispatcher.Instance.AddNetMsgMap("trial"            , "cbTrial");
        NetMessageDispatcher.Instance.AddNetMsgMap("checkTrialAward"  , "cbCheckTrialAward");
        NetMessageDispatcher.Instance.AddNetMsgMap("fuben"            , "cbFuben");
        NetMessageDispatcher.Instance.AddNetMsgMap("delTeamFB2"       , "cbDelFBTeam2");
        NetMessageDispatcher.Instance.AddNetMsgMap("delTeamFB3"       , "cbDelFBTeam3");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankMoneyFB"      , "cbRankMoneyFB");
        NetMessageDispatcher.Instance.AddNetMsgMap("hurtBoss"         , "cbHurtBoss");
        NetMessageDispatcher.Instance.AddNetMsgMap("heroFubenInfo"    , "cbHeroFubenInfo");
        //FightBoss 请求的消息和战斗开始的消息是一样的
        NetMessageDispatcher.Instance.AddNetMsgMap("fightBoss", "cbStarPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterFB", "cbFBInfo");
        NetMessageDispatcher.Instance.AddNetMsgMap("addFriendFB", "cbFriendFB");
        NetMessageDispatcher.Instance.AddNetMsgMap("leaveFBTeam2", "cbLeaveSucc");
        NetMessageDispatcher.Instance.AddNetMsgMap("leaveFBTeam3", "cbLeaveSucc");
        NetMessageDispatcher.Instance.AddNetMsgMap("setFBTeam2", "cbSetFBTeam2");
        NetMessageDispatcher.Instance.AddNetMsgMap("refFB3", "cbFB3");
        NetMessageDispatcher.Instance.AddNetMsgMap("selectHeroFB3", "cbSelectHeroFB3");
        NetMessageDispatcher.Instance.AddNetMsgMap("wifiFight", "cbWifiFight");
        NetMessageDispatcher.Instance.AddNetMsgMap("overWifiPk", "cbOverWifiPk");
        NetMessageDispatcher.Instance.AddNetMsgMap("joinChibi", "cbJoinChibi");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterChibi", "cbChibi");
        NetMessageDispatcher.Instance.AddNetMsgMap("setChibiTeam", "cbSetChibiTeam");
        NetMessageDispatcher.Instance.AddNetMsgMap("searchChibi", "cbSearchChibi");
        // searchChibi is paired with three different replies: a found opponent, no opponent, or a
        // victory award list. Each reply has its own handler below.
        NetMessageDispatcher.Instance.AddNetMsgMap("searchChibi", "cbSearchNo");
        NetMessageDispatcher.Instance.AddNetMsgMap("searchChibi", "cbSearchVictory");
        NetMessageDispatcher.Instance.AddNetMsgMap("startChibiFight", "cbStartChibiFight");
        NetMessageDispatcher.Instance.AddNetMsgMap("overChibiFight", "cbOverChibi");
        NetMessageDispatcher.Instance.AddNetMsgMap("inspireChibi", "cbInspireChibi");
        NetMessageDispatcher.Instance.AddNetMsgMap("chibiInfo", "cbChibiInfo");
        NetMessageDispatcher.Instance.AddNetMsgMap("raiders", "cbRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("readyRaiders", "cbReadyRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("startRaiders", "cbStartRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("overRaiders", "cbOverRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("defRaiders", "cbDefRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyRaidersCount", "cbBuyRaidersCount");
        NetMessageDispatcher.Instance.AddNetMsgMap("raidersFusion", "cbRaidersFusion");
        NetMessageDispatcher.Instance.AddNetMsgMap("enemyRaiders", "cbEnemyRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("enemyRaidersItems", "cbEnemyRaidersItems");
        // Revenge fights started by startEnemyRaiders share the cbStartRaiders reply with normal
        // raider fights.
        NetMessageDispatcher.Instance.AddNetMsgMap("startEnemyRaiders", "cbStartRaiders");
        NetMessageDispatcher.Instance.AddNetMsgMap("setRaidersTeam", "cbSetRaidersTeam");
        NetMessageDispatcher.Instance.AddNetMsgMap("kuafuPvpWeek", "cbKuafuWeek");
        NetMessageDispatcher.Instance.AddNetMsgMap("kuafuLastWeek", "cbKuafuLastWeek");
        NetMessageDispatcher.Instance.AddNetMsgMap("getKuafuPvp", "cbGetKuafuPvp");
        // Union boss and union PVE fights also start through cbStarPve. Their end replies,
        // however, have separate names.
        NetMessageDispatcher.Instance.AddNetMsgMap("fightUnionBoss", "cbStarPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("overUnionBossFight", "cbOverBossFight");

        NetMessageDispatcher.Instance.AddNetMsgMap("hurtUnionBoss", "cbHurtUnionBoss");
        NetMessageDispatcher.Instance.AddNetMsgMap("battleUnionPve", "cbStarPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionPveBossOver", "cbOverUnBossFight");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionPveMonOver", "cbOverUnPveFight");
        NetMessageDispatcher.Instance.AddNetMsgMap("hurtUnionPveBoss", "cbHurtUnionPve");

        // Each union RvR request maps one-to-one onto the reply of the same name with a cb prefix.
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRJoin"       ,"cbUnionRvRJoin");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvREnrollTeam" ,"cbUnionRvREnrollTeam");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRGetTeam"    ,"cbUnionRvRGetTeam");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRGetTeams"   ,"cbUnionRvRGetTeams");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRShowHeros"  ,"cbUnionRvRShowHeros");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRGetHeros"   ,"cbUnionRvRGetHeros");
        NetMessageDispatcher.Instance.AddNetMsgMap("unionRvRJoinHero"   ,"cbUnionRvRJoinHero");
    }

    //====================
    //func:  发送PVE请求
    //====================
    public void ReqStartPVE(int level)
    {
        // Backpack guard: when the item count is at or above m_BackpackMaxNum, a popup is shown
        // and nothing is sent. For example, with a max of 200, a count of 200 blocks the request
        // and 199 lets it through. The same check appears in StartTrial, ReqFBTeamInChat,
        // ReqAddTeam2, ReqAddTeam3, StartFB and OnStartBraveTrial.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }

        // The level number travels in IntData.data. The reply is expected as cbStarPve, which
        // OnStartBattle handles.
        netData.IntData data = new netData.IntData();
        data.data = level;
        NetworkManager.Instance.Send("startPve", data);
    }

    //====================
    //func:  发送PVP请求
    //====================
    public void ReqStartPVP(int cid, int rank)
    {
        // The target cid goes in key and the rank in value. The reply comes back through cbStarPvp
        // into OnStartBattle.
        netData.DoubleIntData data = new netData.DoubleIntData();
        data.key = cid;
        data.value = rank;
        NetworkManager.Instance.Send("startPvp",data);
    }

    //====================
    //func:  发送开天请求
    //====================
    public void ReqStartKuaFu(int cid, int rank)
    {
        // Same payload layout as ReqStartPVP, but sent as startKuafuPvp. That request is also
        // mapped to cbStarPvp.
        netData.DoubleIntData data = new netData.DoubleIntData();
        data.key = cid;
        data.value = rank;
        NetworkManager.Instance.Send("startKuafuPvp", data);
    }

    //===================================
    //func:  发送好友pk请求
    //===================================
    public void ReqFriendPk(int cid)
    {
        // Only the friend's cid is sent. cbStartFpk brings the battle setup back into
        // OnStartBattle.
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("friendPk", data);
    }

    //===================================
    //func:  发送获取BOSS信息的请求
    //===================================
    public void ReqBossFight(int level)
    {
        // Sent as fightBoss, which is mapped to cbStarPve. Despite the header wording, the reply
        // starts a battle via OnStartBattle.
        netData.IntData data = new netData.IntData();
        data.data = level;
        NetworkManager.Instance.Send("fightBoss", data);
    }

    //==================
    //func:  发送结束PVE请求
    //@stars: 星级 
    //==================
    public void ReqOverPVE(int stars)
    {
        // The third Send argument is built as request name, "=", stars, the current lBattleId,
        // then ClientSkey, with no separators. For example, stars 3 and battle id 1001 give
        // "overPve=31001" followed by the key. lBattleId must therefore already hold the id set by
        // OnStartBattle for this fight.
        netData.IntData data = new netData.IntData();
        data.data = stars;
        StringBuilder message = new StringBuilder();
        message.Append("overPve");
        message.Append("=");
        message.Append(stars);
        message.Append(FightData.Instance().lBattleId); 
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overPve",data, message.ToString());
    }

    //==================
    //func:  发送结束PVP请求
    //@stars: 星级 
    //==================
    public void ReqOverPVP(int stars)
    {
        // Same string layout as ReqOverPVE, using overPvp, so it also depends on lBattleId from
        // the battle start.
        netData.IntData data = new netData.IntData();
        data.data = stars;
        StringBuilder message = new StringBuilder();
        message.Append("overPvp");
        message.Append("=");
        message.Append(stars);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overPvp", data, message.ToString());
    }

    //==================
    //func:  发送结束开天请求
    //@stars: 星级 
    //==================
    public void ReqOverKuaFuPVP(int stars)
    {
        // Sends overKuafuPvp with the same stars-plus-battle-id string layout as the other
        // battle-end requests.
        netData.IntData data = new netData.IntData();
        data.data = stars;
        StringBuilder message = new StringBuilder();
        message.Append("overKuafuPvp");
        message.Append("=");
        message.Append(stars);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overKuafuPvp", data, message.ToString());
    }

    //==================
    //func:  发送结束好友pk请求
    //@stars: 星级 
    //==================
    public void ReqOverFriendPk(int stars)
    {
        // Same battle-end layout. cbOverFpk routes the result into OnOverBattle.
        netData.IntData data = new netData.IntData();
        data.data = stars;
        StringBuilder message = new StringBuilder();
        message.Append("overFriendPk");
        message.Append("=");
        message.Append(stars);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overFriendPk", data, message.ToString());
    }

    //==================
    //func:  发送结束Wi-Fi请求
    //@stars: 星级 
    //==================
    public void ReqOverWifiPk(int stars)
    {
        // Same battle-end layout. The cbOverWifiPk reply is handled by OnOverBattle.
        netData.IntData data = new netData.IntData();
        data.data = stars;
        StringBuilder message = new StringBuilder();
        message.Append("overWifiPk");
        message.Append("=");
        message.Append(stars);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overWifiPk", data, message.ToString());
    }

    //==================
    //func:  发送进入Wi-Fi请求
    //==================
    public void ReqEnterWifi()
    {
        // The payload value 1 is fixed. The reply cbEnterWifi fills SocialMsgManager through
        // OnEnterWifiResp.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("enterWifi", data);
    }

    //==================
    //func:  发送退出Wi-Fi请求
    //==================
    public void ReqExitWifi()
    {
        // Also sends a fixed 1. No request mapping is set up for exitWifi, but cbExitWifi is
        // registered and clears the Wi-Fi data.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("exitWifi", data);
    }

    //==================
    //func:  发送Wi-Fi战斗
    //==================
    public void ReqStartWifiPk(int cid)
    {
        // Sends the opponent cid as wifiFight. The mapped reply cbWifiFight goes to OnStartBattle.
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("wifiFight", data);
    }

    //========================
    //func:  发送PVE扫荡请求
    //========================
    public void ReqSaoDang(int levelID)
    {
        // Sweep results come back as SweepResultData under cbSweep. OnSweepResult forwards them to
        // SaoDangView.
        netData.IntData data = new netData.IntData();
        data.data = levelID;
        NetworkManager.Instance.Send("sweepPve", data);
    }

    //================================
    //func: 请求设置英雄我方血量
    //================================
     public void ReqSelfMiliHp(netData.HurtHerosData data)
    {
        // The counter is bumped before use, so the first call after it starts at 0 sends hurtCnt
        // 1. Because the counter is cast to int, hurtCnt wraps if the counter ever exceeds
        // int.MaxValue. The caller's data object is modified in place.
        FightData.Instance().m_shiliFBSelfHpIndex++;
        data.hurtCnt = (int)FightData.Instance().m_shiliFBSelfHpIndex;
        StringBuilder strParams = new StringBuilder();
        strParams.Append("updateHerosHp");
        strParams.Append("=");
        strParams.Append(data.hurtCnt);
        strParams.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("updateHerosHp", data, strParams.ToString());
    }

    public void ReqHurtShiliFBBoss(int damage)
    {
        netData.HurtData data = new netData.HurtData();
        // Uses its own counter, m_shiliFBBossHurtIndex, separate from the other boss counters, so
        // each boss type numbers its damage reports independently. The string carries the damage,
        // not the counter. For example, a damage of 850 gives "hurtUnionPveBoss=850" plus the key.
        FightData.Instance().m_shiliFBBossHurtIndex++;
        data.hurtCnt = (int)FightData.Instance().m_shiliFBBossHurtIndex;
        data.hurt = damage;
        data.time = (int)CommonHelper.ServerTimestamp;
        StringBuilder message = new StringBuilder();
        message.Append("hurtUnionPveBoss");
        message.Append("=");
        message.Append(damage);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("hurtUnionPveBoss", data, message.ToString());
    }

    //软实力BOSS伤害
    public void ReqHurtShiliBoss(int damage)
    {
        netData.HurtData data = new netData.HurtData();
        // Shares its structure with ReqHurtShiliFBBoss but uses m_shiliBossHurtIndex and
        // hurtUnionBoss. The reply cbHurtUnionBoss lands in OnHurtShiliBoss.
        FightData.Instance().m_shiliBossHurtIndex++;
        data.hurtCnt = (int)FightData.Instance().m_shiliBossHurtIndex;
        data.hurt = damage;
        data.time = (int)CommonHelper.ServerTimestamp;
        StringBuilder message = new StringBuilder();
        message.Append("hurtUnionBoss");
        message.Append("=");
        message.Append(damage);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("hurtUnionBoss", data, message.ToString());
    }


    public void ReqHurtBoss(int damage)
    {
        netData.HurtData data = new netData.HurtData();
        // The time is taken before the counter is bumped. The field order in the message does not
        // depend on that. The reply cbHurtBoss refreshes the boss data in OnHurtBoss.
        data.time = (int)CommonHelper.ServerTimestamp;
        FightData.Instance().m_bossHurtIndex++;
        data.hurtCnt = (int)FightData.Instance().m_bossHurtIndex;
        data.hurt = damage;
        StringBuilder message = new StringBuilder();
        message.Append("hurtBoss");
        message.Append("=");
        message.Append(damage);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("hurtBoss", data, message.ToString());
    }

    public void ReqOverBoss(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;

        // Unlike the damage requests, this end message includes lBattleId after the star value, in
        // the same layout as ReqOverPVE.
        StringBuilder message = new StringBuilder();
        message.Append("overBossFight");
        message.Append("=");
        message.Append(star);
        message.Append(FightData.Instance().lBattleId); 
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overBossFight", data, message.ToString());
    }


    //请求试炼数据
    public void RequestTrialData()
    {
        // Sends a boxed int rather than an IntData message. The reply cbTrial is stored through
        // OnReceiveTrial.
        NetworkManager.Instance.Send("trial", (object)1);
    }
    //开始试炼挑战
    public void StartTrial()
    {
        // Blocked by the same backpack guard as the other fight starts.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }
        // No reply mapping is set up for startTrial.
        NetworkManager.Instance.Send("startTrial", (object)1);
    }
    //设置试炼的队伍
    public void SetTrialTeam(netData.TeamData data)
    {
        // Passes the caller's team message through unchanged.
        NetworkManager.Instance.Send("setHeroTrial", data);
    }
    //更新试炼
    public void UpdateTrail(netData.TrialData data)
    {
        // Sends the caller's TrialData as updateTrial without copying or altering it.
        NetworkManager.Instance.Send("updateTrial", data);
    }
    //领取试炼奖励
    public void CheckTrialAward()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("checkTrialAward", data);
    }
    //试练中断
    public void OverTrail(netData.IntData data)
    {
        // The caller supplies the IntData payload for overTrial directly.
        NetworkManager.Instance.Send("overTrial", data);
    }

    //进入副本界面
    public void RequsetEnterFB()
    {
        // Sent with a fixed 1. The mapped reply cbFBInfo delivers FubenCntData to
        // OnReceiveEnterFuben.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("enterFB", data);
    }

    //请求副本数据
    public void RequestFBData(int index)
    {
        // Index 0 is sent as a boxed int, while any other index is wrapped in IntData. Both go out
        // under the fuben name and are answered through cbFuben.
        if (index == 0)
            NetworkManager.Instance.Send("fuben", (object)index);
        else
        {
            netData.IntData data = new netData.IntData();
            data.data = index;
            NetworkManager.Instance.Send("fuben", data);
        }
    }

    //邀请好友进入好友副本
    public void RequestFriendToFB(int cid, int fbType)
    {
        // The parameter order is swapped on the wire: key carries fbType and value carries cid.
        // Calling with cid 55 and fbType 2 sends key 2 and value 55.
        netData.DoubleIntData data = new netData.DoubleIntData();
        data.key = fbType;
        data.value = cid;
        NetworkManager.Instance.Send("addFriendFB", data);
    }

    //请求副本队伍
    public void ReqFBTeamInChat(int fbType)
    {
        // Backpack guard applies before posting a team request for the given FB type.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }

        netData.IntData data = new netData.IntData();
        data.data = fbType;
        NetworkManager.Instance.Send("sendReqFB", data);
    }

    //删除副本队伍中的伙伴
    public void ReqLeaveFBTeam2(int cid)
    {
        // Sent as leaveFBTeam2. Its mapped reply is cbLeaveSucc, not cbLeaveFB2, so
        // OnReqLeaveFuBenSucc handles the answer.
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("leaveFBTeam2", data);
    }

    public void ReqLeaveFBTeam3(int cid)
    {
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("leaveFBTeam3", data);
    }

    //添加副本伙伴
    public void ReqAddTeam2(int cid)
    {
        // Backpack guard, then the partner cid is sent as addFBTeam2. The reply cbAddTeam2 shows a
        // float message.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("addFBTeam2", data);
    }

    public void ReqAddTeam3(int cid)
    {
        // Same as ReqAddTeam2 but for team 3, answered by cbAddTeam3.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("addFBTeam3", data);
    }

    //设置本地玩家为队伍成员
    public void ReqSetFuBenTeam2(List<int> cidList)
    {
        netData.IntListData data = new netData.IntListData();
        // Copies the cids in list order into data.list. An empty list sends an empty IntListData.
        for(int i =0;i <cidList.Count;i++)
        {
            data.list.Add(cidList[i]);
        }
        NetworkManager.Instance.Send("setFBTeam2",data);
    }

    //开始副本挑战
    public void StartFB(int fbIndex)
    {
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }
        // Sends the index as a boxed int. startFB is mapped to cbStarPve, so the battle begins
        // through OnStartBattle.
        NetworkManager.Instance.Send("startFB", (object)fbIndex);
    }

    //请求删除副本队伍的玩家
    public void RequestDeleteFBPartner(int cid , int fbType)
    {
        netData.IntData data = new netData.IntData();
        data.data = cid;
        // Only fbType 2 or 3 sends anything. Any other value builds the message and returns
        // silently.
        if (fbType == 2)
           NetworkManager.Instance.Send("delTeamFB2", data);
        else if (fbType == 3)
           NetworkManager.Instance.Send("delTeamFB3", data);
    }

    //设置英雄副本3的队伍
    public void RequestSetFB3Team(List<long> heroList)
    {
        netData.TeamData data = new netData.TeamData();
        // Each hero id becomes one pveTeam entry with no position set. The list order becomes the
        // team order.
        for (int i = 0; i < heroList.Count; i++)
        {
            netData.TeamData.TeamHeroData singleData = new netData.TeamData.TeamHeroData();
            singleData.heroId = heroList[i];
            data.pveTeam.Add(singleData);
        }
        NetworkManager.Instance.Send("selectHeroFB3", data);
    }

    public void OverFB1()
    {
        netData.HanShiBattleData data = new netData.HanShiBattleData();
        // Reports counters read from kTongQianMode: the max multi-kill, bosses killed and normal
        // monsters killed. Each is cast to int. Unlike OverFB2 and OverFB3, no string is passed.
        data.contiKill = (int)FightData.Instance().kTongQianMode.m_nMaxMultiKillNum;
        data.killBoss = (int)FightData.Instance().kTongQianMode.m_nKillBossNum;
        data.killMonster = (int)FightData.Instance().kTongQianMode.m_nKillNormalMonsterNum;
        NetworkManager.Instance.Send("overFB1", data);
    }

    //==================
    //func:  发送结束Sheild请求
    //@stars: 星级 
    //==================
    public void OverFB2(int star)
    {
        // Battle-end string layout as in ReqOverPVE, with overFB2 as the name. The mapped reply is
        // cbOverPve.
        netData.IntData data = new netData.IntData();
        data.data = star;
        StringBuilder message = new StringBuilder();
        message.Append("overFB2");
        message.Append("=");
        message.Append(star);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overFB2", data, message.ToString());
    }

    //==================
    //func:  发送结束三国无双 副本请求
    //@stars: 星级 
    //==================
    public void OverFB3(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        StringBuilder message = new StringBuilder();
        message.Append("overFB3");
        message.Append("=");
        message.Append(star);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overFB3", data, message.ToString());
    }

    //请求刷新三国无双副本中的敌人
    public void RefreshFB3Enemy()
    {
        // Always sends the fixed value 3. The reply cbFB3 passes an int to the FuBenManager.
        netData.IntData data = new netData.IntData();
        data.data = 3;
        NetworkManager.Instance.Send("refFB3", data);
    }

    public void ReqGetBraveTrialData()
    {
        // Routed through CommonNetLogic.ReqCommonInt with the Heroes_Fuben enum value as an int.
        // The reply cbHeroFubenInfo is mapped to this name.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("heroFubenInfo", (int)EHeroTrail.Heroes_Fuben);
    }

    public void OnStartBraveTrial(int id)
    {
        // Backpack guard, as for the other fight starts.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }

        netData.IntData data = new netData.IntData();
        data.data = id;
        NetworkManager.Instance.Send("heroFuben", data);
        // fightID is recorded after the send. The manager therefore already knows the chosen id by
        // the time any reply is handled, since replies arrive later through the dispatcher.
        GamePlayer.Instance.GetBraveTrialManager().fightID = id;
    }

    public void OnOverBraveTrial(int star)
    {
        // Uses the battle-end string layout with overHeroFuben, appending lBattleId after the
        // stars.
        netData.IntData data = new netData.IntData();
        data.data = star;
        StringBuilder message = new StringBuilder();
        message.Append("overHeroFuben");
        message.Append("=");
        message.Append(star);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overHeroFuben", data, message.ToString());
    }

    public void ReqKillHeroTrial(int id)
    {
        // The id is sent as seckillHeroFB with no mapping or handler set up here.
        netData.IntData data = new netData.IntData();
        data.data = id;
        NetworkManager.Instance.Send("seckillHeroFB", data);
    }

    //=====================================================赤壁战
    public void ReqJoinChibi(List<long> heroList , List<int> posList )
    {
        netData.TeamData data = new netData.TeamData();
        // The loop runs over posList.Count and reads heroList at the same index, so heroList must
        // have at least as many items as posList. Entries go into pvpTeam with both hero id and
        // position.
        for (int i = 0;i <posList.Count;i++)
        {
            netData.TeamData.TeamHeroData singleData = new netData.TeamData.TeamHeroData();
            singleData.heroId = heroList[i];
            singleData.pos = posList[i];
            data.pvpTeam.Add(singleData);
        }
        NetworkManager.Instance.Send("joinChibi", data);
    }

    public void ReqEnterChiBi()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("enterChibi", data);
    }

    public void ReqUpdateChiBiTeam(List<long> heroList, List<int> posList)
    {
        netData.TeamData data = new netData.TeamData();
        for (int i = 0; i < posList.Count; i++)
        {
            netData.TeamData.TeamHeroData singleData = new netData.TeamData.TeamHeroData();
            singleData.heroId = heroList[i];
            singleData.pos = posList[i];
            data.pvpTeam.Add(singleData);
        }
        NetworkManager.Instance.Send("setChibiTeam", data);
    }

    public void ReqSearchChiBiEnemy()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("searchChibi", data);
    }

    public void ReqStartChiBiFight()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("startChibiFight", data);
    }

    public void OverChiBi(int star)
    {
        netData.ChibiBattleOverData data = new netData.ChibiBattleOverData();
        data.star = star;
        // Summons are left out. Each remaining army on the self side becomes one entry with its
        // uid and current HP cast to int.
        List<Army> armyList = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self);
        for (int i = 0; i < armyList.Count; i++)
        {
            netData.ChibiHeroData singleData = new netData.ChibiHeroData();
            singleData.heroId = armyList[i].GetUid();
            singleData.hp = (int)armyList[i].GetMiliData().fHP;
            // For an army that still holds a resurrection buff, the buff effect is applied on the
            // army itself and the reported HP becomes the initial HP. For example, an army at 0 HP
            // with the buff and an initial HP of 5000 is reported at 5000.
            if (armyList[i].HasResurrectionBuff())
            {
                BuffMgr.Buff buff = armyList[i].GetBuffMgr().GetResurrectionBuff();
                armyList[i].GetBuffMgr().ResurrectionBuffEffect(buff);
                singleData.hp = (int)armyList[i].GetHpInit();
            }
            data.myHeros.Add(singleData);
        }

        // The enemy side gets the same treatment as the self side, including applying resurrection
        // buffs, and goes into otherHeros.
        List<Army> enemyArmyList = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Enemy);
        for (int i = 0; i < enemyArmyList.Count; i++)
        {
            netData.ChibiHeroData singleData = new netData.ChibiHeroData();
            singleData.heroId = enemyArmyList[i].GetUid();
            singleData.hp = (int)enemyArmyList[i].GetMiliData().fHP;
            if (enemyArmyList[i].HasResurrectionBuff())
            {
                BuffMgr.Buff buff = enemyArmyList[i].GetBuffMgr().GetResurrectionBuff();
                enemyArmyList[i].GetBuffMgr().ResurrectionBuffEffect(buff);
                singleData.hp = (int)enemyArmyList[i].GetHpInit();
            }
            data.otherHeros.Add(singleData);
        }

        // The string layout matches the other battle-end requests. The star value and lBattleId
        // are run together after the name.
        StringBuilder message = new StringBuilder();
        message.Append("overChibiFight");
        message.Append("=");
        message.Append(star);
        message.Append(FightData.Instance().lBattleId);
        message.Append(CommonDefine.ClientSkey);
        NetworkManager.Instance.Send("overChibiFight", data, message.ToString());
    }

    public void ReqChiBiInspire()
    {
        // Sends a fixed 1. The reply cbInspireChibi returns a buff id to the ChiBiManager.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("inspireChibi", data);
    }

    public void ReqChiBiInfo()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("chibiInfo", data);
    }

    //================================================================ 抢夺战
    public void SendEnterRaiders()
    {
        // Fixed value 1. The reply cbRaiders enters the snatch state through
        // OnReceiverEnterRaiders.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("raiders", data);
    }

    public void SendReadyRaiders(int targetId, int itemID)
    {
        // key holds the target id and value holds the item id. The reply cbReadyRaiders passes the
        // RaidersData to the SnatchManager.
        netData.DoubleIntData data = new netData.DoubleIntData();
        data.key = targetId;
        data.value = itemID;
        NetworkManager.Instance.Send("readyRaiders", data);
    }

    public void SendStartRaiders(int cid)
    {
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("startRaiders", data);
    }

    public void SendOverRaiders(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        // Unlike most battle-end requests, no check string with lBattleId is built here.
        NetworkManager.Instance.Send("overRaiders", data);
    }

    public void SendOverDiscoveryFight(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        // Sends the star value as overExploreBattle with no reply mapping set up in this class.
        NetworkManager.Instance.Send("overExploreBattle",data);
    }

    public void SendOverFdFight(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        // Also sent without a check string. The name overFdFight is not mapped to a reply.
        NetworkManager.Instance.Send("overFdFight", data);
    }

    public void SendUseDefRaiders(int itemId)
    {
        // The item id goes out as defRaiders. The reply delivers an int to SetRefueseFightTime.
        netData.IntData data = new netData.IntData();
        data.data = itemId;
        NetworkManager.Instance.Send("defRaiders", data);
    }

    public void SendBuyRaidersTime(int time)
    {
        // The count is sent as given. The reply int is passed to SetFreeAndBuyTime.
        netData.IntData data = new netData.IntData();
        data.data = time;
        NetworkManager.Instance.Send("buyRaidersCount", data);
    }

    public void SendSnatchFusionItem(int itemID, int num)
    {
        netData.DoubleIntData data = new netData.DoubleIntData();
        // key is the item id and value the quantity. The reply echoes a DoubleIntData that is
        // forwarded as key and value.
        data.key = itemID;
        data.value = num;
        NetworkManager.Instance.Send("raidersFusion", data);
    }

    public void SendSnatchEnemy()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        // Fixed value 1 requests the revenge enemy list. Only the enemyList of the reply is used.
        NetworkManager.Instance.Send("enemyRaiders", data);
    }

    public void SendSnatchEnemyItem(int playerCid)
    {
        netData.IntData data = new netData.IntData();
        // The reply cbEnemyRaidersItems delivers only its itemList to the SnatchManager.
        data.data = playerCid;
        NetworkManager.Instance.Send("enemyRaidersItems", data);
    }

    public void SendSnatchEnemyFight(int playerCid,int itemId)
    {
        // key is the player cid and value the item id. The reply arrives as cbStartRaiders and
        // goes through OnStartBattle.
        netData.DoubleIntData data = new netData.DoubleIntData();
        data.key = playerCid;
        data.value = itemId;
        NetworkManager.Instance.Send("startEnemyRaiders", data);
    }

    public void SendSnatchTeamData(List<long> heroList,List<int> posList)
    {
        netData.TeamData data = new netData.TeamData();
        // Same pairing rule as ReqJoinChibi: posList drives the loop count and heroList is indexed
        // in step with it.
        for (int i = 0; i < posList.Count; i++)
        {
            netData.TeamData.TeamHeroData singleData = new netData.TeamData.TeamHeroData();
            singleData.heroId = heroList[i];
            singleData.pos = posList[i];
            data.pvpTeam.Add(singleData);
        }
        NetworkManager.Instance.Send("setRaidersTeam",data);
    }

    public void OnStartFdFight(int levelId)
    {
        netData.IntData data = new netData.IntData();
        data.data = levelId;
        // Sends the level id as fdFight without a reply mapping.
        NetworkManager.Instance.Send("fdFight", data);
    }

    public void ReqKuaFuFightList()
    {
        // Fixed value 1. The VieData reply is stored by SetKuaFuFightList.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("getKuafuPvp", data);
    }

    public void ReqKuaFuLastWeekRank(int group)
    {
        // A group of 0 is sent as -1, and all other values pass through. For example, 0 becomes -1
        // and 4 stays 4.
        if (group == 0)
        {
            group = -1;
        }
        netData.IntData data = new netData.IntData();
        data.data = group;
        NetworkManager.Instance.Send("kuafuLastWeek", data);
    }

    public void ReqKuaFuThisWeekRank(int group)
    {
        // Same 0-to-minus-1 rule as the last-week request, sent as kuafuPvpWeek.
        if (group == 0)
        {
            group = -1;
        }
        netData.IntData data = new netData.IntData();
        data.data = group;
        NetworkManager.Instance.Send("kuafuPvpWeek", data);
    }

    public void SendUnionBossOver(int star)
    {
        // Sends no check string. The mapped reply cbOverBossFight is handled by OnOverBoss, which
        // stores results only for battleType 9 or 17.
        netData.IntData data = new netData.IntData();
        data.data = star;
        NetworkManager.Instance.Send("overUnionBossFight", data);
    }

    //发送 君临天下boss挑战
    public void SendUnionBossFight()
    {
        netData.IntData data = new netData.IntData();
        data.data = 1;
        // Fixed value 1. The reply cbStarPve starts the fight through OnStartBattle.
        NetworkManager.Instance.Send("fightUnionBoss", data);
    }

    //君临天下副本挑战
    public void SendUnionFBFight(int chapter ,int monsterId)
    {
        netData.DoubleIntData data = new netData.DoubleIntData();
        // key carries the chapter and value the monster id.
        data.key = chapter;
        data.value = monsterId;
        NetworkManager.Instance.Send("battleUnionPve", data);
    }

    public void SendUnionFBOverBoss(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        // Mapped to cbOverUnBossFight, which is handled by OnOverBattle.
        NetworkManager.Instance.Send("unionPveBossOver", data);
    }

    public void SendUnionFBOverNormal(int star)
    {
        netData.IntData data = new netData.IntData();
        data.data = star;
        // Mapped to cbOverUnPveFight, which is also handled by OnOverBattle.
        NetworkManager.Instance.Send("unionPveMonOver", data);
    }

    /// <summary>
    /// 发送加入势力战
    /// </summary>
    /// <param name="msg"></param>
    public void SendForceBattleJoin(netData.UnionRvRJoinData msg)
    {
        // The caller's message is sent as-is. The local variable only renames it.
        netData.UnionRvRJoinData data = msg;
        NetworkManager.Instance.Send("unionRvRJoin", data);
    }

    /// <summary>
    /// 报名队伍
    /// </summary>
    /// <param name="msg"></param>
    public void SendForceBattleEnrollTeam(netData.UnionRvRJoinData msg)
    {
        // Passes the caller's join data through unchanged as unionRvREnrollTeam.
        netData.UnionRvRJoinData data = msg;
        NetworkManager.Instance.Send("unionRvREnrollTeam", data);
    }

    /// <summary>
    /// 查询阵容
    /// </summary>
    /// <param name="cid"></param>
    public void SendForceBattleGetTeam(int cid)
    {
        // The cid travels in IntData.data. The reply UnionRvRCharTeamData goes to
        // OnReceiveGetTeam.
        netData.IntData data = new netData.IntData();
        data.data = cid;
        NetworkManager.Instance.Send("unionRvRGetTeam", data);
    }

    /// <summary>
    /// 获取所有队伍信息
    /// </summary>
    public void SendForceBattleGetAllTeam()
    {
        // Fixed value 1.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("unionRvRGetTeams", data);
    }

    /// <summary>
    /// 获取所有武将
    /// </summary>
    public void SendForceBattleGetAllHero()
    {
        // Fixed value 1. The reply is an IntListData handed to OnReceiveGetAllHero.
        netData.IntData data = new netData.IntData();
        data.data = 1;
        NetworkManager.Instance.Send("unionRvRShowHeros", data);
    }

    /// <summary>
    /// 获取指定武将详情
    /// </summary>
    public void SendForceBattleGetSpecHero(int heroId)
    {
        // The hero id travels in IntData.data. The reply UnionRvRHerosInfo goes to
        // OnReceiveGetSpecHero.
        netData.IntData data = new netData.IntData();
        data.data = heroId;
        NetworkManager.Instance.Send("unionRvRGetHeros", data);
    }

    /// <summary>
    /// 设置参战武将
    /// </summary>
    /// <param name="data"></param>
    public void SendForceBattleSetJoinHero(netData.UnionRvRJoinHerosData data)
    {
        // Sends the caller's message directly as unionRvRJoinHero.
        NetworkManager.Instance.Send("unionRvRJoinHero", data);
    }
    #region responseMethod
    //============================= 副本数据刷新
    private void OnForceFBUpdate(object netMsgObj)
    {
        // Each handler below casts with as. A payload of another type, or null, is ignored without
        // error.
        netData.TeamCharInfoData msg = netMsgObj as netData.TeamCharInfoData;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceFubenManager.UpdateTeamData(msg);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFuBenPlayerUpdate);
        }
    }

    //============================= 软实力副本Boss血量刷新
    private void OnHurtShiliFBBoss(object netMsgObj)
    {
        netData.LongData msg = netMsgObj as netData.LongData;
        if (msg != null)
        {
            // The new boss HP is written to the chapter selected by m_UIJumpChapter, not to a
            // chapter named in the message. That field must therefore point at the chapter being
            // fought.
            GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter).bossHp = msg.data;
            // The fight boss is synced only while FightData holds an NetShiliFBBoss. Outside that
            // fight only the stored data and the event are updated.
            NetShiliFBBoss boss = FightData.Instance().m_shiliFBBoss as NetShiliFBBoss;
            if (boss != null)
            {
                boss.SynchroHp(msg.data);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFuBenBossUpdate);
        }
    }

    //软实力
    private void OnHurtShiliBoss(object netMsgObj)
    {
        netData.BossData msg = netMsgObj as netData.BossData;
        if (msg != null)
        {
            // Reads rankGroupList[0], so the reply must contain at least one rank group. An empty
            // list throws here.
            GamePlayer.Instance.GetForceManager().m_nBossRankList = msg.rankGroupList[0].rankList;
            // Negative HP is clamped to 0. For example, a bossHp of -150 is stored as 0, and the
            // clamped value is also what SynchroHp receives.
            GamePlayer.Instance.GetForceManager().m_nBossHp = msg.bossHp <= 0 ? 0 : msg.bossHp;
            GamePlayer.Instance.GetForceManager().m_nBossMaxHp = msg.bossMaxHp;
            GamePlayer.Instance.GetForceManager().m_nBossMyRank = msg.myRank;
            GamePlayer.Instance.GetForceManager().m_nBossMyHurt = msg.hurt;
            // The in-fight boss is synced only when m_shiliBoss is an NetShiliBoss.
            NetShiliBoss boss = FightData.Instance().m_shiliBoss as NetShiliBoss;
            if (boss != null)
            {
                boss.SynchroHp(GamePlayer.Instance.GetForceManager().m_nBossHp);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Force_Boss_FightData);
        }
    }

    //世界BOSS
    private void OnHurtBoss(object netMsgObj)
    {
        netData.BossHurtData msg = netMsgObj as netData.BossHurtData;
        if (msg != null)
        {
            // All WorldBossManager fields are written before the refresh event is raised, so
            // listeners see a consistent snapshot.
            GamePlayer.Instance.GetWorldBossManager().bossHp = msg.bossInfo.bossHp;
            GamePlayer.Instance.GetWorldBossManager().rankGroupList = msg.bossInfo.rankGroupList;
            GamePlayer.Instance.GetWorldBossManager().hurt = msg.bossInfo.hurt;
            GamePlayer.Instance.GetWorldBossManager().myRank = msg.bossInfo.myRank;
            GamePlayer.Instance.GetWorldBossManager().myGroup = msg.bossInfo.group;
            GamePlayer.Instance.GetWorldBossManager().killBossCid = msg.killBossCid;
            GamePlayer.Instance.GetWorldBossManager().fiftyCid = msg.per50Cid;
            GamePlayer.Instance.GetWorldBossManager().eightyCid = msg.per80Cid;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_Boss_HPRefresh);
            // HP is synced to the in-fight boss only when FightData holds an NetBoss.
            NetBoss boss = FightData.Instance().m_boss as NetBoss;
            if (boss != null)
            {
                boss.SynchroHp(msg.bossInfo.bossHp);
            }

            // At most one tip is shown per reply. The kill cid takes priority, then the 50 cid,
            // then the 80 cid, with 0 meaning absent. When the cid equals the local player's, a
            // fixed text is used. Otherwise the other player's name is substituted into the text.
            if (msg.killBossCid != 0)
            {
                if (msg.killBossCid == GamePlayer.Instance.Cid)
                {
                    WorldBossTipsView.content = DataManager.Instance.LanguageContainer.GetText("KillWorldBoss_1");
                }
                else
                {
                    WorldBossTipsView.content = UIHelper.GetReplaceText("KillWorldBoss_2", new object[] { msg.killBossName });
                }
                GUIManager.Instance.ShowView<WorldBossTipsView>();
            }
            else if (msg.per50Cid != 0)
            {
                if (msg.per50Cid == GamePlayer.Instance.Cid)
                {
                    WorldBossTipsView.content = DataManager.Instance.LanguageContainer.GetText("HurtWorldBoss2_1");
                }
                else
                {
                    WorldBossTipsView.content = UIHelper.GetReplaceText("HurtWorldBoss2_2", new object[] { msg.per50Name });
                }
                GUIManager.Instance.ShowView<WorldBossTipsView>();
            }
            else if (msg.per80Cid != 0)
            {
                if (msg.per80Cid == GamePlayer.Instance.Cid)
                {
                    WorldBossTipsView.content = DataManager.Instance.LanguageContainer.GetText("HurtWorldBoss1_1");
                }
                else
                {
                    WorldBossTipsView.content = UIHelper.GetReplaceText("HurtWorldBoss1_2", new object[] { msg.per80Name });
                }
                GUIManager.Instance.ShowView<WorldBossTipsView>();
            }
        }
    }

    private void OnOverBoss(object netMsgObj)
    {
        // Used only for the cbOverBossFight reply. battleType 9 and 17 are handled, and any other
        // type is dropped without storing the result.
        netData.BattleResultData msg = netMsgObj as netData.BattleResultData;
        if (msg != null)
        {
            //世界boss
            if (msg.battleType == 9)
            {
                // Stores the result for the world boss branch but, unlike the 17 branch, does not
                // set nResultStars.
                FightData.Instance().m_BattleResultData = msg;
                // Copies the current cumulative hurt into lastBattleHurt, taken from the value
                // most recently set by OnHurtBoss.
                GamePlayer.Instance.GetWorldBossManager().lastBattleHurt = GamePlayer.Instance.GetWorldBossManager().hurt;
                // A star value of 0 starts a 20-unit resurrect timer, stamped with
                // Time.realtimeSinceStartup so elapsed time can be measured later.
                if (msg.star == 0)
                {
                    GamePlayer.Instance.GetWorldBossManager().resurrectTime = 20;
                    GamePlayer.Instance.GetWorldBossManager().resurrectLocTime = Time.realtimeSinceStartup;
                }
            }
            //软实力
            else if (msg.battleType == 17)
            {
                // battleType 17 stores the result and stars, matching OnOverBattle.
                FightData.Instance().m_BattleResultData = msg;
                FightData.Instance().nResultStars = msg.star;
            }
        }
    }

    //============================ PVE Info
    private void OnStartBattle(object netMsgObj)
    {
        // Shared start handler for every mode mapped to a start reply. It copies the server's
        // battle setup into FightData and then switches the game into the GameFight state.
        netData.BattleData msg = netMsgObj as netData.BattleData;
        if (msg != null)
        {
            // A start reply that arrives while already in GameFight is ignored, so a second start
            // cannot overwrite a running fight's data.
            if (GameMain.Instance.IsGameState<GameFight>())
                return;
            // An unknown passId shows a popup and aborts before any FightData field is touched.
            if(DataManager.Instance.LevelDescContainer.GetData(msg.passId) == null)
            {
                GUIManager.Instance.ShowPopView("LevelIsNotExist" , msg.passId);
                return;
            }
            // lBattleId is set here. The battle-end requests later append it to their check
            // strings.
            FightData.Instance().lBattleId = msg.battleId;
            GameMain.Instance.GetGameState<GameFight>().SetLevelId(msg.passId);
            FightData.Instance().m_levelId = msg.passId;
            FightData.Instance().eBattleType = (EBattleType)msg.battleType;
            //新增为了适应世界BOSS的自动
            if ((int)FightData.Instance().eBattleType == (int)EBattleType.BT_WORLD_BOSS)
            {
                // Extra per-type setup: world boss copies the auto-fight flag into bIsAuto, and
                // Chibi, snatch and union boss notify their managers. Other types skip this step.
                FightData.Instance().bIsAuto = GamePlayer.Instance.GetWorldBossManager().autoFightBoss;
            }
            else if((int)FightData.Instance().eBattleType == (int)EBattleType.BT_CHIBI)
            {
                GamePlayer.Instance.GetChiBiManager().OnStartFight();
            }
            else if ((int)FightData.Instance().eBattleType == (int)EBattleType.BT_SNATCH)
            {
                GamePlayer.Instance.GetSnatchManager().OnStartFightResp();
            }
            else if ((int)FightData.Instance().eBattleType == (int)EBattleType.BT_UNION_BOSS)
            {
                GamePlayer.Instance.GetForceManager().OnReceiveBossFight();
            }
            // The control type and play mode are cast straight from the message ints, so they must
            // match the enum values.
            FightData.Instance().eControlType = (EControlType)msg.isAuto;
            FightData.Instance().ePlayMode = (EPlayMode)msg.playMode;
            // MOBA mode turns on the MOBA start with a 3-unit start time. Every other mode sets 0.
            FightData.Instance().bNeedMobaStart = (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA);
            FightData.Instance().fMobaStartTime = FightData.Instance().bNeedMobaStart ? 3 : 0;
            // The flag is inverted: isResurrect of 1 means resurrection is not allowed, and any
            // other value allows it.
            FightData.Instance().bCanResurrect = msg.isResurrect == 1 ? false : true;
            FightData.Instance().fAttackSpeed = msg.attSpeedPer;
            FightData.Instance().fMoveSpeed = msg.movePer;
            FightData.Instance().kSelfWave = msg.attTeam;
            FightData.Instance().kOtherWave = msg.waveTeam;
            FightData.Instance().kEventWave = msg.waveEvent;
            FightData.Instance().bOpenEvent = msg.openEvent;
            // Each star requirement string is split by XmlHelper.Str2StrArray into one array per
            // star, for three stars in total.
            FightData.Instance().m_starReq[0] = XmlHelper.Str2StrArray(msg.starReq1);
            FightData.Instance().m_starReq[1] = XmlHelper.Str2StrArray(msg.starReq2);
            FightData.Instance().m_starReq[2] = XmlHelper.Str2StrArray(msg.starReq3);
            FightData.Instance().m_winnintReq = msg.winReq;
            // Lose conditions come from local level data rather than the message. They are
            // appended to the existing m_loseReq list.
            LevelDesc tempLvDesc =  DataManager.Instance.LevelDescContainer.GetData(msg.passId);
            for(int i = 0 ; i < tempLvDesc.m_loseReq.Length ; i++)
            {
                FightData.Instance().m_loseReq.Add(tempLvDesc.m_loseReq[i]);
            }
            // A level with 0 stars recorded raises a guide event carrying the pass id.
            if(GamePlayer.Instance.GetPveLevelManager().GetStarNum(msg.passId) == 0)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent , "CurrentPVEID" , msg.passId);
                Debug.Log("Guide ======== > pass pve id : " + msg.passId);
            }
            // Entering the fight state happens only after all FightData fields are set, so the
            // fight reads fully prepared data.
            GameMain.Instance.EnterGameState<GameFight>();
            // By operator precedence this reads as (PVE and NORMAL) or (PVE and MOBA) or SPECIAL.
            // CurrentSetID is therefore set for PVE in normal or MOBA mode, and for SPECIAL mode
            // in any battle type.
            if ((FightData.Instance().eBattleType == EBattleType.BT_PVE
                && FightData.Instance().ePlayMode == EPlayMode.PM_NORMAL)
                || (FightData.Instance().eBattleType == EBattleType.BT_PVE
                && FightData.Instance().ePlayMode == EPlayMode.PM_MOBA
                || FightData.Instance().ePlayMode == EPlayMode.PM_SPECIAL))
            {
                GamePlayer.Instance.GetPveLevelManager().CurrentSetID = msg.passId;
            }
            Debuger.Log("pass id " + msg.passId);
        }
    }

    private void OnOverBattle(object netMsgObj)
    {
        // Shared end handler. It only stores the result and the star count. Showing the result is
        // left to code that reads FightData.
        netData.BattleResultData msg = netMsgObj as netData.BattleResultData;
        if (msg != null)
        {
            FightData.Instance().m_BattleResultData = msg;
            FightData.Instance().nResultStars = msg.star;
        }
    }

    //========================== Wifi Pk
    //Wifi进入返回
    private void OnEnterWifiResp(object netMsgObj)
    {
        netData.WifiData msg = netMsgObj as netData.WifiData;
        if (msg != null)
        {
            // The whole Wi-Fi reply is handed to SocialMsgManager to initialise its list.
            SocialMsgManager.Instance.InitWifiData(msg);
        }
    }

    //退出Wifi的返回
    private void OnExitWifiResp(object netMsgObj)
    {

        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            // The int value is not read. Any well-typed reply clears the Wi-Fi data.
            SocialMsgManager.Instance.CleaWifiData();
        }
    }

    //有玩家进入Wifi的返回
    private void OnJoinWifiResp(object netMsgObj)
    {
        netData.WifiPlayerData msg = netMsgObj as netData.WifiPlayerData;
        if (msg != null)
        {
            SocialMsgManager.Instance.AddWifiData(msg);
        }
    }

    //有玩家退出的返回
    private void OnCloseWifiResp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            // The int carries the leaving player, and DeleteWifiData removes that entry.
            SocialMsgManager.Instance.DeleteWifiData(msg.data);
        }
    }

    //=========================== 副本请求队伍的返回
    //扫荡结果返回
    private void OnSweepResult(object netMsgObj)
    {
        netData.SweepResultData msg = netMsgObj as netData.SweepResultData;
        if (msg != null)
        {
            // SendLogicEventForce is given SaoDangView as its type argument along with the result.
            LogicEventDispatcher.Instance.SendLogicEventForce<SaoDangView>(LogicEventType.OnSweepResult, msg);
        }
    }

    private void OnReqFBTeamResp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("ReqFBTeam success...");
            GUIManager.Instance.ShowFloatView("SendReqTeam");
            // A successful team post starts the world help cooldown in the FuBenManager.
            GamePlayer.Instance.GetFuBenManager().SetWorldHelpCD();
        }
    }

    private void OnReqFriendFBResp(object netMsgObj)
    {
        netData.DoubleIntData msg = netMsgObj as netData.DoubleIntData;
        if (msg != null)
        {
            Debuger.Log("OnReqFriendFBResp");
            GUIManager.Instance.ShowFloatView("SuccessInviteFriend");
            // The manager records that an operation happened in the FB.
            GamePlayer.Instance.GetFuBenManager().SetHaveOpInFb();
        }
    }

    private void OnReqFBReqResp(object netMsgObj)
    {
        netData.FubenReqData msg = netMsgObj as netData.FubenReqData;
        if (msg != null)
        {
            Debuger.Log("OnReqFriendFBResp");
            // The manager is null-checked here, unlike in the other FB handlers.
            if (GamePlayer.Instance.GetFuBenManager() != null)
            {
                GamePlayer.Instance.GetFuBenManager().ReceiveFBInvited(msg);
            }
        }
    }

    private void OnReqLeaveFBTeam2Resp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("OnReqLeaveFBTeam2Resp");
            // The int is the leaving partner's id, and the 2 selects team 2. The team 3 handler
            // passes 3.
            GamePlayer.Instance.GetFuBenManager().ReceiveFubenPartnerLeave(msg.data, 2);
        }
    }

    private void OnReqLeaveFBTeam3Resp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("OnReqLeaveFBTeam3Resp");
            GamePlayer.Instance.GetFuBenManager().ReceiveFubenPartnerLeave(msg.data, 3);
        }
    }

    private void OnReqLeaveFuBenSucc(object netMsgObj)
    {
        // No payload is read, and the exit event fires for both leaveFBTeam2 and leaveFBTeam3
        // requests.
        Debuger.Log("OnReqLeaveFuBenSucc");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.DongZhuo_Exit);
    }

    private void OnReqSetFubenTeam2(object netMsgObj)
    {
        // A fresh IntListData is created rather than cast from the payload, so the event always
        // fires and the incoming list is not read.
        netData.IntListData msg = new netData.IntListData();
        if (msg != null)
        {
            Debuger.Log("OnReqSetFubenTeam2");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.DongZhuo_SetTeam);
        }
    }

    private void OnReqKickedFuBen2(object netMsgObj)
    {
        netData.FubenReqData msg = netMsgObj as netData.FubenReqData;
        if (msg != null)
        {
            Debuger.Log("OnReqKickedFuBen2");
            // Both kick replies call the same ReceiveBeKick without passing the FubenReqData.
            GamePlayer.Instance.GetFuBenManager().ReceiveBeKick();
        }
    }

    private void OnReqKickedFuBen3(object netMsgObj)
    {
        netData.FubenReqData msg = netMsgObj as netData.FubenReqData;
        if (msg != null)
        {
            Debuger.Log("OnReqKickedFuBen3");
            GamePlayer.Instance.GetFuBenManager().ReceiveBeKick();
        }
    }

    //发送请求好友加入三国志队伍
    private void OnAddTeam2Resp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("AddTeam2 success...");
            // Only a float message is shown. The team itself changes when cbChangeTeam2 arrives.
            GUIManager.Instance.ShowFloatView("AddTeamSuccess");
        }
    }

    private void OnReceiveAddPartnerToFB2(object netMsgObj)
    {
        netData.FubenTeamChar msg = netMsgObj as netData.FubenTeamChar;
        if (msg != null)
        {
            // The 2 tells CbAddParnter which team the partner joins. The team 3 handler passes 3.
            GamePlayer.Instance.GetFuBenManager().CbAddParnter(msg, 2);
        }
    }
    //发送请求好友加入三国无双队伍
    private void OnAddTeam3Resp(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("AddTeam3 success...");
            GUIManager.Instance.ShowFloatView("AddTeamSuccess");
        }
    }

    //添加好友加性到队伍3中
    private void OnReceiveAddPartnerToFB3(object netMsgObj)
    {
        netData.FubenTeamChar msg = netMsgObj as netData.FubenTeamChar;
        if (msg != null)
        {
            GamePlayer.Instance.GetFuBenManager().CbAddParnter(msg, 3);
        }
    }

    //收到从队伍中删除队友的回复
    private void OnReceiveFB2DeleteTeam(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            Debuger.Log("OnReceiveFB222222DeleteTeam  " + msg.data);
            // The int is the removed partner's id, and 2 selects team 2.
            GamePlayer.Instance.GetFuBenManager().CbDeletePartner(msg.data, 2);
        }
    }

    //收到试从队伍中删除队员的回复
    private void OnReceiveFB3DeleteTeam(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            //从好友副本队伍中删除一名伙伴
            Debuger.Log("OnReceiveFB3333333DeleteTeam " + msg.data);
            GamePlayer.Instance.GetFuBenManager().CbDeletePartner(msg.data, 3);
        }
    }

    //================= 三国无双副本数据
    public void OnReqSetFB3Team(object netMsgObj)
    {
        netData.TeamData msg = netMsgObj as netData.TeamData;
        if (msg != null)
        {
            // Public reply handler for cbSelectHeroFB3 that forwards the confirmed team.
            GamePlayer.Instance.GetFuBenManager().OnReceiveSetFB3Team(msg);
        }
    }

    //经验刷新三国无双中的敌人返回
    public void OnReqRefreshFB3Enemy(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            // The int from cbFB3 is passed on as the refreshed enemy data.
            GamePlayer.Instance.GetFuBenManager().OnReceiveFB3Enemy(msg.data);
        }
    }

    //金钱副本排行榜单
    private void OnReceiveFuBenMoneyRank(object netMsgObj)
    {
        netData.RankInfoData msg = netMsgObj as netData.RankInfoData;
        if (msg != null)
        {
            // Stored under the RankType.FuBenMoney slot of the rank manager.
            GamePlayer.Instance.GetRankManager().SetRankListData(msg, RankType.FuBenMoney);
        }
    }
    //============================赤壁战
    public void OnReceiveChiBiJoin(object netMsgObj)
    {
        netData.ChibiNetData data = netMsgObj as netData.ChibiNetData;
        if (data != null)
        {
            Debug.Log("OnReceiveChiBiJoin");
            // Chibi replies are forwarded unchanged to matching ChiBiManager methods.
            GamePlayer.Instance.GetChiBiManager().OnJoinResp(data);
        }
    }

    public void OnReceiveChiBiEnter(object netMsgObj)
    {
        netData.ChibiNetData data = netMsgObj as netData.ChibiNetData;
        if (data != null)
        {
            Debug.Log("OnReceiveChiBiEnter");
            GamePlayer.Instance.GetChiBiManager().OnEnterAlignMentResp(data);
        }
    }

    public void OnReceiveChiBiTeamSet(object netMsgObj)
    {
        netData.TeamData data = netMsgObj as netData.TeamData;
        if (data != null)
        {
            Debug.Log("OnReceiveChiBiEnter");
            GamePlayer.Instance.GetChiBiManager().OnReqvTeamUpdate(data);
        }
    }

    public void OnReceiveSerachChiBi(object netMsgObj)
    {
        netData.CharInfoData data = netMsgObj as netData.CharInfoData;
        if (data != null)
        {
            Debug.Log("OnReceiveSearchChiBi");
            // Outside auto mode, the found opponent opens the fight preparation. In auto mode, the
            // fight starts at once and the opponent data is not passed.
            if (!GamePlayer.Instance.GetChiBiManager().IsAuto)
            {
                GamePlayer.Instance.GetChiBiManager().OnStartPrepareForFight(data);
            }
            else
            {
                GamePlayer.Instance.GetChiBiManager().StartFight();
            }
        }
    }

    public void OnReceiveSerachChiBiNull(object netMsgObj)
    {
        netData.IntData data = netMsgObj as netData.IntData;
        if (data != null)
        {
            Debug.Log("OnReceiveSearchChiBiNull");
            // The int from cbSearchNo is passed through as given.
            GamePlayer.Instance.GetChiBiManager().OnReceiveSearchNull(data.data);
        }

    }

    public void OnReceiveSerachChiBiVictionary(object netMsgObj)
    {
        netData.AwardListData data = netMsgObj as netData.AwardListData;
        if (data != null)
        {
            GamePlayer.Instance.GetChiBiManager().OnReceiveChiBiSearchVictionary(data);
        }
    }

    public void OnReceiveChiBiInspire(object netMsgObj)
    {
        netData.IntData data = netMsgObj as netData.IntData;
        if (data != null)
        {
            Debuger.Log("OnReceiveChiBiInspire   : buffId  " + data.data);
            // The int is the granted buff id.
            GamePlayer.Instance.GetChiBiManager().InsprirSucceed(data.data);
        }
    }

    public void OnReceiveStreakChibi(object netMsgObj)
    {
        netData.StringData data = netMsgObj as netData.StringData;
        if (data != null)
        {
            Debug.Log("OnReceiveStreakChibi   " + data.data);
            // The string from cbStreakChibi is logged and passed through. It arrives without any
            // request mapping here.
            GamePlayer.Instance.GetChiBiManager().OnReceiveStreak(data.data);
        }

    }

    private void OnReceiveChiBiInfo(object netMsgObj)
    {
        netData.ChibiNetData data = netMsgObj as netData.ChibiNetData;
        if (data != null)
        {
            Debug.Log("OnReceiveChiBiInfo");
            GamePlayer.Instance.GetChiBiManager().OnReceiveChiBiInfo(data);
        }
    }

    //============================ 英雄副本数据
    private void OnGetHeroTrialData(object netMsgObj)
    {
        netData.HeroTrialData msg = netMsgObj as netData.HeroTrialData;
        // Logs the payload before the null check, so a failed cast logs a null value and then does
        // nothing.
        Debuger.Log("OnGetHeroTrialData");
        Debuger.Log("data : " + msg);
        if (msg != null)
        {
            GamePlayer.Instance.GetBraveTrialManager().SetBaseData(msg);
        }
    }


    //============================ 请求试炼回复
    private void OnReceiveTrial(object netMsgObj)
    {
        netData.TrialData msg = netMsgObj as netData.TrialData;
        if(msg != null)
        {
            // TrialManager keeps the whole TrialData as received.
            GamePlayer.Instance.GetTrialManager().SetTrialData(msg);
        }
    }

    private void OnReceiveCheckTrialAward(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            // The int value is not used. Any well-typed reply counts as success.
            GamePlayer.Instance.GetTrialManager().OnReceiveCheckTrialAwardSucceed();
        }
    }
    //============================ 副本数据
    private void OnReceiveEnterFuben(object netMsgObj)
    {
        netData.FubenCntData msg = netMsgObj as netData.FubenCntData;
        if (msg != null)
        {
            Debuger.Log("OnReceiveEnterFuben");
            // Stores the FB counts from the enterFB reply.
            GamePlayer.Instance.GetFuBenManager().SetFuBenCntData(msg);
        }
    }

    //============================ 副本数据
    private void OnReceiveFuBenData(object netMsgObj)
    {
        netData.FubenData msg = netMsgObj as netData.FubenData;
        if (msg != null)
        {
            GamePlayer.Instance.GetFuBenManager().SetFuBenData(msg);
        }
    }

    //================= 抢夺战
    private void OnReceiverEnterRaiders(object netMsgObj)
    {
        netData.RaidersData msg = netMsgObj as netData.RaidersData;
        if (msg != null)
        {
            // Entering the snatch mode hands over the full RaidersData.
            GamePlayer.Instance.GetSnatchManager().OnEnterSnatch(msg);
        }
    }

    private void OnReceiveReadyRaiders(object netMsgObj)
    {
        netData.RaidersData msg = netMsgObj as netData.RaidersData;
        if (msg != null)
        {
            GamePlayer.Instance.GetSnatchManager().OnReceiveSnatchItem(msg);
        }
    }

    private void OnReceiveDefRaiders(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            // The int reply sets the refuse-fight time.
            GamePlayer.Instance.GetSnatchManager().SetRefueseFightTime(msg.data);
        }
    }

    private void OnReceiveBuyRaidersCount(object netMsgObj)
    {
        netData.IntData msg = netMsgObj as netData.IntData;
        if (msg != null)
        {
            GamePlayer.Instance.GetSnatchManager().SetFreeAndBuyTime(msg.data);
        }
    }

    private void OnReceiveRaidersFusion(object netMsgObj)
    {
        netData.DoubleIntData msg = netMsgObj as netData.DoubleIntData;
        if (msg != null)
        {
            // The key and value of the echo are forwarded as item id and count.
            GamePlayer.Instance.GetSnatchManager().OnReceiveFusionItem(msg.key, msg.value);
        }
    }

    private void OnReceiveRaidersEnemy(object netMsgObj)
    {
        netData.RaidersData msg = netMsgObj as netData.RaidersData;
        if (msg != null)
        {
            // Only enemyList is used from the RaidersData.
            GamePlayer.Instance.GetSnatchManager().OnReceiveRevengeEnemyList(msg.enemyList);
        }
    }

    private void OnReceiveRaidersEnemyItem(object netMsgObj)
    {
        netData.RaidersEnemyItemsData msg = netMsgObj as netData.RaidersEnemyItemsData;
        if (msg != null)
        {
            // Only the item list of the reply is forwarded.
            GamePlayer.Instance.GetSnatchManager().OnReveiveRevengeEnemyItem(msg.itemList);
        }
    }

    //=========== 收到阵型数据
    private void OnReceiveRaidersTeam(object netMsgObj)
    {
        netData.TeamData msg = netMsgObj as netData.TeamData;
        if (msg != null)
        {
            // The confirmed team from cbSetRaidersTeam replaces the manager's team data.
            GamePlayer.Instance.GetSnatchManager().UpdateTeamData(msg);
        }
    }

    //========= 开天
    public void OnReceiveKuaFuFightList(object netMsgObj)
    {
        netData.VieData msg = netMsgObj as netData.VieData;
        if (msg != null)
        {
            // The VieData reply is stored for the Kuafu fight list.
            GamePlayer.Instance.GetKuaFuManager().SetKuaFuFightList(msg);
        }
    }

    public void OnReceiveKuaFuLaskWeekRank(object netMsgObj)
    {
        netData.RankInfoData msg = netMsgObj as netData.RankInfoData;
        if(msg != null)
        {
            GamePlayer.Instance.GetKuaFuManager().SetLaskWeekRank(msg);
        }
    }

    public void OnReceiveKuaFuThisWeekRank(object netMsgObj)
    {
        netData.RankInfoData msg = netMsgObj as netData.RankInfoData;
        if (msg != null)
        {
            GamePlayer.Instance.GetKuaFuManager().SetThisWeekRank(msg);
        }
    }

    //-------------------------- 势力战
    public void OnReceiveForceBattleJoin(object netMsObj)
    {
        netData.IntData msg = netMsObj as netData.IntData;
        if (msg != null)
        {
            // The join reply's int is not read. Only the callback is triggered.
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveJoin();
        }
    }

    public void OnReceiveForceBattleEnrollTeam(object netMsObj)
    {
        netData.UnionRvRJoinData msg = netMsObj as netData.UnionRvRJoinData;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveEnrollTeam(msg);
        }
    }

    public void OnReceiveForceBattleGetTeam(object netMsObj)
    {
        netData.UnionRvRCharTeamData msg = netMsObj as netData.UnionRvRCharTeamData;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveGetTeam(msg);
        }
    }

    public void OnReceiveForceBattleGetAllTeam(object netMsObj)
    {
        netData.UnionRvRCharTeamsData msg = netMsObj as netData.UnionRvRCharTeamsData;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveGetAllTeam(msg);
        }
    }

    public void OnReceiveForceBattleGetAllHero(object netMsObj)
    {
        netData.IntListData msg = netMsObj as netData.IntListData;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveGetAllHero(msg);
        }
    }

    public void OnReceiveForceBattleGetSpecHero(object netMsObj)
    {
        netData.UnionRvRHerosInfo msg = netMsObj as netData.UnionRvRHerosInfo;
        if (msg != null)
        {
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveGetSpecHero(msg);
        }
    }

    public void OnReceiveForceBattleSetJoinHero(object netMsObj)
    {
        netData.UnionRvRJoinHerosData msg = netMsObj as netData.UnionRvRJoinHerosData;
        if (msg != null)
        {
            // Every union RvR handler follows the same pattern: cast, skip on mismatch, forward to
            // the matching ForceBattleManager callback.
            GamePlayer.Instance.GetForceManager().ForceBattleManager.OnReceiveSetJoinHero(msg);
        }
    }
    #endregion
}
