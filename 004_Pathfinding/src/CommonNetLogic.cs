/*
 * Connects the game server to client-side game state in both directions. OnLoad binds each server
 * push name to a typed handler on the shared NetMessageDispatcher, and it also records which
 * request name expects which response name, so it must run before any of these messages arrive.
 * Each handler casts the untyped payload to its expected data class and usually skips work when
 * the cast yields null. Otherwise it writes into GamePlayer managers, static view fields or
 * singletons, then raises LogicEventDispatcher events so views refresh. The public Req and Send
 * methods pack their arguments into small data objects and pass them to
 * NetworkManager.Instance.Send under a request name. The replies come back through the handlers
 * registered here, so a round trip such as shopGet, then cbShops, then StoreView spans both halves
 * of the class.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

/// <summary>
/// Declares no fields of its own. All state it reads or writes lives in singletons such as
/// GamePlayer.Instance and GUIManager.Instance, or in static members of view classes, so every
/// handler acts on shared global state.
/// </summary>
public class CommonNetLogic : BaseNetLogic
{
    public CommonNetLogic()
    {

    }

    /// <summary>
    /// Registers every handler together with its payload type, so a cbGold push is cast to IntData
    /// before OnGoldUpdateResp sees it. The type argument must match what the server sends;
    /// otherwise the handler's as-cast yields null and most handlers here then do nothing.
    /// </summary>
    protected override void OnLoad()
    {
        // Heartbeat replies carry a long value that is handed to the clock sync, which is why this
        // registration uses LongData while most counters use IntData.
        NetMessageDispatcher.Instance.RegisterMsgHandler<LongData>("cbHeartbeat", this.OnHeartBeatResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbError", this.OnErrorCodeResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbMarquees", this.OnMarqueesResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<ChatData>("cbChat", this.OnChatResp);
        // Money arrives as a long, while gold, energy, fight value and merit below are ints. The
        // handlers pass these values straight to GamePlayer setters, so a payload type change here
        // must be matched in the setter call.
        NetMessageDispatcher.Instance.RegisterMsgHandler<LongData>("cbMoney", this.OnMoneyUpdateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbGold", this.OnGoldUpdateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbTili", this.OnEneryUpdateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbFightValue", this.OnFightValueUpdateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbMerit", this.OnReputationUpdateResp);
        // cbCharLv and cbUpCharLv are both registered with CharLvData, but only OnLvUpdateChange
        // reads the payload; OnPlayerLvUp ignores it.
        NetMessageDispatcher.Instance.RegisterMsgHandler<CharLvData>("cbCharLv", this.OnLvUpdateChange);
        NetMessageDispatcher.Instance.RegisterMsgHandler<CharLvData>("cbUpCharLv", this.OnPlayerLvUp);

        // Open and close of time-limited functions use different payloads. Open gets FuncData and
        // close gets ActFuncOverData, the same wrapper type cbKillBossInfo uses.
        NetMessageDispatcher.Instance.RegisterMsgHandler<FuncData>("cbOpenActFunc", this.OnRespOpenActFunc);
        NetMessageDispatcher.Instance.RegisterMsgHandler<ActFuncOverData>("cbCloseActFunc", this.OnRespCloseActFunc);

        // cbEnterScene drives game state transitions. The player and NPC messages after it feed
        // the scene manager's view of other entities in the current scene.
        NetMessageDispatcher.Instance.RegisterMsgHandler<ChangeSceneData>("cbEnterScene", this.OnEnterSceneResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<PlayersData>("cbScenePlayers", this.OnUpdateScenePlayers);
        NetMessageDispatcher.Instance.RegisterMsgHandler<npcListData>("cbNpcList", this.OnUpdateSceneNPC);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbNpcState", this.OnReceieveSceneNPCState);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbPlayerState", this.OnReceieveScenePlayerState);
        NetMessageDispatcher.Instance.RegisterMsgHandler<PlayerData>("cbPlayerEnter", this.OnPlayerEnter);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbPlayerExit", this.OnPlayerExit);
        NetMessageDispatcher.Instance.RegisterMsgHandler<MoveData>("cbPlayerMove", this.OnPlayerMove);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbPlayerAuto", this.OnPlayerAutoControl);


        //Fashion
        NetMessageDispatcher.Instance.RegisterMsgHandler<PlayerFashionData>("cbOthWearAv", this.OnReceieveOtherWearFashion);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbOthUnAv", this.OnReceieveOtherUnloadFashion);

        //Pvp
        NetMessageDispatcher.Instance.RegisterMsgHandler<VieData>("cbVie", this.OnReceivePvpData);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBuyVieCount", this.OnReceivePvpTimeAdd);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbVieShop", this.OnReceiveChangeItem);
        // cbProgress carries only the nested VieData.ViePlayerData, so it updates one player's PVP
        // data rather than the whole VieData set.
        NetMessageDispatcher.Instance.RegisterMsgHandler<VieData.ViePlayerData>("cbProgress", this.OnReceivePVPUpData);

        //Related
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbLoginAward", this.OnReceiveRelogin);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbSignInAward", this.OnReceiveDaySign);


        // The five plain rank lists share RankInfoData. Their handlers tell them apart only by the
        // fixed number each passes to SetRankListData.
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankInfoData>("cbRankFight", this.OnReceiveFightValueRank);
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankInfoData>("cbRankMoney", this.OnReceiveMoneyRank);
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankInfoData>("cbRankPve", this.OnReceiveLevelStarRank);
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankInfoData>("cbRankPvp", this.OnReceivePvpRank);
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankInfoData>("cbRankLv", this.OnReceiveLvRank);
        // Equipment and hero ranks have their own payload types and their own setters on the rank
        // manager.
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankEquipData>("cbRankEquip", this.OnReceiveEquiptRank);
        NetMessageDispatcher.Instance.RegisterMsgHandler<RankHeroData>("cbRankHero", this.OnReceiveHeroRank);

        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbStarAward", this.OnReceiveChapterStarAward);

        // cbAward is the general reward push. Its handler may show a prize popup and always raises
        // Standard_PrizeBack.
        NetMessageDispatcher.Instance.RegisterMsgHandler<AwardListData>("cbAward", this.OnReceiveStandradPrize);
        NetMessageDispatcher.Instance.RegisterMsgHandler<BuyMoneyData>("cbBuyMoney", this.OnReceiveBuyMoney);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBuyMoneySuc", this.OnReceiveBuyMoneyCnt);

        NetMessageDispatcher.Instance.RegisterMsgHandler<ActivesData>("cbActiveAward", this.OnActiveAwardResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<ActivesData>("cbActiveUp", this.OnActiveUpdateResp);

        NetMessageDispatcher.Instance.RegisterMsgHandler<CharInfoData>("cbCharInfo", this.OnCharInfoResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbFunc", this.OnOpenFuntionUpResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbFuncUpdate", this.OnOpenFuntionResp);

        //WorldBoss
        NetMessageDispatcher.Instance.RegisterMsgHandler<BossHurtRankData>("cbEnterWorship", this.OnMoPaiResp);

        // The kill-boss push wraps a serialized BossHurtData inside ActFuncOverData.param, and its
        // handler deserializes that itself.
        NetMessageDispatcher.Instance.RegisterMsgHandler<ActFuncOverData>("cbKillBossInfo", this.OnKillBossInfoResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<BossListData>("cbGetBossList", this.OnGetBossListResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<BossData>("cbEnterBoss", this.OnEnterBossResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbReviveBoss", this.OnReviveBossResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbInspireBoss", this.OnInspireBossResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbOtherInspire", this.OnInspireBossOtherResp);
        // Whatever its handler's name suggests, this payload is stored as the world boss manager's
        // m_lastKiller.
        NetMessageDispatcher.Instance.RegisterMsgHandler<CharInfoData>("cbWorshiperPlayer", this.OnInspireBossPlayerResp);   
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbWorship", this.OnWorshipResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBuyWorshipSuc", this.OnWorshipBuyCntSucResp);

        //Store
        NetMessageDispatcher.Instance.RegisterMsgHandler<ShopsData>("cbShops", this.OnShopGetResp);
        // Both shop buy results arrive as DoubleIntData with the shop item id in key.
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbShopBuySuc", this.OnShopBuySucResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbShopServerNum", this.OnShopServerNumResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbDeleteShop", this.OnShopDeleteResp);

        // Mystery shop pushes are filtered by descriptor type inside their handlers, and other
        // types are dropped.
        NetMessageDispatcher.Instance.RegisterMsgHandler<MysteryData>("cbMystery", this.OnSpecialShopResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbMysteryBuySuc", this.OnSpecialShopBuySucResp);

        //Operation Activity
        NetMessageDispatcher.Instance.RegisterMsgHandler<OperatesData>("cbOperates", this.OnOperateListResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<OperateData>("cbAddOperate", this.OnAddOperateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbDeleteOperate", this.OnDelOperateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<OperateAwardSucData>("cbOpAdwardSuc", this.OnOperateAwardSucResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<OperateDData>("cbUpOperateData", this.OnOperateCharDataResp);

        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbOperateFinish", this.OnFinishSubAwardItemCondition);

             
        //Buy Tili
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBuyTili", this.OnReceiveBuyTili);

        //Recharge
        NetMessageDispatcher.Instance.RegisterMsgHandler<RechListData>("cbRechInfo", this.OnReceiveRechInfo);

        //Train
        NetMessageDispatcher.Instance.RegisterMsgHandler<TrainingData>("cbOpenTrain", this.OnReceiveOpenTrain);
        // Training start and training end both reply with cbTraining, so one handler covers both
        // transitions.
        NetMessageDispatcher.Instance.RegisterMsgHandler<TrainingData>("cbTraining", this.OnReceiveTrainStateChange);
        NetMessageDispatcher.Instance.RegisterMsgHandler<TrainOverData>("cbTrainExp", this.OnReceiveTrainExp);

        //Royal
        NetMessageDispatcher.Instance.RegisterMsgHandler<OfficialsData>("cbOfficial", this.OnReceiveOffical);

        // cbCreateRech returns an order for a recharge id. cbRechSucc later reports the completed
        // recharge id.
        NetMessageDispatcher.Instance.RegisterMsgHandler<PayOrderData>("cbCreateRech", this.OnCreateRechargeResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbRechSucc", this.OnRechSuccResp);

        //Promote
        NetMessageDispatcher.Instance.RegisterMsgHandler<InvitedData>("cbInvited", OnReceiveBindInviteCode);

        //ios
        NetMessageDispatcher.Instance.RegisterMsgHandler<IosFuncData>("cbIosFunc", OnIOSFuncUpdate);

        //Bing fa
        NetMessageDispatcher.Instance.RegisterMsgHandler<StrategicData>("cbStrategicUp", OnReceiveBingFaBookUse);
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbFatigue", OnReceiveBingFaFatigue);
        NetMessageDispatcher.Instance.RegisterMsgHandler<StrategicData>("cbArmyUp", OnReceiveBingFaTuPo);

        //TanQuan
        NetMessageDispatcher.Instance.RegisterMsgHandler<MapDistSelectData>("cbExploreRef", OnReceiveRefreshTerrains);
        NetMessageDispatcher.Instance.RegisterMsgHandler<ExploreTeamData>("cbExploreStart", OnReceiveStartDiscover);
        NetMessageDispatcher.Instance.RegisterMsgHandler<ExploreEventListData>("cbExploreEvent", OnReceiveEventUpdate);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbExploreFinish", OnReceiveFinishDiscovery);

        //Festival
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbFestivalDrill", OnReceiveFdData);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntListData>("cbFestival", OnReceiveFestivalData);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbActivityExch", OnReceiveFestivalAwardData);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBlackShop", OnReceiveBlackShop);

        //Kuafu
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbGetKuafuAward", OnReceiveKuafuCanGetPrize);
        NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbLastKuafuAward", OnReceiveGetKuafuPrize);

        //Equip
        NetMessageDispatcher.Instance.RegisterMsgHandler<EquipData>("cbEquipInfo", OnReceiveEquipInfo);
        NetMessageDispatcher.Instance.RegisterMsgHandler<HeroData>("cbHeroInfo", OnReceiveHeroInfo);

        //Social
        NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbBindFaceBook", OnReceiverFaceBookBing);
        NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbBindFaceBookFail", OnReceiverFaceBookBingFail);
        NetMessageDispatcher.Instance.RegisterMsgHandler<FriendsData>("cbFaceBookFriend", OnReceiverFaceBookFriends);
        NetMessageDispatcher.Instance.RegisterMsgHandler<FriendsData>("cbPspFriend", OnReceivePlatformFriends);
        NetMessageDispatcher.Instance.RegisterMsgHandler<CharInfoData>("cbSceneCharInfo", OnReceiveScenePlayerInfo);


        //IOS Recharge
        NetMessageDispatcher.Instance.RegisterMsgHandler<PayResultData>("cbPayApple", OnReceiveIosBilling);
        //Google Recharge
        NetMessageDispatcher.Instance.RegisterMsgHandler<PayResultData>("cbPayGoogle", OnReceiveGoogleBilling);
        //OneStore Recharge
        NetMessageDispatcher.Instance.RegisterMsgHandler<PayResultData>("cbPayOneStore", OnOneStoreProvide);

        //JJCHeroTeam
        NetMessageDispatcher.Instance.RegisterMsgHandler<CharInfoData>("cbCharPvpInfo", OnReceivePlayerPvpTeam);

        //Kakao
        NetMessageDispatcher.Instance.RegisterMsgHandler<KakaoFriendsData>("cbKakaoFriend", OnReceiveKakaoFriendList);
        NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbKakaoReqSuss", OnReceiveSuccessInviteKakao);

        // Each AddNetMsgMap call pairs a request name, as passed to NetworkManager.Send, with the
        // response name expected for it.
        NetMessageDispatcher.Instance.AddNetMsgMap("buyTili", "cbBuyTili");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterScene", "cbEnterScene");
        NetMessageDispatcher.Instance.AddNetMsgMap("chat", "cbChat");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterPvp", "cbVie");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyVieCount", "cbBuyVieCount");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyVieShop", "cbVieShop");
        NetMessageDispatcher.Instance.AddNetMsgMap("reLoginAward", "cbLoginAward");
        NetMessageDispatcher.Instance.AddNetMsgMap("signInAward", "cbSignInAward");
        // signInAward and fillSignIn both expect cbSignInAward, so OnReceiveDaySign handles normal
        // and make-up sign-in alike.
        NetMessageDispatcher.Instance.AddNetMsgMap("fillSignIn", "cbSignInAward");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankFight", "cbRankFight");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankMoney", "cbRankMoney");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankPve", "cbRankPve");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankEquip", "cbRankEquip");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankHero", "cbRankHero");
        NetMessageDispatcher.Instance.AddNetMsgMap("rankPvp", "cbRankPvp");
        NetMessageDispatcher.Instance.AddNetMsgMap("awardPveStar", "cbStarAward");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyMoney", "cbBuyMoney");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyMoneyCnt", "cbBuyMoneySuc");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterActive", "cbActive");
        NetMessageDispatcher.Instance.AddNetMsgMap("awardActive", "cbActiveAward");

        NetMessageDispatcher.Instance.AddNetMsgMap("charInfo", "cbCharInfo");
        // updateFunction, sent by SendOpenFunction, expects cbFuncUpdate, which OnOpenFuntionResp
        // handles.
        NetMessageDispatcher.Instance.AddNetMsgMap("updateFunction", "cbFuncUpdate");

        //WorldBoss
        NetMessageDispatcher.Instance.AddNetMsgMap("getBossList", "cbGetBossList");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterBoss", "cbEnterBoss");
        NetMessageDispatcher.Instance.AddNetMsgMap("reviveBoss", "cbReviveBoss");
        NetMessageDispatcher.Instance.AddNetMsgMap("inspireBoss", "cbInspireBoss");
        NetMessageDispatcher.Instance.AddNetMsgMap("worship", "cbWorship");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyWorshipCnt", "cbBuyWorshipSuc");
        NetMessageDispatcher.Instance.AddNetMsgMap("enterWorship", "cbEnterWorship");

        //Store
        NetMessageDispatcher.Instance.AddNetMsgMap("shopGet", "cbShops");
        // shopBuy is mapped twice, once to the success reply and once to the server count reply,
        // so one purchase is paired with both pushes.
        NetMessageDispatcher.Instance.AddNetMsgMap("shopBuy", "cbShopBuySuc");
        NetMessageDispatcher.Instance.AddNetMsgMap("shopBuy", "cbShopServerNum");
        NetMessageDispatcher.Instance.AddNetMsgMap("mysteryShop", "cbMystery");
        NetMessageDispatcher.Instance.AddNetMsgMap("buyMysteryShop", "cbMysteryBuySuc");

        //Activity
        NetMessageDispatcher.Instance.AddNetMsgMap("operateGet", "cbOperates");
        NetMessageDispatcher.Instance.AddNetMsgMap("operateAward", "cbOpAdwardSuc");

        //Train
        NetMessageDispatcher.Instance.AddNetMsgMap("openTrain", "cbOpenTrain");
        NetMessageDispatcher.Instance.AddNetMsgMap("trainingHero", "cbTraining");
        // overTrain shares cbTraining with trainingHero.
        NetMessageDispatcher.Instance.AddNetMsgMap("overTrain", "cbTraining");

        //Recharge
        NetMessageDispatcher.Instance.AddNetMsgMap("createRech", "cbCreateRech");

        //Invite
        NetMessageDispatcher.Instance.AddNetMsgMap("invited", "cbInvited");

        //BingFaBook
        NetMessageDispatcher.Instance.AddNetMsgMap("strategicUp", "cbStrategicUp");
        NetMessageDispatcher.Instance.AddNetMsgMap("armyUp", "cbArmyUp");

        //Discovery
        NetMessageDispatcher.Instance.AddNetMsgMap("exploreRef", "cbExploreRef");
        NetMessageDispatcher.Instance.AddNetMsgMap("exploreStart", "cbExploreStart");
        // Finishing an exploration is requested as exploreAward but answered as cbExploreFinish.
        NetMessageDispatcher.Instance.AddNetMsgMap("exploreAward", "cbExploreFinish");

        NetMessageDispatcher.Instance.AddNetMsgMap("festivalDrill", "cbFestivalDrill");
        NetMessageDispatcher.Instance.AddNetMsgMap("blackShop", "cbBlackShop");
        NetMessageDispatcher.Instance.AddNetMsgMap("lastKuafuAward", "cbLastKuafuAward");

        //Equip
        NetMessageDispatcher.Instance.AddNetMsgMap("equipInfo", "cbEquipInfo");
        NetMessageDispatcher.Instance.AddNetMsgMap("heroInfo", "cbHeroInfo");

        //Social
        NetMessageDispatcher.Instance.AddNetMsgMap("sceneCharInfo", "cbSceneCharInfo");

        //Recharge
        NetMessageDispatcher.Instance.AddNetMsgMap("payAppleSucc", "cbPayApple");
        // Each store payment confirmation is paired with its result push, and the three billing
        // handlers treat those pushes alike.
        NetMessageDispatcher.Instance.AddNetMsgMap("payGoogleSucc", "cbPayGoogle");
        NetMessageDispatcher.Instance.AddNetMsgMap("payOneStore", "cbPayOneStore");

        NetMessageDispatcher.Instance.AddNetMsgMap("charPvpInfo", "cbCharPvpInfo");
    }

    private void OnWorshipResp(object netMsgObj)
    {
        // The payload value is never read. Each successful reply adds exactly one to the local
        // worship count before the event is raised, so listeners already see the new count.
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            GamePlayer.Instance.m_nMoBaiNum++;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.WorshipComplete_Req);
        }
    }

    private void OnWorshipBuyCntSucResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            // Adds the bought count instead of replacing it, so two replies of 2 each raise
            // m_nMoBaiBuyNum by 4. ReqBuyWorshipCnt sends the number of times to buy, which this
            // reply echoes.
            GamePlayer.Instance.m_nMoBaiBuyNum += data.data;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.WorshipBuySuc_Req);
        }
    }

    private void OnInspireBossOtherResp(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;
        if (data != null)
        {
            // key is the other player's id. If that player is not in the current scene, the buff
            // is dropped.
            OtherPlayer target = GamePlayer.Instance.GetSceneManager().GetOtherPlayer(data.key);
            if (target != null)
            {
                // The inspire level is an offset from a configured base id. With a base of 1000
                // and level 2, the buff id is 1002; OnInspireBossResp uses the same formula for
                // the main player.
                int buffId = data.value + CommonDefine.FightDefine.m_BossInspireStartId;
                target.AddBuff(buffId);
            }
        }
    }

    private void OnInspireBossPlayerResp(object netMsgObj)
    {
        CharInfoData data = netMsgObj as CharInfoData;
        if (data != null)
        {
            // Stores the whole character info and raises nothing, so views must read m_lastKiller
            // themselves.
            GamePlayer.Instance.GetWorldBossManager().m_lastKiller = data;
        }
    }

    private void OnInspireBossResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            Debuger.Log("OnInspireBossResp : " + data.data);
            // The comparison happens before the store below. The effect and buff are applied only
            // when the level actually changes, so a repeated reply with the same level adds no
            // second buff.
            if (GamePlayer.Instance.GetWorldBossManager().worshipLv != data.data)
            {
                // With no main player in the scene, the effect and buff are skipped, but the new
                // level is still stored below.
                if (GamePlayer.Instance.GetSceneManager().MainPlayer != null)
                {
                    EffectManager.Instance.ShowEffectAtTrans(GamePlayer.Instance.GetSceneManager().MainPlayer.m_Transform, "effect_guwu");

                    int nBuffId = CommonDefine.FightDefine.m_BossInspireStartId + data.data;
                    GamePlayer.Instance.GetSceneManager().MainPlayer.AddBuff(nBuffId);
                }
            }

            // Stored in every case, so the next reply compares against the latest level.
            GamePlayer.Instance.GetWorldBossManager().worshipLv = data.data;
        }
    }

    private void OnReviveBossResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            // Overwrites the revive value. OnEnterBossResp also sets this value and records a
            // real-time stamp with it; this handler leaves that stamp unchanged.
            GamePlayer.Instance.GetWorldBossManager().resurrectTime = data.data;
        }
    }

    private void OnKillBossInfoResp(object netMsgObj)
    {
        ActFuncOverData data = netMsgObj as ActFuncOverData;
        if (data != null)
        {
            // param holds a serialized BossHurtData. Its boss info, plus the cids and names for
            // the killer and for the per50 and per80 entries, are copied field by field into the
            // world boss manager.
            BossHurtData bossData = NetworkManager.Instance.Deserialize<BossHurtData>(data.param) as BossHurtData;
            WorldBossManager worldBossManager = GamePlayer.Instance.GetWorldBossManager();
            worldBossManager.hurt = bossData.bossInfo.hurt;
            worldBossManager.myRank = bossData.bossInfo.myRank;
            worldBossManager.myGroup = bossData.bossInfo.group;
            worldBossManager.killBossCid = bossData.killBossCid;
            worldBossManager.killBossName = bossData.killBossName;
            worldBossManager.fiftyCid = bossData.per50Cid;
            worldBossManager.fiftyName = bossData.per50Name;
            worldBossManager.eightyCid = bossData.per80Cid;
            worldBossManager.eightyName = bossData.per80Name;
            // closeTime is set to 60 together with the real-time stamp at which it was set, so
            // elapsed time can be measured from closeLocTime. OnEnterBossResp sets -1 here
            // instead.
            worldBossManager.closeTime = 60;
            worldBossManager.closeLocTime = Time.realtimeSinceStartup;
            // Raised only after every field is copied, so listeners see a complete result.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_Boss_Close);
        }
    }

    private void OnGetBossListResp(object netMsgObj)
    {
        BossListData data = netMsgObj as BossListData;
        if (data != null)
        {
            WorldBossManager worldBossManager = GamePlayer.Instance.GetWorldBossManager();
            // The whole list object is kept, replacing any earlier one, before World_BossListGet
            // tells views to read it.
            worldBossManager.bossListData = data;

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_BossListGet);
        }
    }

    private void OnEnterBossResp(object netMsgObj)
    {
        BossData data = netMsgObj as BossData;
        if (data != null)
        {
          WorldBossManager  worldBossManager = GamePlayer.Instance.GetWorldBossManager();
            // Clears bInit and copies the full boss snapshot. hurt seeds both the running hurt and
            // lastBattleHurt, so the two start equal on entry.
            worldBossManager.bInit = false;
            worldBossManager.bossName = data.name;
            worldBossManager.bossHp = data.bossHp;
            worldBossManager.bossMaxHp = data.bossMaxHp;
            worldBossManager.rankGroupList = data.rankGroupList;
            worldBossManager.bossIndex = data.bossIndex; 
            worldBossManager.hurt = data.hurt;
            worldBossManager.lastBattleHurt = data.hurt;
            worldBossManager.myRank = data.myRank;
            worldBossManager.myGroup = data.group;
            worldBossManager.worshipLv = data.worshipLv;
            Debuger.Log("respData.worshipLv : " + data.worshipLv);
            worldBossManager.resurrectTime = data.reviveTime;
            // The revive value is paired with the local real-time stamp, so the time left can be
            // measured against realtimeSinceStartup.
            worldBossManager.resurrectLocTime = Time.realtimeSinceStartup;
            worldBossManager.closeTime = -1;// 暂时不关闭
            // Scene entry comes last, so the scene finds every boss field already filled.
            GamePlayer.Instance.GetSceneManager().EnterWorldBossScene();
        }
    }

    private void OnHeartBeatResp(object netMsgObj)
    {
        LongData data = netMsgObj as LongData;
        if (data != null)
        {
            Debuger.Log("OnHeartBeatResp: " + data.data);
            // The server value is handed to CommonHelper.SyncTimestamp; no other state changes.
            CommonHelper.SyncTimestamp(data.data);
        }
    }
    /// <summary>
    /// 开启激活期间功能
    /// </summary>
    private void OnRespOpenActFunc(object netMsgObj)
    {
        FuncData data = netMsgObj as FuncData;
        if (data != null)
        {
            // The whole FuncData goes to the activity function manager, which decides what to
            // open.
            GamePlayer.Instance.GetActFunctionManager().Open(data);
        }
    }

    /// <summary>
    /// 关闭激活期间功能
    /// </summary>
    private void OnRespCloseActFunc(object netMsgObj)
    {
        ActFuncOverData data = netMsgObj as ActFuncOverData;
        if (data != null)
        {
            // Passes the whole ActFuncOverData to Close; the same payload type carries boss
            // results elsewhere.
            GamePlayer.Instance.GetActFunctionManager().Close(data);
        }
    }

    private void OnErrorCodeResp(object netMsgObj)
    {
        var data = netMsgObj as StringData;
        if (data != null)
        {
            Debuger.Log("OnErrorCodeResp: " + data.data);
            // The server sends an error key rather than text. The description container maps that
            // key to the message shown in the popup.
            string message = DataManager.Instance.ErrorCodeDescContainer.GetContent(data.data);
            GUIManager.Instance.ShowPopView(message);
        }
    }

    private void OnMarqueesResp(object netMsgObj)
    {
        StringData oData = netMsgObj as StringData;
        if (oData != null)
        {
            // Marquee text is queued in the same social message manager that receives chat below.
            SocialMsgManager.Instance.AddMarquees(oData.data);
        }
    }

    private void OnChatResp(object netMsgObj)
    {
        ChatData oData = netMsgObj as ChatData;
        if (oData != null)
        {
            SocialMsgManager.Instance.AddChatMsg(oData);
        }
    }

    private void OnMoneyUpdateResp(object netMsgObj)
    {
        LongData data = netMsgObj as LongData;
        if (data != null)
        {
            Debuger.Log("OnMoneyUpdateResp: " + data.data);
            // The long value is passed to SetCoin unchanged, and no event is raised here.
            GamePlayer.Instance.SetCoin(data.data);
        }
    }

    private void OnGoldUpdateResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            Debuger.Log("OnGoldUpdateResp: " + data.data);
            GamePlayer.Instance.SetGold(data.data);
        }
    }

    private void OnEneryUpdateResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            Debuger.Log("OnEneryUpdateResp: " + data.data);
            GamePlayer.Instance.SetEnery(data.data);
        }
    }

    private void OnFightValueUpdateResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            // The fight value is only logged; no player state changes.
            Debuger.Log("OnFightValueUpdateResp: " + data.data);
        }
    }

    private void OnReputationUpdateResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            GamePlayer.Instance.SetReputation(data.data);
        }
    }

    private void OnLvUpdateChange(object netMsgObj)
    {
        CharLvData data = netMsgObj as CharLvData;
        if (data != null)
        {
            // SetLv receives the whole CharLvData.
            GamePlayer.Instance.SetLv(data);
        }
    }
    private void OnPlayerLvUp(object netMsgObj)
    {
        // There is no cast or null check because the payload is unused, so any cbUpCharLv push
        // triggers the level-up step.
        GamePlayer.Instance.SetLvUp();
    }

    private void OnUpdateScenePlayers(object netMsgObj)
    {
        PlayersData data = netMsgObj as PlayersData;
        if (data != null)
        {
            // Logs the count before handing the whole list to the scene manager, so playerList
            // must not be null here.
            Debuger.Log("UpdateScenePlayers count: " + data.playerList.Count);
            GamePlayer.Instance.GetSceneManager().UpdateOtherPlayers(data);
        }
    }

    private void OnUpdateSceneNPC(object netMsgObj)
    {
        npcListData data = netMsgObj as npcListData;
        if (data != null)
        {
            Debuger.Log("OnUpdateSceneNPC count: " + data.npcList.Count);
            GamePlayer.Instance.GetSceneManager().UpdateServerNPC(data);
        }
    }

    private void OnReceieveSceneNPCState(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if (data != null)
        {
            // key names the NPC and value its new state; both are passed through unchanged.
            GamePlayer.Instance.GetSceneManager().UpdateNpcState(data.key, data.value);
        }
    }

    private void OnReceieveScenePlayerState(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if (data != null)
        {
            // key names the other player and value that player's new state, as for NPCs above.
            GamePlayer.Instance.GetSceneManager().UpdateOtherPlayerState(data.key, data.value);
        }
    }

    private void OnEnterSceneResp(object netMsgObj)
    {
        ChangeSceneData data = netMsgObj as ChangeSceneData;
        if (data != null)
        {
            // Logged before SetSceneId, so the message shows the old scene id next to the new one.
            Debuger.Log("OnRespEnterScene from: " + GamePlayer.Instance.SceneId + " enter:" + data.sceneId);

            GamePlayer.Instance.SetSceneId(data.sceneId);

            // The born position is set before any state change below, so it is in place for
            // whichever path runs.
            GamePlayer.Instance.GetSceneManager().SetBornPosition(new Vector3(data.pos.x, data.pos.y, data.pos.z));

            // The scene type comes from the local scene table, not from the payload, so the table
            // entry for the new id decides which branch is taken.
            InSceneType sceneType = DataManager.Instance.CitySceneDescContainer.GetSceneType(data.sceneId);

            if (GameMain.Instance.IsGameState<GameCity>())
            {
                // Only a switch between Chapter and City inside the running GameCity state uses
                // TransferCityChapter. For example, City to Chapter transfers in place, while City
                // to City re-enters GameCity.
                if ((GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.Chapter && sceneType == InSceneType.City)
                    || (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.City && sceneType == InSceneType.Chapter))
                {
                    GamePlayer.Instance.GetSceneManager().TransferCityChapter();
                }
                else
                {
                    GameMain.Instance.EnterGameState<GameCity>();
                }
            }
            else
            {
                // From any other game state the client enters GameCity, whatever the scene type.
                GameMain.Instance.EnterGameState<GameCity>();
            }
        }
    }

    private void OnPlayerEnter(object netMsgObj)
    {
        PlayerData data = netMsgObj as PlayerData;
        if (data != null)
        {
            Debuger.Log("OnPlayerEnter: " + data.cid);
            // The full PlayerData is added, so the scene manager has the entering player's
            // details.
            GamePlayer.Instance.GetSceneManager().AddOtherPlayer(data);
        }
    }

    private void OnPlayerExit(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            Debuger.Log("OnPlayerExit: " + data.data);
            // data.data is the id of the player who left.
            GamePlayer.Instance.GetSceneManager().DeleteOtherPlayer(data.data);
        }
    }

    private void OnPlayerMove(object netMsgObj)
    {
        MoveData data = netMsgObj as MoveData;

        // When the movement-visibility setting is off, moves of other players are dropped without
        // being applied.
        if(data!=null && CommonDefine.SettingDefine.m_IsVisibleMove)
        {
            GamePlayer.Instance.GetSceneManager().SyncOtherPlayerMove(data);
        }
    }

    private void OnPlayerAutoControl(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if (data != null)
        {
            Debuger.Log("OnPlayerAuto: " + data.data);
            GamePlayer.Instance.GetSceneManager().OnOtherPlayerAutoControl(data.data);
        }
    }

    private void OnReceieveOtherWearFashion(object netMsObj)
    {
        PlayerFashionData data = netMsObj as PlayerFashionData;

        if(data!=null)
        {
            // cid names the other player and fashion carries what that player now wears.
            GamePlayer.Instance.GetSceneManager().OnOtherWearFashion(data.cid, data.fashion);
        }
    }

    private void OnReceieveOtherUnloadFashion(object netMsObj)
    {
        DoubleIntData data = netMsObj as DoubleIntData;

        if (data != null)
        {
            // key and value go through unchanged; OnOtherUnloadFashion defines what they mean.
            GamePlayer.Instance.GetSceneManager().OnOtherUnloadFashion(data.key, data.value);
        }
    }

    private void OnReceivePvpData(object netMsgObj)
    {
        VieData data = netMsgObj as VieData;

        if(data!=null)
        {
            // The whole VieData replaces the PVP main data through SetPvpMainData.
            GamePlayer.Instance.GetPvpManager().SetPvpMainData(data);
        }
    }

    private void OnReceivePvpTimeAdd(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            int fightCnt = data.data;
            // The pushed number is passed on as the PVP fight count.
            GamePlayer.Instance.GetPvpManager().SetPvpFightTime(fightCnt);
        }
    }

    private void OnReceiveChangeItem(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            int remainTime = data.data;
            // The pushed number is passed to GetChangeItemTimes as the remaining exchange count.
            GamePlayer.Instance.GetPvpManager().GetChangeItemTimes(remainTime);
        }
    }

    private void OnReceivePVPUpData(object netMsgObj)
    {
        VieData.ViePlayerData data = netMsgObj as VieData.ViePlayerData;

        if(data!=null)
        {
            // Only the single player entry from cbProgress is passed on.
            GamePlayer.Instance.GetPvpManager().SetPvpUpData(data);
        }
    }

    private void OnReceiveRelogin(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            int day = data.data;
            // The day is appended without a duplicate check, so a repeated push adds the same day
            // to awardDays twice.
            GamePlayer.Instance.m_loginAwardData.awardDays.Add(day);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LoginActivityData);
        }
    }

    private void OnReceiveDaySign(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            // Marks today's sign-in as used and stores the server's total sign-in count; replies
            // to both signInAward and fillSignIn land here.
            GamePlayer.Instance.m_loginAwardData.canSignIn = false;
            GamePlayer.Instance.m_loginAwardData.signInCnt = data.data;

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.EveryDaySign);
        }
    }

    private void OnReceiveFightValueRank(object netMsgObj)
    {
        RankInfoData data = netMsgObj as RankInfoData;

        if(data!=null)
        {
           // Passes 1 as the list number for this handler; the other rank handlers pass 2, 3, 7
           // and 8, so each list number must stay unique.
           GamePlayer.Instance.GetRankManager().SetRankListData(data, 1);
        }
    }

    private void OnReceiveMoneyRank(object netMsgObj)
    {
        RankInfoData data = netMsgObj as RankInfoData;

        if(data!=null)
        {
            GamePlayer.Instance.GetRankManager().SetRankListData(data, 2);
        }
    }

    private void OnReceiveLevelStarRank(object netMsgObj)
    {
        RankInfoData data = netMsgObj as RankInfoData;

        if(data!=null)
        {
            GamePlayer.Instance.GetRankManager().SetRankListData(data, 3);
        }
    }
        
    private void OnReceivePvpRank(object netMsgObj)
    {
        RankInfoData data = netMsgObj as RankInfoData;

        if(data!=null)
        {
            GamePlayer.Instance.GetRankManager().SetRankListData(data, 7);
        }
    }

    private void OnReceiveLvRank(object netMsgObj)
    {
        RankInfoData data = netMsgObj as RankInfoData;

        if(data!=null)
        {
            GamePlayer.Instance.GetRankManager().SetRankListData(data, 8);
        }
    }

    private void OnReceiveEquiptRank(object netMsgObj)
    {
        RankEquipData data = netMsgObj as RankEquipData;

        if(data!=null)
        {
            // Equipment ranks go to their own setter and take no list number.
            GamePlayer.Instance.GetRankManager().SetEquiptRankData(data);
        }
    }


    private void OnReceiveHeroRank(object netMsgObj)
    {
        RankHeroData data = netMsgObj as RankHeroData;

        if(data!=null)
        {
            GamePlayer.Instance.GetRankManager().SetHeroRankData(data);
        }
    }

    private void OnReceiveChapterStarAward(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if(data!=null)
        {
            // The chapter and box pair goes whole to the PVE level manager.
            GamePlayer.Instance.GetPveLevelManager().RefreshChapterStarsAward(data);
        }
    }

    private void OnReceiveStandradPrize(object netMsgObj)
    {
        AwardListData data = netMsgObj as AwardListData;

        if(data!=null)
        {
            // The prize popup is skipped while the view named ForceView is enabled, but
            // Standard_PrizeBack is raised either way with the full data.
            if (!GUIManager.Instance.IsViewEnabled("ForceView"))
            {
                RichPopManager.Instance.PopPrizeByAwardData(data.list);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Standard_PrizeBack, new object[] { data });
        }
    }

    private void OnReceiveBuyMoney(object netMsgObj)
    {
        BuyMoneyData data = netMsgObj as BuyMoneyData;

        if(data!=null)
        {
            // Free shakes left equal the base free times plus buyCnt minus shakeCnt; for example,
            // a base of 3 with buyCnt 2 and shakeCnt 4 gives 1.
            GamePlayer.Instance.SetMoneyFreeTime(VersionDifferenceConstantManager.Instance.GetMonetTree_FreeTimes() + data.buyCnt - data.shakeCnt);
            // The remaining buy value is replaced by buyCnt.
            GamePlayer.Instance.SetMoneyBuyRemainTime(data.buyCnt); 
            // The event carries the money gained and the crit value for the view.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MoneyTree_Receive, new object[] { data.money, data.crit });
        }
    }

    private void OnReceiveBuyMoneyCnt(object netMsgObj)
    {
        IntData data =netMsgObj as IntData;

        if(data!=null)
        {
            // Adds the bought amount to both counters. With 1 free and 2 bought before, a push of
            // 3 leaves 4 and 5.
            GamePlayer.Instance.SetMoneyFreeTime(GamePlayer.Instance.BuyMoneyFreeTime + data.data);
            GamePlayer.Instance.SetMoneyBuyRemainTime(GamePlayer.Instance.BuyMoneyTime + data.data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MoneyTree_BuyCntReceive);
        }
    }

    private void OnActiveAwardResp(object netMsgObj)
    {
        ActivesData data = netMsgObj as ActivesData;
        if (data != null)
        {
            // Makes the same update as OnActiveUpdateResp; only this award reply also raises
            // ActivenessAward_Get.
            GamePlayer.Instance.GetActivenessManager().UpdateActivesData(data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ActivenessAward_Get);
        }
    }

    private void OnActiveUpdateResp(object netMsgObj)
    {
        ActivesData data = netMsgObj as ActivesData;
        if (data != null)
        {
            GamePlayer.Instance.GetActivenessManager().UpdateActivesData(data);
        }
    }

    private void OnCharInfoResp(object netMsgObj)
    {
        CharInfoData data = netMsgObj as CharInfoData;
        if (data != null)
        { 
            // Uses the forced send typed to PlayerInfoView, while OnReceiveScenePlayerInfo raises
            // the same event with the plain send.
            LogicEventDispatcher.Instance.SendLogicEventForce<PlayerInfoView>(LogicEventType.PlayerInfoView_Req, new object[] { data });
        }
    }

    private void OnOpenFuntionUpResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if(data!=null)
        {
            // Registered for cbFunc. The id is handed to the function manager, while the
            // cbFuncUpdate handler below only raises events.
            GamePlayer.Instance.GetFunctionManager().UpdateOpen(data.data);   
        }
    }
    private void OnMoPaiResp(object netMsgObj)
    {
        BossHurtRankData data = netMsgObj as BossHurtRankData;

        if(data!=null)
        {
            // The rank data is stored before ShowView, so the view can read it as it opens.
            GamePlayer.Instance.GetWorldBossManager().bossHurtRankForMoBai = data;
            GUIManager.Instance.ShowView<MoBaiView>();
        }
    }

    private void OnOpenFuntionResp(object netMsgObj)
    {
        IntData functionUpdate = netMsgObj as IntData;
        if (functionUpdate != null)
        {
            Debuger.Log("Server Open function: " + functionUpdate.data);
            // Raises two events: one refreshes main UI tips, and the other tells the guide system
            // which function id opened.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "OpenFunction", functionUpdate.data });
        }
    }

    private void OnShopGetResp(object netMsgObj)
    {
        ShopsData data = netMsgObj as ShopsData;
        if(data!=null)
        {
            // Static fields on StoreView carry the shop list and the real time it arrived. They
            // are set before ShowView so the view opens with the new list.
            StoreView.kShopsData = data;
            StoreView.locTime = Time.realtimeSinceStartup;
            GUIManager.Instance.ShowView<StoreView>();
        }
    }

    private void OnShopBuySucResp(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;
        if(data!=null)
        {
            // First loop: adds the bought quantity to the first buy record with a matching id; an
            // id with no record is skipped.
            for (int i = 0; i < StoreView.buydatas.Count; i++)
            {
                if (StoreView.buydatas[i].id == data.key)
                {
                    StoreView.buydatas[i].nums += data.value;
                    break;
                }
            }
            // Raised between the two loops, after the buy counts are updated.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BuySuc);

            // Second loop: pops the item reward scaled by quantity, so an item with num 10 bought
            // 3 times pops 30. This needs StoreView.kShopsData from an earlier cbShops reply.
            for(int i=0;i<StoreView.kShopsData.list.Count;i++)
            {
                if(StoreView.kShopsData.list[i].id == data.key)
                {
                    AwardData award = StoreView.kShopsData.list[i].item;
                    RichPopManager.Instance.PopPrizeByAwardData(award.tempID, award.type, award.num * data.value);
                    break;
                }
            }
        }
    }

    private void OnShopServerNumResp(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;
        if(data!=null)
        {
            for(int i=0;i< StoreView.kShopsData.list.Count;i++)
            {
                if(StoreView.kShopsData.list[i].id == data.key)
                {
                    // Replaces the server-side count on the first matching item only.
                    StoreView.kShopsData.list[i].serverNum = data.value;
                    break;
                }
            }
        }
    }
    private void OnShopDeleteResp(object netMsgObj)
    {

    }

    private void OnSpecialShopResp(object netMsgObj)
    {
        MysteryData data = netMsgObj as MysteryData;
        if (data != null)
        {
            // The payload id selects a mystery shop descriptor. Only descriptors of type 9 are
            // handled, and other types are ignored.
            MysteryShopDesc desc = DataManager.Instance.MysteryShopContainer.GetMysteryShopData(data.id);
            if (desc != null && desc.m_type == 9)
            {
                // A null kMysteryData marks the first load. The data is stored, then the view is
                // either shown or, if already enabled, told to initialise.
                if (MysteryStoreView.kMysteryData == null)
                {
                    MysteryStoreView.kMysteryData = data;
                    if (!GUIManager.Instance.IsViewEnabled("MysteryStoreView"))
                    {
                        GUIManager.Instance.ShowView<MysteryStoreView>();
                    }
                    else
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MysteryStoreInit);
                    }
                }
                else
                {
                    // Later loads overwrite the data and raise a refresh instead of an init.
                    MysteryStoreView.kMysteryData = data;
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MysteryStoreRefresh);
                }
            }
        }
    }

    private void OnSpecialShopBuySucResp(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;
        if (data != null)
        {
            // key selects the descriptor, with the same type 9 filter as above, and value is
            // forwarded in the event.
            MysteryShopDesc desc = DataManager.Instance.MysteryShopContainer.GetMysteryShopData(data.key);
            if (desc != null && desc.m_type == 9)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MysteryStoreBuySuc, new object[] { data.value });
            }
        }
    }

    private void OnOperateListResp(object netMsgObj)
    {
        OperatesData data = netMsgObj as OperatesData;
        if(data!=null)
        {
            // The full activity list goes to Init. Single additions and deletions arrive later
            // through cbAddOperate and cbDeleteOperate.
            GamePlayer.Instance.GetOpActivityManager().Init(data);
        }
    }

    private void OnAddOperateResp(object netMsgObj)
    {
        OperateData data = netMsgObj as OperateData;
        if(data!=null)
        {
            GamePlayer.Instance.GetOpActivityManager().AddOperate(data);
        }
    }

    private void OnDelOperateResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        if(data!=null)
        {
            // data.data is the id of the operate activity to remove.
            GamePlayer.Instance.GetOpActivityManager().DeleteOperate(data.data);
        }
    }

    private void OnOperateAwardSucResp(object netMsgObj)
    {
        OperateAwardSucData data = netMsgObj as OperateAwardSucData;

        if(data!=null)
        {
            Debuger.Log("get award state : " + data.state);
            GamePlayer.Instance.GetOpActivityManager().OperateAwardSuc(data);
        }
    }

    private void OnOperateCharDataResp(object netMsgObj)
    {
        OperateDData data = netMsgObj as OperateDData;

        if(data!=null)
        {
            GamePlayer.Instance.GetOpActivityManager().UpdateOperateCharData(data);
        }
    }

    private void OnFinishSubAwardItemCondition(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if(data!=null)
        {
            // key and value go through as a pair to OnFinishAwardCondition.
            GamePlayer.Instance.GetOpActivityManager().OnFinishAwardCondition(data);
        }
    }

    private void OnReceiveBuyTili(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            // Stores the server's energy buy count directly in PlayerTimes before CbBuyTili is
            // raised.
            GamePlayer.Instance.PlayerTimes.buyTiliCnt = data.data;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.CbBuyTili);
        }
    }

    private void OnReceiveRechInfo(object netMsgObj)
    {
        RechListData data = netMsgObj as RechListData;

        if(data!=null)
        {
            // Recharge info is not stored here; it only travels with the Recharge_Info event.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Recharge_Info, new object[] { data });
        }
    }

    private void OnReceiveOpenTrain(object netMsgObj)
    {
        TrainingData data = netMsgObj as TrainingData;

        if(data!=null)
        {
            GamePlayer.Instance.GetTrainManager().UnlockTrain(data);
        }
    }

    private void OnReceiveTrainStateChange(object netMsgObj)
    {
        TrainingData data = netMsgObj as TrainingData;

        if(data!=null)
        {
            // The state is stored before the event, so listeners that read the train manager see
            // the new state.
            GamePlayer.Instance.GetTrainManager().SetTrainData(data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TrainStateChange, new object[] { data });
        }
    }

    private void OnReceiveTrainExp(object netMsgObj)
    {
        TrainOverData data = netMsgObj as TrainOverData;

        if(data!=null)
        {
            // The exp result is only forwarded in the event.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.TrainExpGet, new object[] { data });
        }
    }

    private void OnReceiveOffical(object netMsgObj)
    {
        OfficialsData data = netMsgObj as OfficialsData;

        if(data!=null)
        {
            List<OfficialData> list = data.list;
            // Only the inner list reaches the royal manager.
            GamePlayer.Instance.GetRoyalManager().SetOfficialData(list);
        }
    }

    private void OnCreateRechargeResp(object netMsgObj)
    {
        PayOrderData data = netMsgObj as PayOrderData;

        if(data!=null)
        {
            // Logs the order and its length, so order must be non-null here.
            Debuger.Log("Recharge orderId: " + data.order + " |length: " + data.order.Length);
            // The recharge id from the reply is looked up in the local table. With a descriptor,
            // the payment SDK is started with the order string passed twice; otherwise a popup
            // keyed RechargeIdNotExist is shown.
            RechargeDesc desc = DataManager.Instance.RechargeDescContainer.GetData(data.id);
            if (desc!=null)
            {
                QTGameSdk.Pay(desc,1,data.order,data.order);
           }
            else
            {
                GUIManager.Instance.ShowPopView("RechargeIdNotExist");
            }
        }
    }

    private void OnRechSuccResp(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            RechargeDesc desc = DataManager.Instance.RechargeDescContainer.GetData(data.data);

            // Purchase analytics are logged only when the id is in the local table, but
            // Rech_Success is raised in every case.
            if (desc != null)
            {
                QTAnalyticsSdk.LogPurchased(desc.m_name,desc.m_price);
                QTIGAWGameSdk.LogInAppPurchase(desc.m_name);
            }
           
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Rech_Success);
        }
    }

    private void OnReceiveBindInviteCode(object netMsgObj)
    {
        InvitedData data = netMsgObj as InvitedData;

        // A reply with a null or empty code is ignored. Otherwise the event carries the id first
        // and the code second, the reverse of the payload's key and value order.
        if(data!=null && !String.IsNullOrEmpty(data.key))
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BindInviteCode, new object[] { data.value, data.key });
        }
    }

    private void OnIOSFuncUpdate(object netMsgObj)
    {
        IosFuncData data = netMsgObj as IosFuncData;

        if(data!=null)
        {
            IOSFunctionManager.Instance.Update(data);
        }
    }
    //Bing fa
    private void OnReceiveBingFaBookUse(object netMsgObj)
    {
        StrategicData data = netMsgObj as StrategicData;

        if(data!=null)
        {
            // Book use and army upgrade replies both refresh the same strategic data and differ
            // only in the event they raise.
            GamePlayer.Instance.GetBingFaManager().RefreshStrategicData(data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BingFa_UseBook);
        }
    }

    public void OnReceiveBingFaFatigue(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if(data!=null)
        {
            // key and value become the two SetFatigue arguments.
            GamePlayer.Instance.GetBingFaManager().SetFatigue(data.key, data.value);
        }
    }

    private void OnReceiveBingFaTuPo(object netMsgObj)
    {
        StrategicData data = netMsgObj as StrategicData;

        if(data!=null)
        {
            GamePlayer.Instance.GetBingFaManager().RefreshStrategicData(data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.BingFa_ArmyUpPhase);
        }
    }

    //TanQuan
    public void OnReceiveRefreshTerrains(object netMsgObj)
    {
        MapDistSelectData data = netMsgObj as MapDistSelectData;

        if(data!=null)
        {
            // Terrains are stored in the discovery manager before the refresh event is raised.
            GamePlayer.Instance.GetDiscoveryManager().OnReceiveTerrains(data);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_AreaTerrainsRefresh);
        }
    }
    public void OnReceiveStartDiscover(object netMsgObj)
    {
        ExploreTeamData data = netMsgObj as ExploreTeamData;

        if(data!=null)
        {
            GamePlayer.Instance.GetDiscoveryManager().OnReceiveStartDiscover(data);
        }
    }
    public void OnReceiveEventUpdate(object netMsgObj)
    {
        ExploreEventListData data = netMsgObj as ExploreEventListData;

        if(data!=null)
        {
            // Event updates go whole to the discovery manager, and no event is raised here.
            GamePlayer.Instance.GetDiscoveryManager().OnReceiveUpdateEvent(data);
        }
    }

    public void OnReceiveFinishDiscovery(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            GamePlayer.Instance.GetDiscoveryManager().OnReceiveFinishDiscovery(data.data);
        }
    }

    public void OnReceiveFdData(object netMsgObj)
    {
        DoubleIntData data = netMsgObj as DoubleIntData;

        if(data!=null)
        {
            // The festival drill pair is only forwarded in the event, not stored.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.YingChunJiaoChang, new object[] { data });
        }
    }

    public void OnReceiveFestivalData(object netMsgObj)
    {
        IntListData data = netMsgObj as IntListData;

        if(data!=null)
        {
            GamePlayer.Instance.GetFestivalManager().SetServerData(data);
        }
    }

    public void OnReceiveFestivalAwardData(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;

        if(data!=null)
        {
            UnityEngine.Debug.Log("server back : " + data.data);
            // The list is created on first use, so Contains below never runs on a null list.
            if (GamePlayer.Instance.GetFestivalManager().m_DataList == null)
            {
                GamePlayer.Instance.GetFestivalManager().m_DataList = new List<int>();
            }

            // Duplicates are ignored: an id already in the list is not added again, and no refresh
            // event is raised.
            if(!GamePlayer.Instance.GetFestivalManager().m_DataList.Contains(data.data))
            {
                GamePlayer.Instance.GetFestivalManager().m_DataList.Add(data.data);

                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RefreshFestivalAwardExchange);
            }

            // Logs every id collected so far, after the update.
            for (int i = 0; i < GamePlayer.Instance.GetFestivalManager().m_DataList.Count; i++)
            {
                UnityEngine.Debug.Log("already get : " + GamePlayer.Instance.GetFestivalManager().m_DataList[i]);
            }
        }
    }

    public void OnReceiveBlackShop(object netMsgObj)
    {
        IntData data = netMsgObj as IntData;
        UnityEngine.Debug.Log("OnReceiveBlackShop");
        if (data != null)
        { 

        }
    }

    private void OnReceiveKuafuCanGetPrize(object netMsgObj)
    {
        IntData data = netMsgObj as IntData; 
        // The prize flag value is passed to the KuaFu manager.
        GamePlayer.Instance.GetKuaFuManager().SetCanGetKuafuPrize(data.data);

    }

    private void OnReceiveGetKuafuPrize(object netMsgObj)
    {
        // The payload is not read, so any cbLastKuafuAward push marks the prize as taken.
        GamePlayer.Instance.GetKuaFuManager().FinishGetPrize(); 
    }

    private void OnReceiveEquipInfo(object netMsgObj)
    {
        EquipData data = netMsgObj as EquipData;
        // Builds a temporary Equip from the payload only to show its detail tip; it is not stored.
        Equip tempEquip = new Equip(data);
        UIHelper.ShowTipByTipType(tempEquip, TipType.EquiptDetail);
    }

    private void OnReceiveHeroInfo(object netMsgObj)
    {
        HeroData hero = netMsgObj as HeroData;
        // Wraps the single hero in a one-item list because ShowHeroInfo takes a list plus the id
        // to show.
        List<HeroData> heroDataList = new List<HeroData>();
        heroDataList.Add(hero);
        UIHelper.ShowHeroInfo(heroDataList, hero.id);
    }

    private void OnReceiverFaceBookBing(object netMsgObj)
    {
        StringData data = netMsgObj as StringData;

        if(data!=null)
        { 
        }
    }

    private void OnReceiverFaceBookBingFail(object netMsgObj)
    {
        StringData data = netMsgObj as StringData;

        if (data != null)
        {
        }
    }

    private void OnReceiverFaceBookFriends(object netMsgObj)
    {
        FriendsData data = netMsgObj as FriendsData;
        UnityEngine.Debug.Log("OnReceive facebook friends : " + data.friendList.Count);
        if(data!=null)
        {
            // Collects each friend's account id in list order for head-image loading, then hands
            // the full list to the friend manager.
            List<string> listAccId = new List<string>();
            for (int i = 0; i < data.friendList.Count; i++)
            {
                listAccId.Add(data.friendList[i].facebook);
            }
            QTGameSdk.LoadFacebookFriendHead(listAccId);
            GamePlayer.Instance.GetFriendManager().SetFaceBookFriends(data.friendList);
        }
    }

    private void OnReceivePlatformFriends(object netMsgObj)
    {
        FriendsData data = netMsgObj as FriendsData;
        UnityEngine.Debug.Log("OnReceive google friends : " + data.friendList.Count);
        if(data!=null)
        {
            List<string> listAccId = new List<string>();
            for (int i = 0; i < data.friendList.Count; i++)
            {
                listAccId.Add(data.friendList[i].pspAccName);
            }
            // The platform type passed along with the friends is always PLATFORM_TYPE.None here.
            PLATFORM_TYPE systemType = PLATFORM_TYPE.None;
            QTGameSdk.LoadPlatformFriendHead(listAccId);
            GamePlayer.Instance.GetFriendManager().SetPlatformFriends(data.friendList, systemType);
        }
    }

    public void OnReceiveScenePlayerInfo(object netMsgObj)
    {
        CharInfoData data = netMsgObj as CharInfoData;

        if(data!=null)
        {
            // Uses the plain send for the same event that OnCharInfoResp raises with the forced
            // variant.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PlayerInfoView_Req, new object[] { data });
        }
    }

    private void OnReceiveIosBilling(object netMsgObj)
    {
        PayResultData data = netMsgObj as PayResultData;

        if(data!=null)
        {
            // State 0 closes the pending bill for that product through the SDK; any other state
            // shows the PayError popup. The two handlers below follow the same rule.
            if (data.state == 0)
            {
                QTGameSdk.ClosePayBill(data.productId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("PayError");
            }
        }
    }

    private void OnReceiveGoogleBilling(object netMsgObj)
    {
        PayResultData data = netMsgObj as PayResultData;

        if(data!=null)
        {
            if (data.state == 0)
            {
                QTGameSdk.ClosePayBill(data.productId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("PayError");
            }
        }
    }

    private void OnOneStoreProvide(object netMsgObj)
    {
        PayResultData data = netMsgObj as PayResultData;

        if (data != null)
        {
            if (data.state == 0)
            {
                QTGameSdk.ClosePayBill(data.productId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("PayError");
            }
        }
    }

    private void OnReceivePlayerPvpTeam(object netMsgObj)
    {
        CharInfoData data = netMsgObj as CharInfoData;
        // Sends only the heros field of the character info, using the forced send typed to
        // JJCHeroTeamView.
        LogicEventDispatcher.Instance.SendLogicEventForce<JJCHeroTeamView>(LogicEventType.FormationOthers_Pvp, new object[] { data.heros });
    }

    private void OnReceiveKakaoFriendList(object netMsgObj)
    {
        KakaoFriendsData data = netMsgObj as KakaoFriendsData;

        // The whole payload goes to SetKakaoList on the friend manager.
        GamePlayer.Instance.GetFriendManager().SetKakaoList(data);
    }

    private void OnReceiveSuccessInviteKakao(object netMsgObj)
    {
        StringData data = netMsgObj as StringData;

        // Adds the invited uuid to the stored list before the event, so listeners see it included;
        // m_KakaoData must already exist.
        GamePlayer.Instance.GetFriendManager().m_KakaoData.flist.Add(data.data);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.SuccessInviteKakao, new object[] { data.data });
    }

    /**请求列表*/
    public void ReqGetBossList()
    {
        IntData getListData = new IntData();
        // Uses the same fixed id as the key in ReqEnterWorldBoss; the reply is cbGetBossList.
        getListData.data = 990001;
        NetworkManager.Instance.Send("getBossList", getListData);
    }
    /*黑市商店*/
    public void ReqBlackShop(List<Equip> equipList)
    {
        EquipAdvancedData data = new EquipAdvancedData();
        // Sends only the Uid of each equip, and an empty list still sends an empty request.
        for(int i=0;i<equipList.Count;i++)
        {
            data.equipList.Add(equipList[i].Uid);
        }

        NetworkManager.Instance.Send("blackShop", data);
    }

    public void ReqBuyWorshipCnt(int times)
    {
        IntData data = new IntData();
        data.data = times;
        // The cbBuyWorshipSuc reply adds this count locally in OnWorshipBuyCntSucResp.
        NetworkManager.Instance.Send("buyWorshipCnt", data);
    }

    public void ReqSpecialStoreReset(int storeType)
    {
        IntData req = new IntData();
        req.data = storeType;
        NetworkManager.Instance.Send("reSetMShop", req);
    }

    public void ReqSpecialMysteryStoreBuy(int storeType, int itemId)
    {
        DoubleIntData req = new DoubleIntData();
        req.key = storeType;
        req.value = itemId;
        // key is the store type and value the item id. OnSpecialShopBuySucResp reads the reply key
        // as the descriptor id.
        NetworkManager.Instance.Send("buyMysteryShop", req);
    }

    public void ReqSpecialStoreGet(int storeType)
    {
        IntData req = new IntData();
        req.data = storeType;
        // The cbMystery reply is handled by OnSpecialShopResp, which acts only on type 9
        // descriptors.
        NetworkManager.Instance.Send("mysteryShop", req);
    }

    /**请求商店*/
    public void ReqShopGet()
    {
        IntData inActive = new IntData();
        // Sends a constant 1; the cbShops reply fills StoreView and opens it.
        inActive.data = 1;
        NetworkManager.Instance.Send("shopGet", inActive);
    }
    /**商店购买*/
    public void ReqShopBuy(int id,int nums)
    {
        DoubleIntData inActive = new DoubleIntData();
        inActive.key = id;
        inActive.value = nums;
        // key is the shop item id and value the quantity. The replies update StoreView counts and
        // scale the popped reward by this quantity.
        NetworkManager.Instance.Send("shopBuy", inActive);
    }

    /**请求膜拜*/
    public void ReqWorshipPlayer()
    {
        IntData worPlayer = new IntData();
        worPlayer.data = 1;
        // The cbWorship reply adds one to the local worship count.
        NetworkManager.Instance.Send("worship", worPlayer);
    }

    /**请求复活*/
    public void ReqBossRevive()
    {
        IntData worPlayer = new IntData();
        worPlayer.data = 1;
        // The cbReviveBoss reply overwrites the world boss revive value.
        NetworkManager.Instance.Send("reviveBoss", worPlayer);
    }

    /**请求进入膜拜场景*/
    public void ReqMoBaiInfo()
    {
        IntData moBaiData = new IntData();
        moBaiData.data = 1;
        // The cbEnterWorship reply stores the hurt ranking and opens MoBaiView.
        NetworkManager.Instance.Send("enterWorship", moBaiData);
    }

    /**请求鼓舞*/
    public void ReqBossInspire(int ntype)
    {
        IntData enterScene = new IntData();
        // The cbInspireBoss reply carries the new level, which OnInspireBossResp compares to the
        // stored one.
        enterScene.data = ntype;
        NetworkManager.Instance.Send("inspireBoss", enterScene);
    }
    /**进入场景*/
    public void ReqEnterWorldBoss(int index)
    {
        DoubleIntData enterScene = new DoubleIntData();
        // The key reuses the fixed id from ReqGetBossList, and value is the chosen boss index. The
        // cbEnterBoss reply fills the manager and enters the boss scene.
        enterScene.key = 990001;
        enterScene.value = index;
        NetworkManager.Instance.Send("enterBoss", enterScene);
    }

    /*体力购买*/
    public void ReqBuyTili()
    {
        IntData buyData = new IntData();
        // The cbBuyTili reply stores the new buy count.
        buyData.data = 1;
        NetworkManager.Instance.Send("buyTili", buyData);
    }

    public void ReqEnterScene(int sceneId, Vector3 nextPos)
    {
        // INVALID_POINT means no explicit target, so the scene manager's recorded position is used
        // instead.
        if (nextPos == CommonDefine.INVALID_POINT)
        {
            nextPos = GamePlayer.Instance.GetSceneManager().RecordPosition;
        }
        Debuger.Log("ReqEnterScene: " + sceneId + " : " + nextPos);
        ChangeSceneData enterScene = new ChangeSceneData();
        enterScene.sceneId = sceneId;

        // The Vector3 is copied into a new MapPointData one axis at a time, since the payload has
        // its own point type.
        enterScene.pos = new MapPointData();
        enterScene.pos.x = nextPos.x;
        enterScene.pos.y = nextPos.y;
        enterScene.pos.z = nextPos.z;
        NetworkManager.Instance.Send("enterScene", enterScene);
    }

    public void ReqExitScene(int sceneId)
    {
        IntData exitScene = new IntData();
        exitScene.data = sceneId;
        NetworkManager.Instance.Send("exitScene", exitScene);
    }

    public void ReqMoveScene(Vector3 pos)
    {
        MapPointData posData = new MapPointData();
        posData.x = pos.x;
        posData.y = pos.y;
        posData.z = pos.z;
        // Uses the same per-axis copy as ReqEnterScene.
        NetworkManager.Instance.Send("moveScene", posData);
    }

    public void ReqCommonInt(string proto, int num)
    {
        // A generic sender for any request whose payload is a single int under the given name.
        IntData data = new IntData();
        data.data = num;
        NetworkManager.Instance.Send(proto, data);
    }

    public void ReqExchangePvpItem(int id, int num)
    {
        DoubleIntData data = new DoubleIntData();
        data.key = id;
        data.value = num;
        NetworkManager.Instance.Send("buyVieShop", data);
    }

    public void SendChatMsg(int channel, int msgType, byte[] msg, int receiver)
    {
        // Below the configured chat level nothing is sent, and a popup shows the required level.
        if (GamePlayer.Instance.Lv < CommonDefine.ChatDefine.m_ChatReqLv)
        {
            GUIManager.Instance.ShowPopView("NoReachStarUpLevel", CommonDefine.ChatDefine.m_ChatReqLv);
            return;
        }

        ChatData data = new ChatData();
        data.channel = channel;
        data.msgType = msgType;
        data.msg = msg;

        // The receiver is copied only on channel 5; on other channels it is ignored.
        if (channel == 5)
        {
            data.toCid = receiver;
        }

        NetworkManager.Instance.Send("chat", data);
    }

    public void SendChatMsg(int channel, int functionType, long functionVaue, byte[] msg, int receiver)
    {
        if (GamePlayer.Instance.Lv < CommonDefine.ChatDefine.m_ChatReqLv)
        {
            GUIManager.Instance.ShowPopView("NoReachStarUpLevel", CommonDefine.ChatDefine.m_ChatReqLv);
            return;
        }

        ChatData data = new ChatData();
        data.channel = channel;
        // This overload sets functionType and functionValue instead of msgType; the level check
        // and the channel 5 rule are the same.
        data.functionType = functionType;
        data.functionValue = functionVaue;
        data.msg = msg;

        if (channel == 5)
        {
            data.toCid = receiver;
        }

        NetworkManager.Instance.Send("chat", data);
    }

    public void SendGM(string message)
    {
        StringData data = new StringData();
        data.data = message;
        NetworkManager.Instance.Send("gmTool", data);
    }

    public void FilterChat(int cid)
    {
        IntData data = new IntData();
        data.data = cid;
        // filterChat and unfilterChat send the same single-int payload holding the target cid.
        NetworkManager.Instance.Send("filterChat", data);
    }

    public void CancelFilterChat(int cid)
    {
        IntData data = new IntData();
        data.data = cid;
        NetworkManager.Instance.Send("unfilterChat", data);
    }

    public void GetChapterStarAward(int chapter, int boxNum)
    {
        DoubleIntData data = new DoubleIntData();
        data.key = chapter;
        // key is the chapter and value the box number; the cbStarAward reply refreshes chapter
        // star awards.
        data.value = boxNum;

        NetworkManager.Instance.Send("awardPveStar", data);
    }

    public void SendBuyMoney()
    {
        IntData buyData = new IntData();
        // The cbBuyMoney reply recomputes free times from the returned counts.
        buyData.data = 1;
        NetworkManager.Instance.Send("buyMoney", buyData);
    }

    public void SendBuyMoneyCnt(int times)
    {
        IntData buyTimes = new IntData();
        // The cbBuyMoneySuc reply adds its value to both money counters.
        buyTimes.data = times;
        NetworkManager.Instance.Send("buyMoneyCnt", buyTimes);
    }

    public void SendReqActiveInfo()
    {
        IntData inActive = new IntData();
        inActive.data = 1;
        NetworkManager.Instance.Send("enterActive", inActive);
    }

    public void SendGetActiveAward(int index)
    {
        IntData inActive = new IntData();
        // index is sent as is. The cbActiveAward reply updates actives data and raises
        // ActivenessAward_Get.
        inActive.data = index;
        NetworkManager.Instance.Send("awardActive", inActive);
    }

    public void SendReqCharInfo(int cid)
    {
        IntData inActive = new IntData();
        inActive.data = cid;
        // The cbCharInfo reply raises PlayerInfoView_Req with the returned data.
        NetworkManager.Instance.Send("charInfo", inActive);
    }

    public void SendOpenFunction(int functionId)
    {
        IntData inActive = new IntData();
        inActive.data = functionId;
        NetworkManager.Instance.Send("updateFunction", inActive);
    }

    public void SendReqOpActivityList()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("operateGet", data);
    }

    public void SendReqGetOpAward(int operateId, int awardId)
    {
        DoubleIntData ddata = new DoubleIntData();
        ddata.key = operateId;
        ddata.value = awardId;
        // key is the activity id and value the award id; the cbOpAdwardSuc reply goes to
        // OperateAwardSuc.
        NetworkManager.Instance.Send("operateAward", ddata);
    }

    public void SendCheatReport(CHEAT_DECT_TYPE cheatType)
    {
        IntData data = new IntData();
        // The enum is sent as its int value, so reordering CHEAT_DECT_TYPE changes what the server
        // receives.
        data.data = (int)cheatType;
        NetworkManager.Instance.Send("cheatReport", data);
    }

    /*增加充值请求*/
    public void ReqRechargeInfo()
    {
        IntData infoData = new IntData();
        infoData.data = 1;
        // The cbRechInfo reply only raises Recharge_Info with the list.
        NetworkManager.Instance.Send("rechInfo", infoData);
    }

    //Train
    public void RequestOpenTrain()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("openTrain", data);
    }

    public void RequestStartTrain(TrainingData data)
    {
        // The caller builds the TrainingData; the cbTraining reply stores the new state.
        NetworkManager.Instance.Send("trainingHero", data);
    }

    public void RequestOverTrain(IntData data)
    {
        NetworkManager.Instance.Send("overTrain", data);
    }

    public void RequestResetRoyalPos(OfficialData data)
    {
        NetworkManager.Instance.Send("setOfficial", data);
    }

    public void ReqCreateRecharge(int rechargeId)
    {
        // CheckPurchaseValid may defer the purchase to a dialog. In that case
        // GuestContinueRecharge sends createRech later instead of this method.
        if(!CheckPurchaseValid(rechargeId))
        {
            return;
        }

        IntData infoData = new IntData();
        infoData.data = rechargeId;
        NetworkManager.Instance.Send("createRech", infoData);
    }

    private bool CheckPurchaseValid(int rechargeId)
    {
        // Only the two sync-login SDK environments check for a guest login; in any other
        // environment the purchase proceeds at once.
        if(CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer ||
            CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // A guest with a non-empty client user id gets the GuestRechargeSure dialog, which
            // carries the recharge id as its only argument, and the direct send is stopped.
            if (GamePlayer.PspLoginType == LOGIN_TYPE.Guest && !String.IsNullOrEmpty(GamePlayer.ClientUniqueUserId))
            {
                GUIManager.Instance.ShowDialogView("GuestRechargeSure", GuestContinueRecharge,new object[]{rechargeId});
                return false;
            }
        }
        return true;
    }

    private void GuestContinueRecharge(object[] args)
    {
        // The dialog passes back the args array built in CheckPurchaseValid. args[0] is unboxed as
        // the recharge id and sent without repeating the guest check.
        if (args != null && args.Length > 0)
        {
            int rechargeId = (int)args[0];
            IntData infoData = new IntData();
            infoData.data = rechargeId;
            NetworkManager.Instance.Send("createRech", infoData);
        }
    }

    //Promote
    public void BindInviteCode(int id, string code)
    {
        InvitedData data = new InvitedData();
        // The code travels in key and the id in value, and OnReceiveBindInviteCode reads them the
        // same way.
        data.key = code;
        data.value = id;
        NetworkManager.Instance.Send("invited", data);
    }

    //Bing fa
    public void ReqUseBingFaBook(int tempId, int num,EBingFaArmyType type)
    {
        StrategicUpData data = new StrategicUpData();
        // The army type enum is sent as its int value in id, alongside the book item id and count.
        data.id = (int)type;
        data.itemId = tempId;
        data.num = num;
        NetworkManager.Instance.Send("strategicUp", data);
    }

    public void ReqUpBingFaArmy(EBingFaArmyType type)
    {
        IntData data = new IntData();
        data.data = (int)type;
        NetworkManager.Instance.Send("armyUp", data);
    }

    public void ReqMinusFatigue()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("fatigue", data);
    }

    //TanQuan
    public void ReqRefreshTerrains(int areaId)
    {
        IntData data = new IntData();
        data.data = areaId;
        // The cbExploreRef reply stores the new terrains and raises a refresh event.
        NetworkManager.Instance.Send("exploreRef", data);
    }

    public void ReqStartDiscover(ExploreMapData data)
    {
        NetworkManager.Instance.Send("exploreStart", data);
    }

    public void ReqOpenDiscoveryBox(ExploreEventBoxData data)
    {
        NetworkManager.Instance.Send("exploreBoxEvent", data);
    }

    public void ReqFinishDiscoveryTask(int exId, int eventId)
    {
        DoubleIntData data = new DoubleIntData();
        data.key = exId;
        data.value = eventId;
        // key is the exploration id and value the event id; the battle request below uses the same
        // layout.
        NetworkManager.Instance.Send("exploreTaskEvent", data);
    }

    public void ReqStartDiscoveryFight(int exId, int eventId)
    {
        DoubleIntData data = new DoubleIntData();
        data.key = exId;
        data.value = eventId;
        NetworkManager.Instance.Send("exploreBattelEvent", data);
    }

    public void ReqFinishDiscovery(int exId)
    {
        IntData data = new IntData();
        data.data = exId;
        // The cbExploreFinish reply hands the id to OnReceiveFinishDiscovery.
        NetworkManager.Instance.Send("exploreAward", data);
    }

    public void ReqFdData()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("festivalDrill", data);
    }

    public void ReqGetFestivalAward(int id)
    {
        IntData data = new IntData();
        data.data = id;
        // The cbActivityExch reply adds the id to the festival list if it is new.
        NetworkManager.Instance.Send("activityExch", data);
    }

    public void ReqGetKuafuPrize()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("lastKuafuAward", data); 
    }

    public void ReqEquipInfo(int playerCid, long equipUid)
    {
        DoubleLongData data = new DoubleLongData();
        // The int cid is widened to the long key of DoubleLongData, and value is the equipment
        // uid. The cbEquipInfo reply shows the detail tip.
        data.key = playerCid;
        data.value = equipUid;
        NetworkManager.Instance.Send("equipInfo", data);
    }

    public void ReqHeroInfo(int playerCid, long heroUid)
    {
        DoubleLongData data = new DoubleLongData();
        data.key = playerCid;
        data.value = heroUid;
        // Uses the same layout as ReqEquipInfo with the hero uid; the cbHeroInfo reply opens the
        // hero info view.
        NetworkManager.Instance.Send("heroInfo", data);
    }

    public void ReqFacebookBind(string faceBookId,string email)
    {
        BindFaceBookData data = new BindFaceBookData();
        data.key = faceBookId;
        data.email = email;
        NetworkManager.Instance.Send("bindFaceBook", data);
    }

    public void ReqFacebookFriends(List<string> ids)
    {
        StringListData data = new StringListData();
        // Every id is copied, and an empty list is still sent; ReqPlatformFriends, by contrast,
        // sends nothing for a null or empty list.
        for (int i = 0; i < ids.Count; i++)
        {
            data.list.Add(ids[i]);
        }
        NetworkManager.Instance.Send("faceBookFriend", data);
    }

    public void ReqFacebookShareSuc()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("shareFaceBook", data);
    }

    public void ReqFacebookInviteFriendSuc()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("inviteFacebook", data);
    }

    public void ReqPlatformFriends(List<string> ids)
    {
        StringListData data = new StringListData();
        // A null or empty id list returns without sending.
        if (ids == null || ids.Count == 0)
        {
            return;
        }
        for (int i = 0; i < ids.Count; i++)
        {
            data.list.Add(ids[i]);
        }
        NetworkManager.Instance.Send("pspFriend", data);
    }

    public void ReqScenePlayerInfo(int cid)
    {
        IntData data = new IntData();
        data.data = cid;
        // The cbSceneCharInfo reply raises PlayerInfoView_Req with the plain send.
        NetworkManager.Instance.Send("sceneCharInfo", data);
    }

    public void ReqJumpComment()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("judgeApp", data);
    }

    public void ReqPlayerPvpTeam(int cid)
    {
        IntData data = new IntData();
        data.data = cid;
        // The cbCharPvpInfo reply forwards the hero team to JJCHeroTeamView.
        NetworkManager.Instance.Send("charPvpInfo", data);
    }

    public void ReqGetKakaoFriend()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("kakaoFriend", data);
    }

    public void ReqFinishInviteKakao(string uuid)
    {
        Debuger.Log("c => s : invite uuid : " + uuid);
        StringData data = new StringData();
        data.data = uuid;
        // The cbKakaoReqSuss reply adds this uuid to the stored invite list.
        NetworkManager.Instance.Send("kakaoReqSuss", data);
    }

    public void ReqUnlinkGame()
    {
        IntData data = new IntData();
        data.data = 1;
        NetworkManager.Instance.Send("unlinkGame", data);
    }

    public void ReqGooglePurchase(GooglePurchaseTemplate purchase)
    {
        GooglePayData data = new GooglePayData();
        // The payload fields do not match the template names one to one: access_token takes token,
        // purchase takes signature, and token takes originalJson.
        data.access_token = purchase.token;
        data.developerPayload = purchase.developerPayload;
        data.orderId = purchase.orderId;
        data.packagename = purchase.packageName;
        data.purchase = purchase.signature;
        data.sku = purchase.SKU;
        data.token = purchase.originalJson;
        data.time = purchase.time;
        // The paired reply closes the bill on state 0 or shows PayError.
        NetworkManager.Instance.Send("payGoogleSucc", data);
    }
}
