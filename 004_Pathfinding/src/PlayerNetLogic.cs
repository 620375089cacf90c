/*
 * Bridges the client's player state and the game server: OnLoad registers one typed handler per
 * server reply name, and the Send and Req methods build message objects and pass them to
 * NetworkManager.Instance.Send under a request name. Most handlers cast the incoming System.Object
 * with `as` and do nothing when the cast yields null. They then forward the payload to a manager
 * reached through GamePlayer.Instance, or raise a LogicEventDispatcher event for views to pick up.
 * Replies reach these handlers only through the registrations made in OnLoad. AddNetMsgMap there
 * pairs request names with the reply names the server answers with.
 */
using System;
using System.Collections.Generic;
using Behave.Runtime;
using netData;
using UnityEngine;


/// <summary>
/// 玩家个人网络消息
/// </summary>
public class PlayerNetLogic : BaseNetLogic
{
	/// <summary>
	/// Runs both registration passes. The first binds each reply name to a payload type and a
	/// handler, and the type given here must match what the handler casts to, or `as` returns null.
	/// The second pairs outgoing request names with reply names. A reply name here must be spelled
	/// exactly as the server sends it, and must match the second argument of any AddNetMsgMap call
	/// that refers to it.
	/// </summary>
	protected override void OnLoad()
	{
		// Hero, equipment, item and team replies. These are mostly list updates that the handlers
		// below split into add, update and delete parts before handing them to the owning manager.
		NetMessageDispatcher.Instance.RegisterMsgHandler<HerosData> ("cbUpHeros", OnHeroListUpdateResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongDatas> ("cbUnloadEquip", OnUnloadEquipResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<EquipsData> ("cbUpEquips", OnEquipListUpdateResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongIntData> ("cbGemEquipFusion", OnReceiveEquipGemFusion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData> ("cbRefineEquip", OnRecieveEquipRefine);
		NetMessageDispatcher.Instance.RegisterMsgHandler<ItemsData>("cbUpItems", OnItemListUpdateResp);
		// Three team reply names share the TeamData payload but go to separate handlers, which
		// update the PvE, PvP and cross-server team slots in HeroManager.
		NetMessageDispatcher.Instance.RegisterMsgHandler<TeamData>("cbSetTeam", OnTeamPveSetResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<TeamData>("cbSetPvpTeam", OnTeamPvpSetResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<TeamData>("cbSetKuafuTeam", OnTeamKuaFuResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroUpData>("cbUpHero", OnHeroLevelUpResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroLvData>("cbHeroLv", OnHeroLvResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<HeroStarData>("cbStarHero", OnHeroStarUpResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<HeroCombSetData>("cbHeroComb", OnHeroCombResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<HeroEuqipSetData>("cbHeroEquip", OnHeroEquipUpdateResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<TasksData>("cbUpTasks", OnUpdateTasksResp);
		// cbBuyHeros and cbFreeHero both carry HeroBuyData. Each handler reads different timing
		// fields from it before passing the whole object to HeroManager.
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroBuyData>("cbBuyHeros", OnBuyHerosResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbHeroSoul", OnHeroSoulResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroBuyData>("cbFreeHero", OnFreeHerosResp);
		// The generic-looking reply name cbSucc is bound here to the marquee handler. AddNetMsgMap
		// pairs it with the sendMarquees request further down.
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbSucc", OnBuyHerosMarqueesResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbChapAward",OnChapterAwardReceive);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData> ("cbSoulEx", OnSoulExchangeResp);
		
		// Friend and player lookup replies. cbFriend and cbStrangerInfo both use FriendsData but
		// reach different FriendManager entry points: a full list set and a search result.
		NetMessageDispatcher.Instance.RegisterMsgHandler<FriendsData> ("cbFriend", OnGetFriendsData);
		NetMessageDispatcher.Instance.RegisterMsgHandler<FriendData> ("cbPlayerInfo", OnGetPlayerData);
		NetMessageDispatcher.Instance.RegisterMsgHandler<FriendsData> ("cbStrangerInfo", OnSearchPlayerResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<FriendDataUp> ("cbFriendUp", OnGetFriendReplyFromServer);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HerosData> ("cbPlayerHerosInfo", OnGetPlayerHerosList);
		NetMessageDispatcher.Instance.RegisterMsgHandler<FriendsData> ("cbPushFrineds", OnGetRecommendFriends);
		
		// cbMail delivers the full mail list and cbMailUp delivers changes after a mail operation,
		// so their handlers call different MailManager methods on the same payload type.
		NetMessageDispatcher.Instance.RegisterMsgHandler<MailsData> ("cbMail", OnGetMailsList);
		NetMessageDispatcher.Instance.RegisterMsgHandler<MailsData> ("cbMailUp", OnOperationMail);
		// All four skill replies carry HeroSkillOpData. A level-up attempt comes back under one of
		// two names, cbUpSkillS or cbUpSkillF, and each has its own handler.
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroSkillOpData> ("cbActiveSkill", OnActiveSkillResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroSkillOpData> ("cbUpSkillS", OnUpSkillSuccessResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroSkillOpData> ("cbUpSkillF", OnUpSkillFailResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroSkillOpData> ("cbResetSkill", OnResetSkillResp);
		// cbOpTalent carries three kinds of talent operation in one payload. OnReceiveTalentOp
		// picks the kind from its opType field.
		NetMessageDispatcher.Instance.RegisterMsgHandler<TalentOpData> ("cbOpTalent", OnReceiveTalentOp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData> ("cbResetTalent", OnReceveiveTalentReset);
		// The five innate-skill replies share HeroInnOpData. Each handler below checks the hero's
		// InnateSkillData before it changes anything.
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroInnOpData> ("cbActInnate", OnActiveInnateSkillResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroInnOpData> ("cbUpInnate", OnLevelUpInnateSkillResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroInnOpData> ("cbResetInnate", OnResetInnateSkillResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroInnOpData> ("cbPackInnate", OnPackInnateSkillResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<HeroInnOpData> ("cbOffInnate", OnOffInnateSkillResp);

        // cbInheritHero is registered with a DoubleLongData payload. Its handler body is empty, so
        // the reply is received and dropped.
        NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleLongData> ("cbInheritHero", OnReceiveInheritHero);
		NetMessageDispatcher.Instance.RegisterMsgHandler<BeautyData> ("cbBeauty", OnActiveBeautyResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbInspire", OnInspireBeautyResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<BeautyLoveData> ("cbLoveBeauty", OnLoveBeautyResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData> ("cbBreakBeauty", OnBreakBeautyResp);
		// Guide replies: cbGuide goes to OnReceiveTriggerGuide and cbGuideUpdate goes to
		// OnReceiveFinishGuide.
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbGuide", OnReceiveTriggerGuide);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbGuideUpdate", OnReceiveFinishGuide);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbGemFusion", OnGemFusionResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbItemFusion", OnItemFusionResp);
		// Title wear and take-off replies are DoubleIntData. Their handlers read only the value
		// half as the title id.
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData> ("cbWearTitle", OnWearTitleResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData> ("cbTakeOffTitle", OnUnloadTitleResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<TitleInfoData> ("cbAddTitle", OnAddTitleResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbDelTitle", OnDelTitleResp);
		// cbAwokeHero carries only the hero uid as a LongData. The handler asks the Hero object
		// itself to refresh its awakened state.
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData>("cbAwokeHero", OnHeroAwakenResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<AchievesData> ("cbAchievementAward", OnAchievementAward);
		NetMessageDispatcher.Instance.RegisterMsgHandler<AchievesData> ("cbAchievementUp", OnAchievementUp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbOtherLv", OtherPlayerLevelUp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<ItemUseData> ("cbUseItem", OnItemUseResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBaozu",OnFireworksUseResp);
		// Equipment advancement has two reply names. cbEquipAdv reports the attempt result and
		// cbEquipAdvSave confirms a save, and each raises its own logic event.
		NetMessageDispatcher.Instance.RegisterMsgHandler<EquipAdvReturnData> ("cbEquipAdv", OnAdvancedEquipResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbEquipAdvSave", OnSaveEquipResp);
        NetMessageDispatcher.Instance.RegisterMsgHandler<EquipData>("cbEquip", OnGetEquipDetailInfo);
        NetMessageDispatcher.Instance.RegisterMsgHandler<LongIntData>("cbDecompSoul", OnDecomposeSoulResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbFirstRech", OnReceiveFirstRecharge);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbRech", OnRecharge);
		// This reply name is spelled "cdVipAward". The AddNetMsgMap entry for vipAward uses the
		// same spelling, so a rename has to change both places together.
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cdVipAward", OnReceiveGetVipAward);
		// cbPveRareCnt is DoubleIntData. The key and value are passed straight to
		// PveLevelManager.SetLevelTotalCnt.
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbPveRareCnt", OnReceiveLevelTotalNum);
		//Force msg
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionNetData>("cbCreateUnion",OnReceiveCreateUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionNetData>("cbEnterUnion",OnReceiveEnterUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionListData>("cbUnionList",OnReceiveUnionList);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData>("cbExamineUnion",OnReceiveExamineUnion);
		// Membership, notice and examine-list replies. Each handler forwards either the whole
		// payload or one field to ForceManager.
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionMemberListData>("cbUnionMember",OnReceiveUnionMember);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbUnionNotice",OnReceiveUnionNotice);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionExamineListData>("cbExamineList",OnReceiveUnionExamineList);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionExamineData>("cbExamineMember",OnReceiveUnionExamineMember);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUpUnion",OnReceiveUpgradeUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbDonateUnion",OnReceiveDonateUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbSalaryUnion",OnReceiveSalaryUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbWorshipUnion",OnReceiveWorshipUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbQuitUnion",OnReceiveQuitUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbDisbandUnion",OnReceiveDisbandUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbImpeachUnion",OnReceiveImpeachUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbKickUnion",OnReceiveKickUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbDemiseUnion",OnReceiveDemiseUnion);
		// cbMinisterUnion carries a member id and a flag. The handler sends flag value 1 to
		// promotion and any other value to demotion.
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbMinisterUnion",OnReceiveMinisterUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbClearWorshipUnion",OnReceiveUnionClearWorshipTime);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionMemberInfoData>("cbMemberInfoUnion",OnReceiveUnionMemberInfo);
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData>("cbJoinUnion",OnReceiveJoinUnion);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbBuyShopUnion",OnReceiveUnionBuyItem);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbUnionShopNum",OnReceiveUnionBuyItemNum);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionCon",OnReceiveUnionContribution);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionEventListData>("cbUnionEventList",OnReceiveUnionEventList);
		NetMessageDispatcher.Instance.RegisterMsgHandler<DoubleIntData>("cbMinister",OnReceiveUnionBeSetMinister);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionExamineNotify",OnReceiveUnionExamineNotify);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionFaith",OnReceiveUnionFaith);
		// Force boss replies: info, open, inspire and end, each forwarded to a separate
		// ForceManager method.
		NetMessageDispatcher.Instance.RegisterMsgHandler<BossData>("cbUnionBossInfo",OnReceiveUnionBossInfo);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbOpenUnionBoss",OnReceiveUnionBossOpen);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionBossWorship",OnReceiveUnionBossInspire);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbOverUnionBoss",OnReceiveUnionBossDead);
		// Force instance ("fuben") team replies. cbUnionPveTeam is the answer to three different
		// requests: enter, join and kick.
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionPveData>("cbUnionPveTeam",OnReceiveForceFubenCreateTeam);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbSelUnionChap",OnReceiveForceFubenChangeChapter);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionPveCnt",OnReceiveForceFubenFightNum);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionPveReq",OnReceiveForceFubenInvite);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbUnionPveLeave",OnReceiveForceFubenLeave);
		// Spoil list, spoil request and spoil assignment replies. The last two share
		// UnionItemData, and the assign handler additionally calls SuccessAssign.
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionItemsData> ("cbUnionItems",OnReceiveForceFubenSpoils);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionItemData> ("cbReqUnionItem",OnReceiveForceFubenReqGetSpoil);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionItemData> ("cbAllotUnionItem",OnReceiveForceFubenAssignSpoil);
		NetMessageDispatcher.Instance.RegisterMsgHandler<unionPveOverData> ("cbOverUnionPve",OnReceiveForceFubenOver);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbUnionPveExit",OnReceiveForceFubenExit);
		// Cross-server replies: permission, which only sets a flag, and player info for the
		// cross-server info view.
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbKuafuPvp", OnReceiveKuafuPermission);	
		NetMessageDispatcher.Instance.RegisterMsgHandler<CharInfoData> ("cbKfPvpCharInfo", OnReceiveKuafuPlayerInfo);
		// Fashion replies: wear (LongData), unload (IntData) and the FashionsData list update.
		NetMessageDispatcher.Instance.RegisterMsgHandler<LongData> ("cbWearFashion",OnReceiveFashionWear);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData> ("cbUnloadFashion",OnReceiveFashionUnload);
		NetMessageDispatcher.Instance.RegisterMsgHandler<FashionsData> ("cbUpFashion",OnReceiveFashionUpdate);
		NetMessageDispatcher.Instance.RegisterMsgHandler<UnionChapterData>("cbUnionChapter", OnReceiveUpdateForceFubenChapter);
		
		// Request-to-reply pairs. The first argument is the name passed to
		// NetworkManager.Instance.Send by the methods below, and the second is a reply name
		// registered above.
		NetMessageDispatcher.Instance.AddNetMsgMap ("setTeam", "cbSetTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap ("upHero", "cbUpHero");
        NetMessageDispatcher.Instance.AddNetMsgMap("starHero", "cbStarHero");
        NetMessageDispatcher.Instance.AddNetMsgMap("combHero", "cbHeroComb");
        NetMessageDispatcher.Instance.AddNetMsgMap("equipHero", "cbHeroEquip");
        // acceptTask, finishTask and changeTaskState all pair with the single reply cbUpTasks,
        // whose handler applies whatever add, update and delete lists the server sends.
        NetMessageDispatcher.Instance.AddNetMsgMap("acceptTask", "cbUpTasks");
        NetMessageDispatcher.Instance.AddNetMsgMap("awardAchievement", "cbAchievementAward");
        NetMessageDispatcher.Instance.AddNetMsgMap("finishTask", "cbUpTasks");
		NetMessageDispatcher.Instance.AddNetMsgMap("changeTaskState", "cbUpTasks");
		NetMessageDispatcher.Instance.AddNetMsgMap("buyHeros", "cbBuyHeros");
		NetMessageDispatcher.Instance.AddNetMsgMap ("freeHero", "cbFreeHero");
		// Seven equipment operations share the reply cbUpEquips. OnEquipListUpdateResp tells them
		// apart through the message's sendType field rather than the reply name.
		NetMessageDispatcher.Instance.AddNetMsgMap("intensifyEquip", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("identifyEquip", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("inlayEquip", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("removeEquipGem", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("washEquip", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("setWashEquip", "cbUpEquips");
		NetMessageDispatcher.Instance.AddNetMsgMap("resetWashEquip", "cbUpEquips");
		// wearEquip pairs with cbHeroEquip. SendEquipWear, SendHeroEquipsAll and
		// SendHeroEquipsAllByOther all send under this one request name.
		NetMessageDispatcher.Instance.AddNetMsgMap("wearEquip", "cbHeroEquip");
		NetMessageDispatcher.Instance.AddNetMsgMap("enterFriend","cbFriend");
		NetMessageDispatcher.Instance.AddNetMsgMap("strangerInfo","cbStrangerInfo");
		NetMessageDispatcher.Instance.AddNetMsgMap("friendInfo","cbPlayerInfo");
		// Accepting and refusing a friend request both pair with cbFriendUp, which
		// FriendManager.SetFriendReply handles.
		NetMessageDispatcher.Instance.AddNetMsgMap("agreeRequest","cbFriendUp");
		NetMessageDispatcher.Instance.AddNetMsgMap("refuseRequest","cbFriendUp");
		NetMessageDispatcher.Instance.AddNetMsgMap("playerHerosInfo","cbPlayerHerosInfo");
		
		NetMessageDispatcher.Instance.AddNetMsgMap("enterMail","cbMail");
		// Opening mail details, deleting mail and collecting mail rewards all pair with cbMailUp.
		NetMessageDispatcher.Instance.AddNetMsgMap("mailSpecificInfo","cbMailUp");
		NetMessageDispatcher.Instance.AddNetMsgMap("deleteMail","cbMailUp");
		NetMessageDispatcher.Instance.AddNetMsgMap("getGameReward","cbMailUp");
		NetMessageDispatcher.Instance.AddNetMsgMap("chapterAward", "cbChapAward");
		NetMessageDispatcher.Instance.AddNetMsgMap("soulExchange", "cbSoulEx");

		NetMessageDispatcher.Instance.AddNetMsgMap ("activeSkill", "cbActiveSkill");
		// upSkill is given two reply names, cbUpSkillS and cbUpSkillF, one for each outcome of a
		// level-up attempt.
		NetMessageDispatcher.Instance.AddNetMsgMap ("upSkill", "cbUpSkillS");
        NetMessageDispatcher.Instance.AddNetMsgMap("upSkill", "cbUpSkillF");
        NetMessageDispatcher.Instance.AddNetMsgMap("resetSkill", "cbResetSkill");

		// Beauty requests: activation, love and inspire pair one-to-one with their replies.
		NetMessageDispatcher.Instance.AddNetMsgMap("activeBeauty", "cbBeauty");
		NetMessageDispatcher.Instance.AddNetMsgMap("loveBeauty", "cbLoveBeauty");
		NetMessageDispatcher.Instance.AddNetMsgMap("inspireBeauty", "cbInspire");
		// Guide requests: updateGuide pairs with cbGuideUpdate and openGuide with cbGuide, which
		// matches the request sent by TriggerGuideList.
		NetMessageDispatcher.Instance.AddNetMsgMap("updateGuide", "cbGuideUpdate");
		NetMessageDispatcher.Instance.AddNetMsgMap("openGuide", "cbGuide");

		// Innate-skill requests pair one-to-one with the replies registered earlier. The Send
		// methods near the end of the class use these names.
		NetMessageDispatcher.Instance.AddNetMsgMap("activeInnate", "cbActInnate");
		NetMessageDispatcher.Instance.AddNetMsgMap("upInnate", "cbUpInnate");
		NetMessageDispatcher.Instance.AddNetMsgMap("resetInnate", "cbResetInnate");
		NetMessageDispatcher.Instance.AddNetMsgMap("packInnate", "cbPackInnate");
		NetMessageDispatcher.Instance.AddNetMsgMap("offInnate", "cbOffInnate");
		NetMessageDispatcher.Instance.AddNetMsgMap("unloadEquip", "cbUnloadEquip");
		NetMessageDispatcher.Instance.AddNetMsgMap("gemFusion", "cbGemFusion");
		NetMessageDispatcher.Instance.AddNetMsgMap("itemFusion", "cbItemFusion");
		NetMessageDispatcher.Instance.AddNetMsgMap("setPvpTeam", "cbSetPvpTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap("setKuafuTeam", "cbSetKuafuTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap("wearTitle", "cbWearTitle");
		NetMessageDispatcher.Instance.AddNetMsgMap("takeoffTitle", "cbTakeOffTitle");
		NetMessageDispatcher.Instance.AddNetMsgMap("awokeHero", "cbAwokeHero");
		NetMessageDispatcher.Instance.AddNetMsgMap("useItem", "cbUseItem");
		// useItem (by template id) and useItemByKey (by item uid) share the reply cbUseItem.
		NetMessageDispatcher.Instance.AddNetMsgMap("useItemByKey", "cbUseItem");
		NetMessageDispatcher.Instance.AddNetMsgMap("advSaveEquip", "cbEquipAdv");
		// advSaveEquip pairs with cbEquipAdv. advancedEquip is listed twice, once with cbEquipAdv
		// and once with cbEquipAdvSave.
		NetMessageDispatcher.Instance.AddNetMsgMap("advancedEquip", "cbEquipAdv");
		NetMessageDispatcher.Instance.AddNetMsgMap("advancedEquip", "cbEquipAdvSave");
		NetMessageDispatcher.Instance.AddNetMsgMap("pushFriendList", "cbPushFrineds");
		NetMessageDispatcher.Instance.AddNetMsgMap("sendMarquees", "cbSucc");
        NetMessageDispatcher.Instance.AddNetMsgMap("getEquip", "cbEquip");
        NetMessageDispatcher.Instance.AddNetMsgMap("decomposeSoul",  "cbDecompSoul");
		NetMessageDispatcher.Instance.AddNetMsgMap("firstRech", "cbFirstRech");
		NetMessageDispatcher.Instance.AddNetMsgMap("vipAward", "cdVipAward");
		NetMessageDispatcher.Instance.AddNetMsgMap("inheritHero", "cbInheritHero");
		// upCharLv, sent by SendLvUp, pairs with the reply name cbUpCharLv.
		NetMessageDispatcher.Instance.AddNetMsgMap("upCharLv", "cbUpCharLv");
		//force msg
		NetMessageDispatcher.Instance.AddNetMsgMap("createUnion","cbCreateUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("enterUnion","cbEnterUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionList","cbUnionList");
		NetMessageDispatcher.Instance.AddNetMsgMap("examineUnion","cbExamineUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionMember","cbUnionMember");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionNotice","cbUnionNotice");
		NetMessageDispatcher.Instance.AddNetMsgMap("examineList","cbExamineList");
		NetMessageDispatcher.Instance.AddNetMsgMap("examineMember","cbExamineMember");
		NetMessageDispatcher.Instance.AddNetMsgMap("upUnion","cbUpUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("donateUnion","cbDonateUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("salaryUnion","cbSalaryUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("worshipUnion","cbWorshipUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("quitUnion","cbQuitUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("disbandUnion","cbDisbandUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("impeachUnion","cbImpeachUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("kickUnion","cbKickUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("demiseUnion","cbDemiseUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("ministerUnion","cbMinisterUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("clearWorshipUnion","cbClearWorshipUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("memberInfoUnion","cbMemberInfoUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("buyShopUnion","cbBuyShopUnion");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionEventList","cbUnionEventList");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionFaith","cbUnionFaith");
		NetMessageDispatcher.Instance.AddNetMsgMap("openUnionBoss","cbOpenUnionBoss");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionBossInfo","cbUnionBossInfo");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionBossWorship","cbUnionBossWorship");
        NetMessageDispatcher.Instance.AddNetMsgMap("refineEquip", "cbRefineEquip");
		NetMessageDispatcher.Instance.AddNetMsgMap("gemEquipFusion", "cbGemEquipFusion");
		NetMessageDispatcher.Instance.AddNetMsgMap("breakBeauty", "cbBreakBeauty");
		
		// Force instance requests. Enter, join and kick all pair with cbUnionPveTeam,
		// reUnionChapter pairs with cbUnionChapter, and openUnionPve pairs with the scene reply
		// cbEnterScene.
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveEnter","cbUnionPveTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap("selUnionChap","cbSelUnionChap");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveJoin","cbUnionPveTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveReq","cbUnionPveReq");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveLeave","cbUnionPveLeave");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveKick","cbUnionPveTeam");
		NetMessageDispatcher.Instance.AddNetMsgMap("reUnionChapter","cbUnionChapter");
		NetMessageDispatcher.Instance.AddNetMsgMap("openUnionPve","cbEnterScene");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionItems","cbUnionItems");
		NetMessageDispatcher.Instance.AddNetMsgMap("reqUnionItem","cbReqUnionItem");
		NetMessageDispatcher.Instance.AddNetMsgMap("allotUnionItem","cbAllotUnionItem");
		NetMessageDispatcher.Instance.AddNetMsgMap("unionPveExit","cbUnionPveExit");
		
		// Cross-server player info and the two talent requests. The three talent-operation senders
		// below all use "opTalent".
		NetMessageDispatcher.Instance.AddNetMsgMap("kfPvpCharInfo","cbKfPvpCharInfo");
		NetMessageDispatcher.Instance.AddNetMsgMap("opTalent", "cbOpTalent");
		NetMessageDispatcher.Instance.AddNetMsgMap("resetTalent", "cbResetTalent");
	}

    /// <summary>
    /// Applies hero additions before hero updates. Each list is skipped when it is null or empty,
    /// so HeroManager is never called with an empty list.
    /// </summary>
    private void OnHeroListUpdateResp(System.Object netMsgObj)
    {
        HerosData netMsg = netMsgObj as HerosData;
        if(netMsg != null)
        {
            Debuger.Log("OnHeroListUpdate    add:"+ netMsg.addList.Count+"  update:"+ netMsg.updateList.Count);
            if(netMsg.addList != null && netMsg.addList.Count > 0)
            {
                GamePlayer.Instance.GetHeroManager().AddHeroData(netMsg.addList);
            }
            if(netMsg.updateList != null && netMsg.updateList.Count > 0)
            {
                GamePlayer.Instance.GetHeroManager().UpdateHeroData(netMsg.updateList);
            }
        }
    }

	/// <summary>
	/// The IntData value is a chapter number. It is passed to PveLevelManager so that chapter's
	/// award can be recorded as received.
	/// </summary>
	private void OnChapterAwardReceive(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			Debuger.Log("OnChapterAwardReceive    "+netMsg.data);
			GamePlayer.Instance.GetPveLevelManager().RecvChapAwardReceive(netMsg.data);	
		}
	}

	/// <summary>
	/// The key is the soul-shop entry and the value the exchanged count. The player's exchange
	/// counter rises by exactly one per reply, and only when the shop table marks that entry as
	/// purchase-limited. The success event carries both numbers: with key 7 and value 5, one
	/// counter step is taken and the event receives (7, 5).
	/// </summary>
	private void OnSoulExchangeResp(System.Object netMsgObj){
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if (netMsg != null) {
			Debuger.Log("OnSoulExchangeResp      "+netMsg.key + "    num "+netMsg.value);
			if(DataManager.Instance.SoulShopDescContainer.GetIfPurchaseLimit(netMsg.key))
			{
				GamePlayer.Instance.AddSoulExchangeTimes();
			}
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.SoulExchange_Succeed,netMsg.key,netMsg.value);
		}
	}

    /// <summary>
    /// The reply only reaches a log line with the decomposed soul id and count. No client state
    /// changes here.
    /// </summary>
    private void OnDecomposeSoulResp(System.Object netMsgObj)
    {
        LongIntData netMsg = netMsgObj as LongIntData;
        if(netMsg != null)
        {
            Debug.Log("OnDecomposeSoulResp:   id:" + netMsg.key + "    Num:" + netMsg.value);
        }
    }

	/// <summary>
	/// Stores the remaining buy count and the ten-pull free time on GamePlayer, then passes the
	/// whole HeroBuyData to HeroManager.
	/// </summary>
	private void OnBuyHerosResp(System.Object netMsgObj)
	{
		HeroBuyData netMsg = netMsgObj as HeroBuyData;
		if (netMsg != null) {
			Debuger.Log("OnBuyHerosResp");
			GamePlayer.Instance.SetHeroBuyRemainTime (netMsg.buyCnt);
			GamePlayer.Instance.SetHeroTenTimesFreeTime(netMsg.buy10FreeTime);
			GamePlayer.Instance.GetHeroManager().SetHeroBuyData(netMsg);		
		}
	}

	/// <summary>
	/// Only buyFreeTime is copied onto GamePlayer here. The full message still goes to HeroManager,
	/// as in OnBuyHerosResp.
	/// </summary>
	private void OnFreeHerosResp(System.Object netMsgObj)
	{
		HeroBuyData netMsg = netMsgObj as HeroBuyData;
		if (netMsg != null) {
			Debuger.Log("OnFreeHerosResp   "+netMsg.buyFreeTime);
			GamePlayer.Instance.SetHeroFreeTime (netMsg.buyFreeTime);
			GamePlayer.Instance.GetHeroManager ().SetHeroBuyData(netMsg);		
		}
	}
	
	/// <summary>
	/// Confirms the marquee reply by logging. The IntData payload is not read.
	/// </summary>
	private void OnBuyHerosMarqueesResp(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if (netMsg != null) {
			Debuger.Log("OnBuyHerosMarqueesResp");
		}
	}

	/// <summary>
	/// The key and value of the DoubleIntData go to GamePlayer.SetHeroSoul in that order.
	/// </summary>
	private void OnHeroSoulResp(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if (netMsg != null) {
			Debuger.Log("OnHeroSoulResp   "+netMsg.key+"    num  "+netMsg.value);	
			GamePlayer.Instance.SetHeroSoul(netMsg.key ,netMsg.value);
		}
	}
	
	/// <summary>
	/// The LongDatas list of equipment uids is passed unchanged to EquipManager.UnLoadEquip.
	/// </summary>
	private void OnUnloadEquipResp(System.Object netMsgObj)
	{
		LongDatas netMsg = netMsgObj as LongDatas;
		if(netMsg != null)
		{
			Debuger.Log("OnUnloadEquipResp");
            GamePlayer.Instance.GetEquipManager().UnLoadEquip(netMsg.datas);
		}
	}
	
	/// <summary>
	/// The order is fixed. The operation index is recorded first from sendType, cast to
	/// EquipOpType, because the seven equip requests share this reply. The worn-equipment list is
	/// refreshed next, then additions, deletions and updates are applied, skipping null or empty
	/// lists. The RefreshBlackShop event is raised on every valid message, even when all three
	/// lists are empty.
	/// </summary>
	private void OnEquipListUpdateResp(System.Object netMsgObj)
	{
		EquipsData netMsg = netMsgObj as EquipsData;
		if(netMsg != null)
		{
            GamePlayer.Instance.GetEquipManager().UpdateOpIndex((EquipOpType)(netMsg.sendType));
            GamePlayer.Instance.GetEquipManager().RefreshWoreEquipList();
			if(netMsg.addList != null && netMsg.addList.Count >0)
			{
				GamePlayer.Instance.GetEquipManager().AddEquipData(netMsg.addList);
			}
			if(netMsg.delList != null && netMsg.delList.Count > 0)
			{
				GamePlayer.Instance.GetEquipManager().DeleteEquipData(netMsg.delList);
			}
			if(netMsg.updateList != null && netMsg.updateList.Count >0)
			{
				GamePlayer.Instance.GetEquipManager().UpdateEquipData(netMsg.updateList);
			}
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RefreshBlackShop);
		}
	}

	/// <summary>
	/// Item changes are applied in the order add, update, delete, unlike equipment, which applies
	/// delete before update. Null or empty lists are skipped.
	/// </summary>
	private void OnItemListUpdateResp(System.Object netMsgObj)
	{
		ItemsData netMsg = netMsgObj as ItemsData;
		if(netMsg != null)
		{
			if(netMsg.addList != null && netMsg.addList.Count >0)
			{
				GamePlayer.Instance.GetItemManager().AddItemData(netMsg.addList);
			}
			if(netMsg.updateList != null && netMsg.updateList.Count >0)
			{
				GamePlayer.Instance.GetItemManager().UpdateItemData(netMsg.updateList);
			}
			if(netMsg.delList != null && netMsg.delList.Count > 0)
			{
				GamePlayer.Instance.GetItemManager().DeleteItemData(netMsg.delList);
			}
		}
	}

	/// <summary>
	/// The TeamData reply for the PvE team is handed to HeroManager.UpdatePveTeamData as a whole.
	/// </summary>
	private void OnTeamPveSetResp (System.Object netMsgObj)
	{
		TeamData netMsg = netMsgObj as TeamData;
		if(netMsg != null)
		{
			Debuger.Log("OnTeamSetResp");
			GamePlayer.Instance.GetHeroManager().UpdatePveTeamData(netMsg);
		}
	}

    /// <summary>
    /// Same flow as the PvE handler, but it writes the PvP team slot through UpdatePvpTeamData.
    /// </summary>
    private void OnTeamPvpSetResp(System.Object netMsgObj)
    {
        TeamData netMsg = netMsgObj as TeamData;
        if(netMsg != null)
        {
            Debuger.Log("OnReveivePVPTeam");
            GamePlayer.Instance.GetHeroManager().UpdatePvpTeamData(netMsg);
        }
    }

    /// <summary>
    /// Public, unlike the other team handlers. It stores the cross-server team through
    /// UpdateKuaFuTeamData.
    /// </summary>
    public void OnTeamKuaFuResp(System.Object netMsgObj)
    {
        TeamData netMsg = netMsgObj as TeamData;
        if(netMsg != null)
        {	
            GamePlayer.Instance.GetHeroManager().UpdateKuaFuTeamData(netMsg);
        }
    }


	/// <summary>
	/// The sound clip plays before HeroManager updates the level, so it plays for every valid reply
	/// whether or not the hero is found.
	/// </summary>
	private void OnHeroLevelUpResp (System.Object netMsgObj)
	{
		HeroUpData netMsg = netMsgObj as HeroUpData;
		if(netMsg != null)
		{
			Debuger.Log("OnHeroLevelUpResp");
			AudioManager.Instance.Play2DSound("Sound_130005");
            GamePlayer.Instance.GetHeroManager().UpdateHeroLv(netMsg.heroId, netMsg.lv);
		}
	}

	/// <summary>
	/// Level and experience for one hero id arrive together and are written in a single
	/// UpdateHeroExp call.
	/// </summary>
	private void OnHeroLvResp (System.Object netMsgObj)
	{
		HeroLvData netMsg = netMsgObj as HeroLvData;
		if(netMsg != null)
		{
			Debuger.Log("OnHeroLvResp~");
			GamePlayer.Instance.GetHeroManager().UpdateHeroExp(netMsg.id,netMsg.lv,netMsg.exp);
		}
	}

    /// <summary>
    /// Passes the hero id and the new star count to HeroManager.UpdateHeroStar.
    /// </summary>
    private void OnHeroStarUpResp(System.Object netMsgObj)
    {
        HeroStarData netMsg = netMsgObj as HeroStarData;
        if(netMsg != null)
        {
            Debuger.Log("OnHeroStarUpResp");
            GamePlayer.Instance.GetHeroManager().UpdateHeroStar(netMsg.heroId, netMsg.star);
        }
    }

    /// <summary>
    /// Logs receipt only. The HeroCombSetData content is not applied to any manager.
    /// </summary>
    private void OnHeroCombResp(System.Object netMsgObj)
    {
        HeroCombSetData netMsg = netMsgObj as HeroCombSetData;
        if(netMsg != null)
        {
			Debuger.Log("OnHeroCombResp");
        }
    }

    /// <summary>
    /// Only the changeList of the reply is used, and only when it has entries. The update goes
    /// through HeroManager rather than EquipManager.
    /// </summary>
    private void OnHeroEquipUpdateResp(System.Object netMsgObj)
    {
        HeroEuqipSetData netMsg = netMsgObj as HeroEuqipSetData;
        if(netMsg != null)
        {
			Debuger.Log("HeroEuqipSetData");
            if(netMsg.changeList != null && netMsg.changeList.Count > 0)
            {
                GamePlayer.Instance.GetHeroManager().UpdateEquipData(netMsg.changeList);
            }
        }
    }

    /// <summary>
    /// Activates the skill only when the hero does not already hold it in SkillData, so a repeated
    /// reply for the same skill does nothing. An unknown hero id is ignored.
    /// </summary>
    private void OnActiveSkillResp(System.Object netMsgObj)
    {
        HeroSkillOpData netMsg = netMsgObj as HeroSkillOpData;
        if(netMsg != null)
        {
            Debuger.Log("OnActiveSkillResp");
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
            if(hero != null)
            {
                if(!hero.SkillData.ContainsKey(netMsg.skillId))
                {
                    hero.ActivateSkill(netMsg.skillId);
                }
            }
        }
    }

    /// <summary>
    /// A success reply is applied only to a skill the hero already holds. The skill id keys into
    /// SkillData.
    /// </summary>
    private void OnUpSkillSuccessResp(System.Object netMsgObj)
    {
        HeroSkillOpData netMsg = netMsgObj as HeroSkillOpData;
        if(netMsg != null)
        {
            Debuger.Log("OnUpSkillSuccessResp");
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
            if(hero != null)
            {
                if(hero.SkillData.ContainsKey(netMsg.skillId))
                {
                    hero.LevelUpSkillSucceed(netMsg.skillId);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the success handler with LevelUpSkillFail, under the same rule that the skill must
    /// already be in SkillData.
    /// </summary>
    private void OnUpSkillFailResp(System.Object netMsgObj)
    {
        HeroSkillOpData netMsg = netMsgObj as HeroSkillOpData;
        if(netMsg != null)
        {
            Debuger.Log("OnUpSkillFailResp");
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
            if(hero != null)
            {
                if(hero.SkillData.ContainsKey(netMsg.skillId))
                {
                    hero.LevelUpSkillFail(netMsg.skillId);
                }
            }
        }
    }

    /// <summary>
    /// Resets a skill only when both the hero and the skill entry exist.
    /// </summary>
    private void OnResetSkillResp(System.Object netMsgObj)
    {
        HeroSkillOpData netMsg = netMsgObj as HeroSkillOpData;
        if(netMsg != null)
        {
            Debuger.Log("OnResetSkillResp");
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
            if(hero != null)
            {
                if(hero.SkillData.ContainsKey(netMsg.skillId))
                {
                    hero.ResetSkill(netMsg.skillId);
                }
            }
        }
    }

    /// <summary>
    /// opType is cast to TalentOp and switched on. Any value outside the three listed cases falls
    /// through with no effect. Only SkillActive passes talentId; the two attribute cases pass just
    /// the hero id and targetId.
    /// </summary>
    private void OnReceiveTalentOp(object netMsgObj)
    {
        TalentOpData netMsg = netMsgObj as TalentOpData;
        if (netMsg != null)
        {
            TalentOp op = (TalentOp)netMsg.opType;
            switch (op)
            {
                case TalentOp.AttrActive:
                    {
                        GamePlayer.Instance.GetTalentManager().OnReceiveAttrActivate(netMsg.heroId, netMsg.targetId);
                        break;
                    }
                case TalentOp.AttrUpgrade:
                    {
                        GamePlayer.Instance.GetTalentManager().OnReceiveAttrUpgrade(netMsg.heroId, netMsg.targetId);
                        break;
                    }
                case TalentOp.SkillActive:
                    {
						GamePlayer.Instance.GetTalentManager().OnReceiveActivateTalent(netMsg.heroId, netMsg.talentId, netMsg.targetId);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// The LongData value is the hero uid whose talents were reset on the server.
    /// </summary>
    private void OnReceveiveTalentReset(object netMsgObj)
    {
        LongData netMsg = netMsgObj as LongData;
        if (netMsg != null)
        {
            GamePlayer.Instance.GetTalentManager().OnReceiveResetTalent(netMsg.data);
        }
    }

    /// <summary>
    /// Task changes are applied as updates, then deletions, then additions. Each list is skipped
    /// when null or empty.
    /// </summary>
    private void OnUpdateTasksResp(System.Object netMsgObj)
    {
        TasksData netMsg = netMsgObj as TasksData;
        if(netMsg != null)
        {
            if(netMsg.updateList != null && netMsg.updateList.Count > 0)
            {
                GamePlayer.Instance.GetTaskManager().UpdateTaskList(netMsg.updateList);
            }
            if(netMsg.delList != null && netMsg.delList.Count > 0)
            {
                GamePlayer.Instance.GetTaskManager().DeleteTaskList(netMsg.delList);
            }
             if(netMsg.addList != null && netMsg.addList.Count > 0)
            {
                GamePlayer.Instance.GetTaskManager().AddTaskList(netMsg.addList);
            }
        }
    }

    /// <summary>
    /// After the manager update, gathers the achievement ids to submit: every id in delList, plus
    /// each updateList entry whose isGet is true. Each id is looked up in AchievementDescContainer
    /// and submitted with its m_iosCode and m_googleCode. For example, delList [3] and updateList
    /// entries 5 (isGet true) and 6 (isGet false) give submissions for 3 and 5. Ids with no table
    /// entry are skipped.
    /// </summary>
    private void OnAchievementAward(System.Object netMsgObj)
    {
        AchievesData netMsg = netMsgObj as AchievesData;
        if(netMsg != null)
        {
            GamePlayer.Instance.GetAchieveManager ().Update(netMsg);
			List<int> temp = new List<int>();
			temp.AddRange(netMsg.delList);

			for (int i = 0; i < netMsg.updateList.Count; i++) {
				if(netMsg.updateList[i].isGet)
				{
					temp.Add(netMsg.updateList[i].id);
				}
			}

			for (int i = 0; i < temp.Count; i++)
			{
				AchievementDesc data = DataManager.Instance.AchievementDescContainer.GetData(temp[i]);
				if (data != null)
				{
					QTGameSdk.SubmitAchievement(data.m_iosCode, data.m_googleCode);
				}
			}
        }
    }

    /// <summary>
    /// Only the updateList of the reply is applied. Other fields of AchievesData are not read here.
    /// </summary>
    private void OnAchievementUp(System.Object netMsgObj)
    {
        AchievesData netMsg = netMsgObj as AchievesData;
        if(netMsg != null)
        {
            if(netMsg.updateList != null)
            {
                GamePlayer.Instance.GetAchieveManager().UpdateAchieve(netMsg.updateList);
            }
        }
    }

    /// <summary>
    /// The cast result is passed to FriendManager as-is, with no null check in this handler.
    /// </summary>
    private void OnGetFriendsData(object netMsgObj)
    {
        FriendsData netMsg = netMsgObj as FriendsData;
        GamePlayer.Instance.GetFriendManager().SetServerFriendsList(netMsg);
    }

    /// <summary>
    /// Forwards a single player's FriendData to FriendManager.SetPlayerData.
    /// </summary>
    private void OnGetPlayerData(object netMsgObj)
    {
        FriendData netMsg = netMsgObj as FriendData;
        GamePlayer.Instance.GetFriendManager().SetPlayerData(netMsg);
    }

    /// <summary>
    /// Search results arrive under cbStrangerInfo, paired with the strangerInfo request.
    /// FriendManager.OnSearchPlayer receives them only when the cast succeeds.
    /// </summary>
    private void OnSearchPlayerResp(System.Object netMsgObj)
    {
        FriendsData netMsg = netMsgObj as FriendsData;
        if(netMsg != null)
        {
            GamePlayer.Instance.GetFriendManager().OnSearchPlayer(netMsg);
        }
    }

    /// <summary>
    /// Accept and refuse both come back as cbFriendUp. This handler passes the FriendDataUp
    /// straight to FriendManager.
    /// </summary>
    private void OnGetFriendReplyFromServer(System.Object netMsgObj)
    {
        FriendDataUp netMsg = netMsgObj as FriendDataUp;
        GamePlayer.Instance.GetFriendManager().SetFriendReply(netMsg);
    }

    /// <summary>
    /// Another player's hero list, requested with playerHerosInfo, is stored through FriendManager
    /// rather than HeroManager.
    /// </summary>
    private void OnGetPlayerHerosList(System.Object netMsgObj)
    {
        Debuger.Log("get herolist from server");
        HerosData netMsg = netMsgObj as HerosData;
        GamePlayer.Instance.GetFriendManager().SetPlayerHerosList(netMsg);
    }

    /// <summary>
    /// The full mail list from enterMail replaces the manager's list through SetMailsListData.
    /// </summary>
    private void OnGetMailsList(System.Object netMsgObj)
    {
        Debuger.Log("get Mails List from server");
        MailsData netMsg = netMsgObj as MailsData;
        GamePlayer.Instance.GetMailManager().SetMailsListData(netMsg);
    }

    /// <summary>
    /// Shared by the details, delete and reward-collect requests. The changed mails go to
    /// RefreshMailsList.
    /// </summary>
    private void OnOperationMail(System.Object netMsgObj)
    {
        Debuger.Log("Delete , Get Mail Interface");
        MailsData netMsg = netMsgObj as MailsData;
        GamePlayer.Instance.GetMailManager().RefreshMailsList(netMsg);
    }

	/// <summary>
	/// The whole BeautyData is handed to BeautyManager.ActiveBeauty.
	/// </summary>
	private void OnActiveBeautyResp(System.Object netMsgObj)
	{
		BeautyData netMsg = netMsgObj as BeautyData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetBeautyManager().ActiveBeauty(netMsg);
		}
	}

	/// <summary>
	/// The inspired beauty id is stored directly on GamePlayer, not in BeautyManager.
	/// </summary>
	private void OnInspireBeautyResp(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.SetBeautyId(netMsg.data);
		}
	}

	/// <summary>
	/// Keeps the reply on BeautyManager.TempLoveBeautyData before raising OnLoveBeauty. Listeners
	/// read the result from that property, so the assignment has to come first.
	/// </summary>
	private void OnLoveBeautyResp(System.Object netMsgObj)
	{
		BeautyLoveData netMsg = netMsgObj as BeautyLoveData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetBeautyManager().TempLoveBeautyData = netMsg;
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OnLoveBeauty);
		}
	}

	/// <summary>
	/// Key is the beauty id and value the new break level. BeautyManager's maximum level is updated
	/// before the OnBreakBeauty event so listeners see the new limit.
	/// </summary>
	private void OnBreakBeautyResp(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			int beautyID = netMsg.key;
			int breakLevel = netMsg.value;
			GamePlayer.Instance.GetBeautyManager().UpdateBeautyMaxLevel(beautyID,breakLevel);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OnBreakBeauty,beautyID,breakLevel);
		}
	}
	/// <summary>
	/// Casts the payload to GuideData and logs on success. No state is changed.
	/// </summary>
	private void OnReceiveTriggerGuide(System.Object netMdgObj)
	{
		GuideData netMsg = netMdgObj as GuideData;
		if(netMsg != null)
		{
			Debuger.Log("Server TrigerGuide...");
		}
	}

	/// <summary>
	/// The IntData value is the id of a guide the server has marked finished. GuideManager is told
	/// about it.
	/// </summary>
	private void OnReceiveFinishGuide(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			Debuger.Log("Server FinishGuide: " + netMsg.data);
			GamePlayer.Instance.GetGuideManager().OnReceiveServerFinishGuide(netMsg.data);
		}
	}

	/// <summary>
	/// Activates only an innate skill the hero does not yet have in InnateSkillData, which mirrors
	/// the normal skill activation rule.
	/// </summary>
	private void OnActiveInnateSkillResp(System.Object netMsgObj)
	{
		HeroInnOpData netMsg = netMsgObj as HeroInnOpData;
		if(netMsg != null)
		{
			Debuger.Log("OnActiveInnateResp");
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
			if(hero != null)
			{
				if(!hero.InnateSkillData.ContainsKey(netMsg.innId))
				{
					hero.ActivateInnateSkill(netMsg.innId);
				}
			}
		}
	}

	/// <summary>
	/// Levels up only an innate skill already present in InnateSkillData.
	/// </summary>
	private void OnLevelUpInnateSkillResp(System.Object netMsgObj)
	{
		
		HeroInnOpData netMsg = netMsgObj as HeroInnOpData;
		if(netMsg != null)
		{
			Debuger.Log("OnLevelUpInnateSkillResp");
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
			if(hero != null)
			{
				if(hero.InnateSkillData.ContainsKey(netMsg.innId))
				{
					hero.LevelUpInnateSkill(netMsg.innId);
				}
			}
		}
	}
	
	/// <summary>
	/// Resets only an existing innate skill of a known hero.
	/// </summary>
	private void OnResetInnateSkillResp(System.Object netMsgObj)
	{
		
		HeroInnOpData netMsg = netMsgObj as HeroInnOpData;
		if(netMsg != null)
		{
			Debuger.Log("OnResetInnateSkillResp");
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
			if(hero != null)
			{
				if(hero.InnateSkillData.ContainsKey(netMsg.innId))
				{
					hero.ResetInnateSkill(netMsg.innId);
				}
			}
		}
	}

	/// <summary>
	/// Equips innId, optionally in place of obInnId. An obInnId of 0 means nothing is replaced and
	/// skips the check. A nonzero obInnId must already be in InnateSkillData, otherwise a warning
	/// is logged and the pack is not applied.
	/// </summary>
	private void OnPackInnateSkillResp(System.Object netMsgObj)
	{
		HeroInnOpData netMsg = netMsgObj as HeroInnOpData;
		if(netMsg != null)
		{
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
			if(hero != null)
			{
				if(hero.InnateSkillData.ContainsKey(netMsg.innId))
				{
					if(netMsg.obInnId != 0)
					{
						if(!hero.InnateSkillData.ContainsKey(netMsg.obInnId)){
							Debuger.LogWarning("The Replace Innate Skill is no exist!");
							return;
						}
					}
					hero.PackInnateSkill(netMsg.innId,netMsg.obInnId);
				}
			}

		}

	}

	/// <summary>
	/// Unequips only when the skill is both owned (InnateSkillData) and currently equipped
	/// (CurInnateSkillData).
	/// </summary>
	private void OnOffInnateSkillResp(System.Object netMsgObj)
	{
		
		HeroInnOpData netMsg = netMsgObj as HeroInnOpData;
		if(netMsg != null)
		{
			if(netMsg != null)
			{
				Debuger.Log("OnOffInnateSkillResp");
				Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(netMsg.heroId);
				if(hero != null)
				{
					if(hero.InnateSkillData.ContainsKey(netMsg.innId) && hero.CurInnateSkillData.Contains(netMsg.innId))
					{
						hero.OffInnateSkill(netMsg.innId);
					}
				}
			}

		}
	}
	
	/// <summary>
	/// The fused gem result in the IntData is forwarded as the Fusion_Gem event argument. No
	/// manager is touched.
	/// </summary>
	private void OnGemFusionResp(System.Object netMsgObj )
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fusion_Gem,netMsg.data);
		}
	}

	/// <summary>
	/// Like the gem fusion reply, but raises Fusion_Item.
	/// </summary>
	private void OnItemFusionResp(System.Object netMsgObj )
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fusion_Item,netMsg.data);
		}
	}

	/// <summary>
	/// The LongData value is the hero uid. Unknown uids are ignored.
	/// </summary>
	private void OnHeroAwakenResp(System.Object netMsgObj)
	{
		LongData data = netMsgObj as LongData;
		if(data != null)
		{
			long heroUid = data.data;
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
			if(hero != null)
			{
				hero.UpdateAwoke();
			}
		}
	}
	/// <summary>
	/// Only the value half of the reply is used as the title id. The key is not read.
	/// </summary>
	private void OnWearTitleResp(System.Object netMsgObj)
	{
		Debuger.Log ("OnWearTitleResp");
		DoubleIntData netMsg  = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetTitleManager().SetTitle(netMsg.value);
		}
	}

	/// <summary>
	/// Takes the title id from value, as the wear handler does.
	/// </summary>
	private void OnUnloadTitleResp(System.Object netMsgobj)
	{
        UnityEngine.Debug.Log("OnUnloadTitleResp");
		DoubleIntData netMsg = netMsgobj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetTitleManager().UnLoadTitle(netMsg.value);
		}
	}

	/// <summary>
	/// The full TitleInfoData is passed to TitleManager.AddTitle.
	/// </summary>
	private void OnAddTitleResp(System.Object netMsgObj)
	{
		Debuger.Log ("OnAddTitleResp");
		TitleInfoData netMsg = netMsgObj as TitleInfoData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetTitleManager().AddTitle(netMsg);
		}
	}

	/// <summary>
	/// The IntData value is the id of the title to remove.
	/// </summary>
	private void OnDelTitleResp(System.Object netMsgObj)
	{
		Debuger.Log ("OnDelTitleResp");
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetTitleManager ().DelTitle (netMsg.data);
		}
	}

	/// <summary>
	/// The reply's single int goes to SceneManager.PlayLevelUpEffect, so the level-up effect plays
	/// in the scene rather than in a player manager.
	/// </summary>
	private void OtherPlayerLevelUp(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetSceneManager().PlayLevelUpEffect(netMsg.data);
		}
	}

	/// <summary>
	/// Uses SendLogicEventForce typed to FireworksTipView, which addresses that view by type with
	/// the IntData value as the argument.
	/// </summary>
	private void OnFireworksUseResp(object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if (netMsg != null)
		{
			LogicEventDispatcher.Instance.SendLogicEventForce<FireworksTipView>(LogicEventType.FireworksTipView_Req,netMsg.data);
		}
	}

    /// <summary>
    /// Item-use replies are only logged. Inventory changes do not come through this handler.
    /// </summary>
    private void OnItemUseResp(object netMsgObj)
    {
        ItemUseData netMsg = netMsgObj as ItemUseData;
        if(netMsg != null)
        {
            Debuger.Log("OnItemUseResp~");
        }
    }

	/// <summary>
	/// Packs equipId, money, isSucc and isSave into one Equip_Advanced event, in that argument
	/// order.
	/// </summary>
	private void OnAdvancedEquipResp(System.Object netMsgObj)
	{
		EquipAdvReturnData netMsg = netMsgObj as EquipAdvReturnData;
		if(netMsg != null)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Advanced,netMsg.equipId,netMsg.money,netMsg.isSucc,netMsg.isSave);
		}
	}

	/// <summary>
	/// Raises Equip_Save with no arguments. The IntData value is ignored.
	/// </summary>
	private void OnSaveEquipResp(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
            Debuger.Log("OnSaveEquipResp");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Save);
		}
	}

	/// <summary>
	/// Recommended friends from pushFriendList go to FriendManager.SetRecommendFriends.
	/// </summary>
	private void OnGetRecommendFriends(System.Object netMsgObj)
	{
		Debuger.Log("OnGetRecommendFriends");
		FriendsData netMsg = netMsgObj as FriendsData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetFriendManager().SetRecommendFriends(netMsg);
		}

	}

	/// <summary>
	/// The whole EquipData is sent as the Equip_Detail event argument for the view that requested
	/// it.
	/// </summary>
	private void OnGetEquipDetailInfo(object netMsgObj)
	{
        EquipData netMsg = netMsgObj as EquipData;
        if(netMsg != null)
        {
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Detail,netMsg);
        }
	}

	/// <summary>
	/// Any valid reply marks the first-recharge award as taken. The int value is not read.
	/// </summary>
	private void OnReceiveFirstRecharge(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.SetHasGetFirstRechargeAward();
		}
	}

	/// <summary>
	/// The key is the recharge type and the value the amount. SetPlayerGoldRech takes them in the
	/// reverse order, (money, type).
	/// </summary>
	private void OnRecharge(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			int type = netMsg.key;
			int money = netMsg.value;
			GamePlayer.Instance.SetPlayerGoldRech(money,type);
		}
	}

	/// <summary>
	/// The VIP level in the reply is appended to VipAwardList before VipAwardGet is raised, so
	/// listeners already see it in the list.
	/// </summary>
	private void OnReceiveGetVipAward(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.VipAwardList.Add(netMsg.data);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.VipAwardGet);
		}
	}

	/// <summary>
	/// Key and value are passed through in order to PveLevelManager.SetLevelTotalCnt after being
	/// logged.
	/// </summary>
	private void OnReceiveLevelTotalNum(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			Debug.Log("total level num : "+netMsg.key+"            count  :  "+ netMsg.value);
			GamePlayer.Instance.GetPveLevelManager().SetLevelTotalCnt(netMsg.key,netMsg.value);
		}

	}

	private void OnReceiveInheritHero(System.Object netMsgObj)
	{

	}

	/// <summary>
	/// The key is the equipment uid and the value the gem slot, the same pair SendEquipGemFusion
	/// sends.
	/// </summary>
	private void OnReceiveEquipGemFusion(System.Object netMsgObj)
	{
		LongIntData netMsg = netMsgObj as LongIntData;
        if (netMsg != null)
        {
            GamePlayer.Instance.GetEquipManager().OnReceiveGemFusion(netMsg.key, netMsg.value);
        }

	}

    /// <summary>
    /// Only the refined equipment uid returns. EquipManager handles the rest.
    /// </summary>
    private void OnRecieveEquipRefine(System.Object netMsObj)
    {
        LongData netMsg = netMsObj as LongData;
        if(netMsg != null)
        {
            GamePlayer.Instance.GetEquipManager().OnReceiveEquipRefine(netMsg.data);
        }
    }

    /// <summary>
    /// Any valid IntData sets CanKuaFu to true. Nothing in this class sets it back to false.
    /// </summary>
    public void OnReceiveKuafuPermission(System.Object netMsgObj)
    {
        IntData netMsg = netMsgObj as IntData;
        if (netMsg != null)
        {
            GamePlayer.Instance.CanKuaFu = true;
        }
    }

	#region force

	/// <summary>
	/// Forwards UnionNetData from a successful creation to ForceManager.
	/// </summary>
	private void OnReceiveCreateUnion(System.Object netMsgObj)
	{
		UnionNetData netMsg = netMsgObj as UnionNetData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveCreateForceSucceed(netMsg);
		}
	}

	/// <summary>
	/// The same UnionNetData type as creation, but it goes to the force view entry point instead.
	/// </summary>
	private void OnReceiveEnterUnion(System.Object netMsgObj)
	{
		UnionNetData netMsg = netMsgObj as UnionNetData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveEnterForceView(netMsg);
		}
	}

	/// <summary>
	/// One reply name serves two screens. A nonzero CurForceUid means the player already has a
	/// force, so the list opens the hall; zero opens the list of forces to join.
	/// </summary>
	private void OnReceiveUnionList(System.Object netMsgObj)
	{
		UnionListData netMsg = netMsgObj as UnionListData;
		if(netMsg != null)
		{

			if(GamePlayer.Instance.GetForceManager().CurForceUid != 0)//已加入公会
			{
				GamePlayer.Instance.GetForceManager().OnReceiveEnterForceHall(netMsg);
			}
			else//查看棋子列表
			{
				GamePlayer.Instance.GetForceManager().OnReceiveShowJoinForceList(netMsg);
			}
		}
	}

	/// <summary>
	/// The LongData value is the uid of the force the player applied to, matching SendJoinUnion.
	/// </summary>
	private void OnReceiveExamineUnion(System.Object netMsgObj)
	{
		LongData netMsg = netMsgObj as LongData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveApplyJoinForce(netMsg.data);
		}
	}

	/// <summary>
	/// The full member list goes to ForceManager.OnReceiveUnionMember.
	/// </summary>
	private void OnReceiveUnionMember(System.Object netMsgObj)
	{
		UnionMemberListData netMsg = netMsgObj as UnionMemberListData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveUnionMember(netMsg);
		}
	}

	/// <summary>
	/// The notice text in StringData goes to the announcement handler.
	/// </summary>
	private void OnReceiveUnionNotice(System.Object netMsgObj)
	{
		StringData netMsg = netMsgObj as StringData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveChangeAnnoucement(netMsg.data);
		}
	}

	/// <summary>
	/// Pending applications arrive as UnionExamineListData.
	/// </summary>
	private void OnReceiveUnionExamineList(System.Object netMsgObj)
	{
		UnionExamineListData netMsg = netMsgObj as UnionExamineListData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveExamineList(netMsg);
		}
	}

	/// <summary>
	/// list holds the processed member ids and type is the decision: 1 for pass and 2 for reject,
	/// as built by SendReqUnionExamineMember.
	/// </summary>
	private void OnReceiveUnionExamineMember(System.Object netMsgObj)
	{
		UnionExamineData netMsg = netMsgObj as UnionExamineData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveExamineMember(netMsg.list,netMsg.type);
		}
	}

	/// <summary>
	/// The level-up reply carries no data that is used. Its arrival alone triggers
	/// OnReceiveForceLevelUp.
	/// </summary>
	private void OnReceiveUpgradeUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveForceLevelUp();
		}
	}

	/// <summary>
	/// Key and value of the donation reply, the donation type and amount as sent by
	/// SendDonateUnion, go straight to OnReceiveDonate.
	/// </summary>
	private void OnReceiveDonateUnion(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveDonate(netMsg.key,netMsg.value);
		}
	}

	/// <summary>
	/// Salary collection confirmation with no data read.
	/// </summary>
	private void OnReceiveSalaryUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveGetSalary();
		}
	}

	/// <summary>
	/// The worship reply's two ints go to OnReceieveAltar. The method name is spelled that way on
	/// ForceManager.
	/// </summary>
	private void OnReceiveWorshipUnion(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceieveAltar(netMsg.key,netMsg.value);
		}
	}

	/// <summary>
	/// The IntData value is forwarded to OnReceiveQuitForce.
	/// </summary>
	private void OnReceiveQuitUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveQuitForce(netMsg.data);
		}
	}

	/// <summary>
	/// Disband confirmation. No payload field is used.
	/// </summary>
	private void OnReceiveDisbandUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveDissolveForce();
		}
	}

	/// <summary>
	/// Impeach confirmation. No payload field is used.
	/// </summary>
	private void OnReceiveImpeachUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveImpeachSucceed();
		}
	}

	/// <summary>
	/// The value is the id of the removed member, as sent by SendKickUnion.
	/// </summary>
	private void OnReceiveKickUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveFireMember(netMsg.data);
		}
	}

	/// <summary>
	/// The value is the member id that leadership was passed to.
	/// </summary>
	private void OnReceiveDemiseUnion(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveDemiseMember(netMsg.data);
		}
	}

	/// <summary>
	/// value 1 selects promotion and any other value demotion, which matches the ifPomition
	/// argument of SendMinisterUnion. key is the member id.
	/// </summary>
	private void OnReceiveMinisterUnion(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			if(netMsg.value == 1)
			{
				GamePlayer.Instance.GetForceManager().OnReceivePromotionMember(netMsg.key);
			}
			else
			{
				GamePlayer.Instance.GetForceManager().OnReceiveDemotionMember(netMsg.key);
			}
		}
	}

	/// <summary>
	/// Clearing the worship cooldown is reported to ForceManager as an altar speed-up.
	/// </summary>
	private void OnReceiveUnionClearWorshipTime(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveAltarSpeedUp();
		}
	}

	/// <summary>
	/// UnionMemberInfoData for one member, requested by SendUnionMemberInfo.
	/// </summary>
	private void OnReceiveUnionMemberInfo(System.Object netMsgObj)
	{
		UnionMemberInfoData netMsg = netMsgObj as UnionMemberInfoData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveMemberInfo(netMsg);
		}
	}

	/// <summary>
	/// The LongData value goes to ForceManager.OnReceiveJoinUnion.
	/// </summary>
	private void OnReceiveJoinUnion(System.Object netMsgObj)
	{
		LongData netMsg = netMsgObj as LongData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveJoinUnion(netMsg.data);
		}
	}

	/// <summary>
	/// Key and value of the shop purchase go to OnReceiveExchangeItem, in the same order
	/// SendUnionBuyItem sent them.
	/// </summary>
	private void OnReceiveUnionBuyItem(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveExchangeItem(netMsg.key,netMsg.value);
		}
	}

	/// <summary>
	/// The remaining count for a force shop item is passed through as key and value.
	/// </summary>
	private void OnReceiveUnionBuyItemNum(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveUnionShopItemNum(netMsg.key,netMsg.value);
		}
	}

	/// <summary>
	/// The new contribution value is forwarded to ForceManager.
	/// </summary>
	private void OnReceiveUnionContribution(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveContributionChange(netMsg.data);
		}
	}

	/// <summary>
	/// Only the list field of UnionEventListData is passed on.
	/// </summary>
	private void OnReceiveUnionEventList(System.Object netMsgObj)
	{
		UnionEventListData netMsg = netMsgObj as UnionEventListData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveShowEmperorList(netMsg.list);
		}
	}

	/// <summary>
	/// cbMinister tells this player their own position changed. Both ints go to
	/// OnReceiveBeSetMinister.
	/// </summary>
	private void OnReceiveUnionBeSetMinister(System.Object netMsgObj)
	{
		DoubleIntData netMsg = netMsgObj as DoubleIntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveBeSetMinister(netMsg.key,netMsg.value);
		}
	}

	/// <summary>
	/// The IntData value is forwarded as the examine notification.
	/// </summary>
	private void OnReceiveUnionExamineNotify(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveExamineNotify(netMsg.data);
		}
	}

	/// <summary>
	/// The IntData value is passed to OnReceiveForceFaith.
	/// </summary>
	private void OnReceiveUnionFaith(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveForceFaith(netMsg.data);
		}
	}

	/// <summary>
	/// The boss-open reply triggers OnReceiveBossSummon with no data read.
	/// </summary>
	private void OnReceiveUnionBossOpen(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveBossSummon();
		}
	}

	/// <summary>
	/// BossData is treated as the damage ranking by ForceManager.
	/// </summary>
	private void OnReceiveUnionBossInfo(System.Object netMsgObj)
	{
		BossData netMsg = netMsgObj as BossData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveBossHarmRanking(netMsg); 
		}
	}

	/// <summary>
	/// The boss inspire value in the IntData is forwarded unchanged.
	/// </summary>
	private void OnReceiveUnionBossInspire(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveBossInspire(netMsg.data);
		}
	}

	/// <summary>
	/// Boss end. The IntData payload is not read.
	/// </summary>
	private void OnReceiveUnionBossDead(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().OnReceiveBossDead();
		}
	}

	/// <summary>
	/// The LongData value is the fashion uid to wear.
	/// </summary>
	public void OnReceiveFashionWear(System.Object netMsgObj)
	{
		LongData netMsg = netMsgObj as LongData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetFashionManager().WearFashion(netMsg.data);
		}
	}
	/// <summary>
	/// The IntData value is forwarded to UnloadFashion.
	/// </summary>
	public void OnReceiveFashionUnload(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetFashionManager().UnloadFashion(netMsg.data);
		}
	}

	/// <summary>
	/// Applies fashion additions, then updates, then deletions. Each list is skipped when null or
	/// empty.
	/// </summary>
	public void OnReceiveFashionUpdate(System.Object netMsgObj)
	{
		FashionsData netMsg = netMsgObj as FashionsData;
		if(netMsg != null)
		{
			UnityEngine.Debug.Log("OnReceiveFashionUpdate");
			if(netMsg.addList  != null && netMsg.addList .Count > 0)
			{
				GamePlayer.Instance.GetFashionManager().AddFashion(netMsg.addList);
			}
			if(netMsg.updateList != null && netMsg.updateList.Count > 0)
			{
				GamePlayer.Instance.GetFashionManager().UpdataFashion(netMsg.updateList);
			}
			if(netMsg.delList != null && netMsg.delList.Count > 0)
			{
				GamePlayer.Instance.GetFashionManager().DelFashion(netMsg.delList);
			}
		}
	}
	/// <summary>
	/// Stores the team on ForceFubenManager before raising ForceFuBenPlayerUpdate, so the event
	/// handlers read the new roster.
	/// </summary>
	private void OnReceiveForceFubenCreateTeam(object netMsgObj)
	{
		UnionPveData netMsg = netMsgObj as UnionPveData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.SetTeamData(netMsg);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFuBenPlayerUpdate);
		}
	}
	
	/// <summary>
	/// The chapter chosen by the team leader goes to CbLeaderSetUnion.
	/// </summary>
	private void OnReceiveForceFubenChangeChapter(object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.CbLeaderSetUnion(netMsg.data);
		}
	}
	
	/// <summary>
	/// The IntData value is stored as the remaining fight count.
	/// </summary>
	private void OnReceiveForceFubenFightNum(object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.SetLeftFightNum(netMsg.data);
		}
	}
	
	/// <summary>
	/// Registered for cbUnionPveReq, but the body is empty.
	/// </summary>
	private void OnReceiveForceFubenInvite(object netMsgObj)
	{
		
	}
	
	/// <summary>
	/// Reads netMsg.data directly and passes it to ReceiveExitTeamBack. Unlike most handlers, there
	/// is no null check on the cast result.
	/// </summary>
	private void OnReceiveForceFubenLeave(object netMsgObj)
	{
		IntData netMsg  = netMsgObj as IntData;
		GamePlayer.Instance.GetForceManager().ForceFubenManager.ReceiveExitTeamBack(netMsg.data);
	}
	
	/// <summary>
	/// Chapter data that follows a reUnionChapter request refreshes ForceFubenManager.
	/// </summary>
	private void OnReceiveUpdateForceFubenChapter(object netMsgObj)
	{
		UnionChapterData netMsg = netMsgObj as UnionChapterData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.RefreshChapterData(netMsg);
		}
	}

	/// <summary>
	/// The full spoil list replaces the manager's spoils through SetSpoil.
	/// </summary>
	private void OnReceiveForceFubenSpoils(System.Object netMsgObj)
	{
		UnionItemsData netMsg = netMsgObj as UnionItemsData;
		if(netMsg != null){
			GamePlayer.Instance.GetForceManager().ForceFubenManager.SetSpoil(netMsg);
		}
	}
	
	/// <summary>
	/// A single spoil item update for the requested item.
	/// </summary>
	private void OnReceiveForceFubenReqGetSpoil(System.Object netMsgObj)
	{
		UnionItemData netMsg = netMsgObj as UnionItemData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.UpdateSpoilItem(netMsg);
		}
	}
	
	/// <summary>
	/// Leaving the force instance takes the player back to the city scene. The payload is only
	/// checked for type.
	/// </summary>
	private void OnReceiveForceFubenExit(System.Object netMsgObj)
	{
		IntData netMsg = netMsgObj as IntData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetSceneManager().BackCityScene();
		}
	}
	
	/// <summary>
	/// A result of 4 returns early, so no result view is shown and m_startTime stays as it was.
	/// Otherwise the static ForceFBOverView.data is set before ShowView, so the view has its data
	/// when it opens, and the instance start time is cleared to 0.
	/// </summary>
	private void OnReceiveForceFubenOver(System.Object netMsgObj)
	{
		unionPveOverData netMsg = netMsgObj as unionPveOverData;
		if(netMsg != null)
		{
			if(netMsg.result == 4)
			{
				return;
			}
			ForceFBOverView.data = netMsg;
			GUIManager.Instance.ShowView<ForceFBOverView>();
			GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime = 0;
		}
	}
	
	/// <summary>
	/// Updates the spoil item first, then calls SuccessAssign. The same update runs for
	/// cbReqUnionItem, but only an assignment calls SuccessAssign.
	/// </summary>
	private void OnReceiveForceFubenAssignSpoil(System.Object netMsgObj)
	{
		UnionItemData netMsg = netMsgObj as UnionItemData;
		if(netMsg != null)
		{
			GamePlayer.Instance.GetForceManager().ForceFubenManager.UpdateSpoilItem(netMsg);
			GamePlayer.Instance.GetForceManager().ForceFubenManager.SuccessAssign();
		}
	}

    /// <summary>
    /// Passes the CharInfoData to PvpKuaFuPlayerInfoView through a forced logic event, with no null
    /// check before sending.
    /// </summary>
    public void OnReceiveKuafuPlayerInfo(object netMsgObj)
    {
        CharInfoData netMsg = netMsgObj as CharInfoData;
        LogicEventDispatcher.Instance.SendLogicEventForce<PvpKuaFuPlayerInfoView>(LogicEventType.PlayerInfoView_Req, netMsg);
    }

	#endregion
	/// <summary>
	/// Starts a PvE level by sending its id under "startPve".
	/// </summary>
	public void SendLevelID(int levelID)
	{
		IntData netMsg = new IntData();
		netMsg.data = levelID;
		NetworkManager.Instance.Send("startPve",netMsg);
	}

    /// <summary>
    /// Pairs heroList[i] with posList[i], taking the count from posList, so heroList must be at
    /// least as long. For example, heroes [11, 12] and positions [0, 3] send two entries: (11 at 0)
    /// and (12 at 3). Entries go into the pveTeam list.
    /// </summary>
    public void SendPveTeamData(List<long> heroList, List<int> posList)
    {
        TeamData netMsg = new TeamData();
		for (int i = 0; i < posList.Count; i++) {
			TeamData.TeamHeroData data = new TeamData.TeamHeroData();
			data.heroId = heroList[i];
			data.pos = posList[i];
			netMsg.pveTeam.Add(data);
		}
        NetworkManager.Instance.Send("setTeam",netMsg);
    }

    /// <summary>
    /// Same pairing as the PvE sender, but it fills the pvpTeam list and sends "setPvpTeam".
    /// </summary>
    public void SendPvpTeamData(List<long> heroList, List<int> posList)
    {
        TeamData netMsg = new TeamData();
        for(int i = 0; i < posList.Count; i++)
        {
            TeamData.TeamHeroData data = new TeamData.TeamHeroData();
            data.heroId = heroList[i];
            data.pos = posList[i];
            netMsg.pvpTeam.Add(data);
        }
        NetworkManager.Instance.Send("setPvpTeam", netMsg);
    }

    /// <summary>
    /// Builds its entries in the pvpTeam list of TeamData and sends them under "setKuafuTeam".
    /// </summary>
    public void SendKuaFuTeamData(List<long> heroList, List<int> posList)
    {
        
		TeamData netMsg = new TeamData();
        for(int i = 0; i < posList.Count; i++)
        {
            TeamData.TeamHeroData data = new TeamData.TeamHeroData();
            data.heroId = heroList[i];
            data.pos = posList[i];
            netMsg.pvpTeam.Add(data);
        }
        NetworkManager.Instance.Send("setKuafuTeam", netMsg);
    }

	/// <summary>
	/// The itentifyNum argument goes into the intenNum field. equipList is copied entry by entry
	/// into the message.
	/// </summary>
	public void SendEquipIntensify(long equipID,long heroID,int itentifyNum,List<long> equipList)
	{
		EquipOperateData netMsg = new EquipOperateData();
		netMsg.equipId = equipID;
		netMsg.heroId = heroID;
		netMsg.intenNum = itentifyNum;
		for(int i = 0 ; i < equipList.Count ; i ++){
			netMsg.equipList.Add(equipList[i]);		
		}
		NetworkManager.Instance.Send("intensifyEquip",netMsg);
	}

	/// <summary>
	/// identID sets identId on the same EquipOperateData used for strengthening. The reply is
	/// cbUpEquips.
	/// </summary>
	public void SendEquipIdentify(long equipID , long heroId ,int identID ,List<long> equipList)
	{
		EquipOperateData netMsg = new EquipOperateData ();
		netMsg.equipId = equipID;
		netMsg.heroId = heroId;
		netMsg.identId = identID;
		for (int i =0; i < equipList.Count; i ++){
			netMsg.equipList.Add(equipList[i]);
		}
		NetworkManager.Instance.Send("identifyEquip",netMsg);
	}

	/// <summary>
	/// inlayID is the gem slot and goes into itemPos. itemId is the gem item to inlay.
	/// </summary>
	public void SendEquipInlay(long equipID , long heroID , int inlayID ,long itemId)
	{
		EquipOperateData netMsg = new EquipOperateData ();
		netMsg.equipId = equipID;
		netMsg.heroId = heroID;
		netMsg.itemPos = inlayID;
		netMsg.itemId = itemId;
		NetworkManager.Instance.Send("inlayEquip" , netMsg);
	}
    /// <summary>
    /// Identifies the gem to remove by slot (itemPos) and template id (itemTempId).
    /// </summary>
    public void SendRemoveEquipGem(long equipID, long heroID, int itemPos, int itemTempID)
    {
        EquipOperateData netMsg = new EquipOperateData();
        netMsg.equipId = equipID;
        netMsg.heroId = heroID;
        netMsg.itemTempId = itemTempID;
        netMsg.itemPos = itemPos;
        NetworkManager.Instance.Send("removeEquipGem", netMsg);
    }

	/// <summary>
	/// Wears one piece. otherHeroId names a second hero involved in the move.
	/// </summary>
	public void SendEquipWear(long equipID ,long heroID,long otherHeroId)
	{
		EquipOperateData netMsg = new EquipOperateData ();
		netMsg.equipId = equipID;
		netMsg.heroId = heroID;
		netMsg.otherHeroId = otherHeroId;
		NetworkManager.Instance.Send("wearEquip",netMsg);
	}

	/// <summary>
	/// The equipment uids are copied into a LongDatas message. The reply is cbUnloadEquip.
	/// </summary>
	public void SendEquipUnload(List<long> equipIdList)
	{
		LongDatas netMsg = new LongDatas();
		for(int i=0;i<equipIdList.Count;i++)
		{
			netMsg.datas.Add(equipIdList[i]);
		}
		NetworkManager.Instance.Send("unloadEquip",netMsg);
	}

	/// <summary>
	/// Sends a whole equipment list for one hero under the same wearEquip request as the
	/// single-piece version, leaving equipId unset.
	/// </summary>
	public void SendHeroEquipsAll(long heroID ,List<long> equipList)
	{
		EquipOperateData netMsg = new EquipOperateData();
		netMsg.heroId = heroID;
		for(int i = 0 ;i < equipList.Count ; i ++)
		{
			netMsg.equipList.Add(equipList[i]);
		}
		NetworkManager.Instance.Send("wearEquip" , netMsg);
	}

	/// <summary>
	/// The same as SendHeroEquipsAll with otherHeroId also set, all under "wearEquip".
	/// </summary>
	public void SendHeroEquipsAllByOther(long heroID ,List<long> equipList ,long otherUid)
	{
		EquipOperateData netMsg = new EquipOperateData();
		netMsg.heroId = heroID;
		for(int i = 0 ;i < equipList.Count ; i ++)
		{
			netMsg.equipList.Add(equipList[i]);
		}
		netMsg.otherHeroId = otherUid;
		NetworkManager.Instance.Send("wearEquip" , netMsg);
	}
	/// <summary>
	/// itemTempID becomes washTempId, and protectList holds the int entries protected from this
	/// wash.
	/// </summary>
	public void SendWashEquip(long equipID,int itemTempID,List<int> protectList)
	{
		EquipWashOpData netMsg = new EquipWashOpData();
		netMsg.equipId = equipID;
		netMsg.washTempId = itemTempID;
		for(int i = 0 ; i < protectList.Count ; i ++)
		{
			netMsg.protectList.Add(protectList[i]);
		}
		NetworkManager.Instance.Send("washEquip" ,netMsg);
	}

	/// <summary>
	/// Keeps the wash result for the given equipment uid. It shares the cbUpEquips reply with the
	/// other equipment operations.
	/// </summary>
	public void SendSetWashEquip(long equipUid)
	{
		LongData netMsg = new LongData();
		netMsg.data = equipUid;
		NetworkManager.Instance.Send("setWashEquip",netMsg);
	}

	/// <summary>
	/// Discards the pending wash for the equipment uid, again answered through cbUpEquips.
	/// </summary>
	public void SendResetWashEquip(long equipUid)
	{
		LongData netMsg = new LongData();
		netMsg.data = equipUid;
		NetworkManager.Instance.Send("resetWashEquip",netMsg);
	}

    /// <summary>
    /// Sends the equipment uid as key and the gem slot as value. The same pair returns in
    /// cbGemEquipFusion.
    /// </summary>
    public void SendEquipGemFusion(long equipUid, int gemPos)
    {
        LongIntData netMsg = new LongIntData();
        netMsg.key = equipUid;
        netMsg.value = gemPos;
        NetworkManager.Instance.Send("gemEquipFusion", netMsg);
    }

    /// <summary>
    /// All material uids are added in one AddRange call.
    /// </summary>
    public void SendEquipRefine(long equipUid, List<long> matList)
    {
        EquipRefineData netMsg = new EquipRefineData();
        netMsg.equipId = equipUid;
        netMsg.equipList.AddRange(matList);
        NetworkManager.Instance.Send("refineEquip", netMsg);
    }

	/// <summary>
	/// heroLevel is the target level. The reply cbUpHero plays a sound and updates the level.
	/// </summary>
	public void SendUpHero(long heroUid,int heroLevel)
	{
		HeroUpData netMsg = new HeroUpData();
		netMsg.heroId = heroUid;
		netMsg.lv = heroLevel;
		NetworkManager.Instance.Send("upHero",netMsg);
	}

    /// <summary>
    /// Star-up sends the hero uid and one equipment uid in HeroStarUpData.
    /// </summary>
    public void SendStarHero(long heroUid, long equipId)
    {
        HeroStarUpData netMsg = new HeroStarUpData();
        netMsg.heroId = heroUid;
        netMsg.equipId = equipId;
        NetworkManager.Instance.Send("starHero", netMsg);
    }

	/// <summary>
	/// times is the number of purchases in one request. The reply carries the new remaining count
	/// and free timers.
	/// </summary>
	public void SendBuyHero(int times)
	{
		IntData netMsg = new IntData();
		netMsg.data = times;
		NetworkManager.Instance.Send("buyHeros" , netMsg);
	}

	/// <summary>
	/// Free pulls use a separate request, and the reply updates only buyFreeTime on GamePlayer.
	/// </summary>
	public void SendFreeHero(int times)
	{
		IntData netMsg = new IntData();
		netMsg.data = times;
		NetworkManager.Instance.Send("freeHero" , netMsg);
	}

	/// <summary>
	/// The payload is a constant 1. The reply is the cbSucc marquee confirmation.
	/// </summary>
	public void SendShowMarqueesInfo()
	{
		IntData netMsg = new IntData();
		netMsg.data = 1;
		NetworkManager.Instance.Send("sendMarquees" , netMsg);
	}

	/// <summary>
	/// The chapter number whose award is claimed. The reply echoes it to PveLevelManager.
	/// </summary>
	public void SendChapterAwardReceive(int chapter)
	{
		IntData netMsg = new IntData();
		netMsg.data = chapter;
		NetworkManager.Instance.Send("chapterAward",netMsg);
	}

	/// <summary>
	/// index is the soul-shop entry and num the count. They come back as the key and value of
	/// cbSoulEx.
	/// </summary>
	public void SendSoulExchange(int index, int num){
		DoubleIntData netMsg = new DoubleIntData();
		netMsg.key = index;
		netMsg.value = num;
		NetworkManager.Instance.Send ("soulExchange", netMsg);
	}

    /// <summary>
    /// Sends an empty EquipsData under "equipHero". The reply that follows is cbHeroEquip through
    /// the hero equipment handler.
    /// </summary>
    public void ReqEquipList()
    {
		EquipsData netMsg = new EquipsData();
        Debuger.Log("ReqEquipList...");
        NetworkManager.Instance.Send("equipHero",netMsg);
    }

    /// <summary>
    /// The task id goes under "acceptTask". The reply is the shared cbUpTasks list update.
    /// </summary>
    public void ReqAcceptTask(int id)
    {
        Debuger.Log("ReqAcceptTask: " + id);
        IntData netMsg = new IntData();
        netMsg.data = id;
        NetworkManager.Instance.Send("acceptTask", netMsg);
    }

    /// <summary>
    /// Sends "finishTask" only when the task id exists in TaskDescContainer. For task types 3 and 4
    /// it first sets the static Task.m_EnergyGet from the rewards. The scan stops at the first
    /// energy entry, and without one the static is left unchanged.
    /// </summary>
    public void ReqFinishTask(int id)
    {
        IntData netMsg = new IntData();
        netMsg.data = id;

		TaskDesc taskDesc = DataManager.Instance.TaskDescContainer.GetData(id);
		if (taskDesc != null)
		{
			if (taskDesc.m_type == 3 || taskDesc.m_type == 4)
			{
				string[] rewardStrArr;
				if (taskDesc.m_type == 2)
				{
					rewardStrArr = UIHelper.GetDailyTaskReward(taskDesc.m_id);
				}
				else
				{
					rewardStrArr = taskDesc.m_reward;
				}
				
				for (int i = 0; i < rewardStrArr.Length ; i ++ )
				{
					// Each reward string is read with XmlHelper: field 2 is the ICON_TYPE and, for
					// energy rewards, field 3 is the amount.
					ICON_TYPE e = (ICON_TYPE)XmlHelper.GetIntValue(rewardStrArr[i],2);
					if(e == ICON_TYPE.Tili)
					{
						string rewardStr = rewardStrArr[i];
						int energy = XmlHelper.GetIntValue(rewardStr,3);
						// Energy gain is capped at the VIP maximum. With a maximum of 120, current
						// energy 100 and a reward of 30, m_EnergyGet becomes 20; with a reward of
						// 10 it stays 10.
						if(GamePlayer.Instance.Energy + energy > DataManager.Instance.VipDescContainer.GetMaxTili(GamePlayer.Instance.Vip))
						{
							Task.m_EnergyGet = DataManager.Instance.VipDescContainer.GetMaxTili(GamePlayer.Instance.Vip) - GamePlayer.Instance.Energy;
						}else
						{
							Task.m_EnergyGet = energy;
						}
						break;
					}
					else if (e == ICON_TYPE.MaxTili)
					{
						Task.m_EnergyGet = DataManager.Instance.VipDescContainer.GetMaxTili(GamePlayer.Instance.Vip) - GamePlayer.Instance.Energy;
						break;
					}
				}
			}

	        NetworkManager.Instance.Send("finishTask", netMsg);
		}
    }

    /// <summary>
    /// The achievement id goes under "awardAchievement". The reply cbAchievementAward also drives
    /// the platform achievement submission.
    /// </summary>
    public void ReFinishAchieve(int id)
    {
        Debuger.Log("ReFinishAchieve:" + id);
        IntData intData = new IntData();
        intData.data = id;
        NetworkManager.Instance.Send("awardAchievement", intData);
    }

    /// <summary>
    /// The task id goes under "changeTaskState", which is also answered with cbUpTasks.
    /// </summary>
    public void ReqChangeTaskState(int id)
    {
        Debuger.Log("ReqChangeTaskState: " + id);
        IntData netMsg = new IntData();
        netMsg.data = id;
        NetworkManager.Instance.Send("changeTaskState", netMsg);
    }

    /// <summary>
    /// The constant 1 is only a placeholder payload for opening the friend list.
    /// </summary>
    public void ReqFriendsData()
    {
		IntData netMsg = new IntData();
		netMsg.data = 1;
        NetworkManager.Instance.Send("enterFriend",netMsg);
    }

    /// <summary>
    /// Copies the int ids into an IntListData and sends them under "sendRequest".
    /// </summary>
    public void ReqAddFriends(List<int> requestList)
    {
		IntListData netMsg = new IntListData();
        for(int i = 0; i < requestList.Count; i++)
        {
            netMsg.list.Add(requestList[i]);
        }
        NetworkManager.Instance.Send("sendRequest", netMsg);
    }

    /// <summary>
    /// The name is trimmed of surrounding whitespace before sending. A null name throws when Trim
    /// is called.
    /// </summary>
    public void ReqSearchPlayerByName(string name)
    {
		StringData netMsg = new StringData();
        netMsg.data = name.Trim();
        NetworkManager.Instance.Send("strangerInfo", netMsg);
    }

    /// <summary>
    /// The mail id goes under "mailSpecificInfo". The answer comes back as cbMailUp.
    /// </summary>
    public void ReqMailDetailInfo(long mailID)
    {
		LongData netMsg = new LongData();
        netMsg.data = mailID;
        NetworkManager.Instance.Send("mailSpecificInfo", netMsg);
    }

    /// <summary>
    /// The mail ids to delete are copied into a LongDatas message.
    /// </summary>
    public void ReqDeleteMail(List<long> list)
    {
        LongDatas netMsg = new LongDatas();
        for (int i = 0; i < list.Count; i++)
        {
            netMsg.datas.Add(list[i]);
        }
        NetworkManager.Instance.Send("deleteMail",netMsg);
    }

    /// <summary>
    /// Mail ids whose rewards are collected, sent under "getGameReward".
    /// </summary>
    public void ReqGetMailItem(List<long> getList)
    {
		LongDatas netMsg = new LongDatas();
        foreach(var GUID in getList)
        {
            netMsg.datas.Add(GUID);
        }
        NetworkManager.Instance.Send("getGameReward",netMsg);
    }

    /// <summary>
    /// The skill is identified by its template id. The reply activates it on the client only if the
    /// hero does not hold it yet.
    /// </summary>
    public void SendSkillActivate(long heroUiD, int skillTempId)
    {
        HeroSkillOpData netMsg = new HeroSkillOpData();
        netMsg.heroId = heroUiD;
        netMsg.skillId = skillTempId;
        NetworkManager.Instance.Send("activeSkill", netMsg);
    }

    /// <summary>
    /// successRate is sent as succRate with the request. The server answers with either cbUpSkillS
    /// or cbUpSkillF.
    /// </summary>
    public void SendSkillLevelUp(long heroUiD, int skillTempId,int successRate)
    {
        HeroSkillOpData netMsg = new HeroSkillOpData();
        netMsg.heroId = heroUiD;
        netMsg.skillId = skillTempId;
        netMsg.succRate = successRate;
        NetworkManager.Instance.Send("upSkill", netMsg);
    }

    /// <summary>
    /// Resets one skill of one hero. The client applies it only if the skill is already in
    /// SkillData.
    /// </summary>
    public void SendSkillReset(long heroUiD, int skillTempId)
    {
        HeroSkillOpData netMsg = new HeroSkillOpData();
        netMsg.heroId = heroUiD;
        netMsg.skillId = skillTempId;
        NetworkManager.Instance.Send("resetSkill", netMsg);
    }

	/// <summary>
	/// The parameter is named heroId but is sent as the IntData value for "activeBeauty".
	/// </summary>
	public void SendActiveBeauty(int heroId)
	{
		IntData netMsg = new IntData();
		netMsg.data = heroId;
		NetworkManager.Instance.Send("activeBeauty",netMsg);

	}

	/// <summary>
	/// The beauty id to inspire. The reply stores it on GamePlayer.
	/// </summary>
	public void SendInspireBeauty(int id)
	{
		IntData netMsg = new IntData();
		netMsg.data = id;
		NetworkManager.Instance.Send("inspireBeauty",netMsg);
	}

	/// <summary>
	/// id is the beauty and times the count of love actions in one request.
	/// </summary>
	public void SendLoveBeauty(int id,int times)
	{
		BeautyLoveOpData netMsg = new BeautyLoveOpData();
		netMsg.id = id;
		netMsg.cnt = times;
		NetworkManager.Instance.Send("loveBeauty",netMsg);
	}

	/// <summary>
	/// The beauty id to break through. The reply returns it with the new break level.
	/// </summary>
	public void SendBreakBeauty(int id)
	{
		IntData netMsg = new IntData();
		netMsg.data = id;
		NetworkManager.Instance.Send("breakBeauty",netMsg);
	}

    /// <summary>
    /// skillTempId is placed in innId. The client applies the reply only if the innate skill is not
    /// yet owned.
    /// </summary>
    public void SendInnateSkillActivate(long heroUiD, int skillTempId)
    {
        HeroInnOpData netMsg = new HeroInnOpData();
        netMsg.heroId = heroUiD;
        netMsg.innId = skillTempId;
        NetworkManager.Instance.Send("activeInnate", netMsg);
    }

    /// <summary>
    /// Level-up request for an owned innate skill, identified by hero uid and innId.
    /// </summary>
    public void SendInnateSkillLevelUp(long heroUid, int skillTempId)
    {
        HeroInnOpData netMsg = new HeroInnOpData();
        netMsg.heroId = heroUid;
        netMsg.innId = skillTempId;
        NetworkManager.Instance.Send("upInnate", netMsg);
    }

    /// <summary>
    /// Reset request with the same two identifiers as the level-up request.
    /// </summary>
    public void SendInnateSkillReset(long heroUid, int skillTempId)
    {
        HeroInnOpData netMsg = new HeroInnOpData();
        netMsg.heroId = heroUid;
        netMsg.innId = skillTempId;
        NetworkManager.Instance.Send("resetInnate", netMsg);
    }

	/// <summary>
	/// replaceId goes in obInnId. Passing 0 means no skill is replaced, which the reply handler
	/// treats as "skip the replacement check".
	/// </summary>
	public void SendInnateSkillPack(long heroUid, int skillTempId,int replaceId)
	{
		HeroInnOpData netMsg = new HeroInnOpData();
		netMsg.heroId = heroUid;
		netMsg.innId = skillTempId;
		netMsg.obInnId = replaceId;
		NetworkManager.Instance.Send("packInnate", netMsg);
	}

	/// <summary>
	/// Unequip request. The reply is applied only to a skill that is both owned and currently
	/// equipped.
	/// </summary>
	public void SendInnateSkillOff(long heroUid, int skillTempId)
	{
		HeroInnOpData netMsg = new HeroInnOpData();
		netMsg.heroId = heroUid;
		netMsg.innId = skillTempId;
		NetworkManager.Instance.Send("offInnate", netMsg);
	}

    /// <summary>
    /// Each id in idList is copied into GemFusionData.dataList.
    /// </summary>
    public void SendGemFusion(List<int> idList)
    {
		GemFusionData netMsg = new GemFusionData();
        for(int i = 0; i < idList.Count; i++)
        {
            netMsg.dataList.Add(idList[i]);
        }
        NetworkManager.Instance.Send("gemFusion", netMsg);
    }

	/// <summary>
	/// The template id and the count become key and value of a DoubleIntData.
	/// </summary>
	public void SendItemFusion(int tempId , int num)
	{
		DoubleIntData netMsg = new DoubleIntData ();
		netMsg.key = tempId;
		netMsg.value = num;
		NetworkManager.Instance.Send("itemFusion", netMsg);
	}

	/// <summary>
	/// The title id goes in the IntData. The reply returns it in the value half of a DoubleIntData.
	/// </summary>
	public void SendWearTitle(int titleId)
	{
		IntData netMsg = new IntData();
		netMsg.data = titleId;
		NetworkManager.Instance.Send("wearTitle", netMsg);
	}

	/// <summary>
	/// The request name "takeoffTitle" pairs with the reply name cbTakeOffTitle.
	/// </summary>
	public void SendUnloadTitle(int titleId)
	{
		IntData netMsg = new IntData ();
		netMsg.data = titleId;
		NetworkManager.Instance.Send("takeoffTitle", netMsg);

	}
	
	/// <summary>
	/// The hero uid to awaken. The reply returns the same uid.
	/// </summary>
	public void SendAwaken(long heroUid)
	{
		LongData netMsg = new LongData ();
		netMsg.data = heroUid;
		NetworkManager.Instance.Send ("awokeHero", netMsg);
	}

	/// <summary>
	/// The int is sent under "upCharLv", which is paired with cbUpCharLv in OnLoad.
	/// </summary>
	public void SendLvUp(int data)
	{
		IntData netMsg = new IntData();
		netMsg.data = data;
		NetworkManager.Instance.Send("upCharLv", netMsg);
	}

    /// <summary>
    /// Uses an item by template id (key field) and count, targeting a hero uid.
    /// </summary>
    public void SendItemUseByTempID(int tempId, int num, long heroUid)
    {
        ItemUseData netMsg = new ItemUseData();
        netMsg.key = tempId;
        netMsg.num = num;
        netMsg.heroId = heroUid;
        NetworkManager.Instance.Send("useItem", netMsg);
    }

    /// <summary>
    /// Uses a specific item by uid (itemKey field) under "useItemByKey". Both use requests share
    /// the reply cbUseItem.
    /// </summary>
    public void SendItemUseByUid(long Uid, int num, long heroUid)
    {
        ItemUseData netMsg = new ItemUseData();
        netMsg.itemKey = Uid;
        netMsg.num = num;
        netMsg.heroId = heroUid;
        NetworkManager.Instance.Send("useItemByKey", netMsg);
    }

	/// <summary>
	/// Sends the guide ids in idList under "openGuide", which pairs with cbGuide.
	/// </summary>
	public void TriggerGuideList(List<int> idList)
	{
		GuideData netMsg = new GuideData();
		for(int i = 0; i < idList.Count; i++)
		{
			netMsg.guideList.Add(idList[i]);
		}
		NetworkManager.Instance.Send("openGuide",netMsg);
	}

	/// <summary>
	/// The equipment uids for an advancement attempt. The reply arrives as an Equip_Advanced event.
	/// </summary>
	public void SendAdvancedEquip(List<long> uidList)
	{
		EquipAdvancedData netMsg = new EquipAdvancedData();
		for(int i = 0; i < uidList.Count; i++)
		{
			netMsg.equipList.Add(uidList[i]);
		}

		NetworkManager.Instance.Send("advancedEquip",netMsg);
	}

	/// <summary>
	/// A true flag sends 1 and a false flag sends -1, never 0.
	/// </summary>
	public void SendSaveEquip(bool ifSucceed)
	{
		IntData netMsg = new IntData();
		if(ifSucceed)
		{
			netMsg.data = 1;
		}else
		{
			netMsg.data = -1;
		}
		NetworkManager.Instance.Send("advSaveEquip",netMsg);
	}

	/// <summary>
	/// Constant payload 1. Recommendations arrive as cbPushFrineds.
	/// </summary>
	public void ReqRecommendFriends()
	{
		IntData netMsg = new IntData();
		netMsg.data = 1;
		NetworkManager.Instance.Send("pushFriendList",netMsg);
	}

    /// <summary>
    /// cid and the equipment id identify whose item to show. The answer becomes an Equip_Detail
    /// event.
    /// </summary>
    public void ReqEquipDetailInfo(int cid, long eid)
    {
        EquipShowData netMsg = new EquipShowData();
        netMsg.cid = cid;
        netMsg.equipId = eid;
        NetworkManager.Instance.Send("getEquip", netMsg);
    }

    /// <summary>
    /// The soul uid and count to decompose. The reply is only logged.
    /// </summary>
    public void ReqDecomposeSoul(long uid, int num)
    {
        LongIntData netMsg = new LongIntData();
        netMsg.key = uid;
        netMsg.value = num;
        NetworkManager.Instance.Send("decomposeSoul", netMsg);
    }

	/// <summary>
	/// Claims the first-recharge award with the placeholder value 1.
	/// </summary>
	public void GetFirstRechargeAward()
	{
        IntData netMsg = new IntData();
		netMsg.data = 1;
		NetworkManager.Instance.Send("firstRech",netMsg);
	}

	/// <summary>
	/// The VIP level whose award is claimed. It is appended to VipAwardList when the reply arrives.
	/// </summary>
	public void GetVipAward(int vip)
	{
		IntData netMsg = new IntData();
		netMsg.data = vip;
		NetworkManager.Instance.Send("vipAward",netMsg);
	}

	/// <summary>
	/// The first uid goes in key and the second in value of a DoubleLongData.
	/// </summary>
	public void SendInheritHero(long inheritUid, long beInheritedUid)
	{
		DoubleLongData netData = new DoubleLongData();
		netData.key = inheritUid;
		netData.value = beInheritedUid;
		NetworkManager.Instance.Send("inheritHero",netData);
	}

	#region force
	/// <summary>
	/// simpleName is sent as the shortName field alongside the full name and type.
	/// </summary>
	public void SendCreateUnion(int type , string name , string simpleName)
	{
		UnionCreateNetData netData = new UnionCreateNetData();
		netData.type = type;
		netData.name = name;
		netData.shortName = simpleName;
		NetworkManager.Instance.Send("createUnion",netData);
	}

	/// <summary>
	/// Opens the force view. The payload value 1 is fixed, and the reply carries the full
	/// UnionNetData.
	/// </summary>
	public void SendEnterUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("enterUnion",netData);
	}

	/// <summary>
	/// The reply to this request is handled by OnReceiveUnionList, which opens the hall or the join
	/// list depending on CurForceUid.
	/// </summary>
	public void SendReqUnionList()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionList",netData);
	}

	/// <summary>
	/// Applies to join the force with this uid under "examineUnion". The apply reply echoes the
	/// uid.
	/// </summary>
	public void SendJoinUnion(long uid)
	{
		LongData netData = new LongData();
		netData.data = uid;
		NetworkManager.Instance.Send("examineUnion",netData);
	}

	/// <summary>
	/// Fixed payload 1. The reply is UnionMemberListData.
	/// </summary>
	public void SendUnionMemberList()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionMember",netData);
	}

	/// <summary>
	/// An empty notice is replaced by a single space, so the message never carries an empty string.
	/// A null argument is not equal to string.Empty and is sent as null.
	/// </summary>
	public void SendChangeUnionNotice(string str)
	{
		StringData netData = new StringData();
		if(str == string.Empty)
		{
			str = " ";
		}
		netData.data = str;
		NetworkManager.Instance.Send("unionNotice",netData);
	}

	/// <summary>
	/// Requests the pending application list with the fixed payload 1.
	/// </summary>
	public void SendReqUnionExamineList()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("examineList",netData);
	}

	/// <summary>
	/// Copies the member ids and encodes the decision as type 1 for pass and 2 for reject. The
	/// reply echoes both back to ForceManager.
	/// </summary>
	public void SendReqUnionExamineMember(List<int> cid , bool ifPass)
	{
		UnionExamineData netData = new UnionExamineData();
		netData.list.AddRange(cid);
		if(ifPass)
		{
			netData.type = 1;
		}else{
			netData.type = 2;
		}
		NetworkManager.Instance.Send("examineMember",netData);
	}

	/// <summary>
	/// Fixed payload 1. Success arrives as cbUpUnion with no data used.
	/// </summary>
	public void SendUpgradeUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("upUnion",netData);
	}

	/// <summary>
	/// type and num go out as key and value. The reply returns the pair to OnReceiveDonate.
	/// </summary>
	public void SendDonateUnion(int type,int num)
	{
		DoubleIntData netData = new DoubleIntData();
		netData.key = type;
		netData.value = num;
		NetworkManager.Instance.Send("donateUnion",netData);
	}

	/// <summary>
	/// Claims the salary with the fixed payload 1.
	/// </summary>
	public void SendSalaryUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("salaryUnion",netData);
	}

	/// <summary>
	/// Sends the worship request under "worshipUnion". The reply returns two ints to
	/// OnReceieveAltar.
	/// </summary>
	public void SendAltarUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("worshipUnion",netData);
	}

	/// <summary>
	/// Fixed payload 1. The reply value is forwarded to OnReceiveQuitForce.
	/// </summary>
	public void SendQuitUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("quitUnion",netData);
	}

	/// <summary>
	/// The disband request carries only the fixed value 1.
	/// </summary>
	public void SendDisbandUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("disbandUnion",netData);
	}

	/// <summary>
	/// The impeach request carries only the fixed value 1.
	/// </summary>
	public void SendImpeachUnion()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("impeachUnion",netData);
	}

	/// <summary>
	/// The member id to remove, echoed back in cbKickUnion.
	/// </summary>
	public void SendKickUnion(int cid)
	{
		IntData netData = new IntData();
		netData.data = cid;
		NetworkManager.Instance.Send("kickUnion",netData);
	}

	/// <summary>
	/// The member id that receives leadership.
	/// </summary>
	public void SendDemiseUnion(int cid)
	{
		IntData netData = new IntData();
		netData.data = cid;
		NetworkManager.Instance.Send("demiseUnion",netData);
	}

	/// <summary>
	/// ifPomition travels as the value half. The reply handler treats 1 as promotion and any other
	/// value as demotion of member cid.
	/// </summary>
	public void SendMinisterUnion(int cid , int ifPomition)
	{
		DoubleIntData netData = new DoubleIntData();
		netData.key = cid;
		netData.value = ifPomition;
		NetworkManager.Instance.Send("ministerUnion",netData);
	}
	
	/// <summary>
	/// Clears the worship cooldown. The reply is reported as an altar speed-up.
	/// </summary>
	public void SendClearUnionWorShipTime()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("clearWorshipUnion",netData);
	}

	/// <summary>
	/// The member id whose details are requested.
	/// </summary>
	public void SendUnionMemberInfo(int cid)
	{
		IntData netData = new IntData();
		netData.data = cid;
		NetworkManager.Instance.Send("memberInfoUnion",netData);
	}

	/// <summary>
	/// The shop item id and count. The reply pairs them the same way.
	/// </summary>
	public void SendUnionBuyItem(int id , int num)
	{
		DoubleIntData netData = new DoubleIntData();
		netData.key = id;
		netData.value = num;
		NetworkManager.Instance.Send ("buyShopUnion", netData);
	}

	/// <summary>
	/// Requests the force event list. Its reply goes to OnReceiveShowEmperorList.
	/// </summary>
	public void SendUnionEventList()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionEventList", netData);
	}

	/// <summary>
	/// Fixed payload 1, answered by cbUnionFaith with an int value.
	/// </summary>
	public void SendUnionFaith()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionFaith",netData);
	}

	/// <summary>
	/// Opens the force boss. The reply calls OnReceiveBossSummon.
	/// </summary>
	public void SendUnionBossOpen()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("openUnionBoss",netData);
	}

	/// <summary>
	/// Requests the boss damage ranking as BossData.
	/// </summary>
	public void SendUnionBossInfo()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionBossInfo",netData);
	}

	/// <summary>
	/// The request name is "unionBossWorship" and the reply arrives through cbUnionBossWorship as a
	/// boss inspire.
	/// </summary>
	public void SendUnionBossInspire()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionBossWorship",netData);
	}

	/// <summary>
	/// Entering the force instance is answered with cbUnionPveTeam, the same reply as join and
	/// kick.
	/// </summary>
	public void ReqEnterForceFubenPve()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionPveEnter",netData);
	}
	
	/// <summary>
	/// The chapter number chosen. The reply goes to CbLeaderSetUnion.
	/// </summary>
	public void ReqSetForceFubenChapter(int chapter)
	{
		IntData netData = new IntData();
		netData.data = chapter;
		NetworkManager.Instance.Send("selUnionChap",netData);
	}
	
	/// <summary>
	/// Starts the fight for a chapter under "openUnionPve", which OnLoad pairs with cbEnterScene.
	/// </summary>
	public void ReqStartFightForceFuben(int chapter)
	{
		IntData netData = new IntData();
		netData.data = chapter;
		NetworkManager.Instance.Send("openUnionPve",netData);
	}
	
	/// <summary>
	/// Joins the team led by member cid. The roster returns through cbUnionPveTeam.
	/// </summary>
	public void ReqJoinForceFubenTeam(int cid)
	{
		IntData netData = new IntData();
		netData.data = cid;
		NetworkManager.Instance.Send("unionPveJoin",netData);
	}
	
	/// <summary>
	/// Sends the invite request with the fixed payload 1.
	/// </summary>
	public void ReqInviteForceFuben()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionPveReq",netData);
	}
	
	/// <summary>
	/// Kicks member cid. The updated team returns through cbUnionPveTeam.
	/// </summary>
	public void ReqKickForceFubenMember(int cid)
	{
		IntData netData = new IntData();
		netData.data = cid;
		NetworkManager.Instance.Send("unionPveKick",netData);
	}
	
	/// <summary>
	/// The reply cbUnionPveLeave is handled by OnReceiveForceFubenLeave.
	/// </summary>
	public void ReqLeaveForceFuben()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionPveLeave",netData);
	}
	
	/// <summary>
	/// Resets a chapter. The refreshed chapter arrives as cbUnionChapter.
	/// </summary>
	public void ReqResetForceFuben(int chapter)
	{
		IntData netData = new IntData();
		netData.data = chapter;
		NetworkManager.Instance.Send("reUnionChapter",netData);
	}
	
	/// <summary>
	/// Requests the spoil list with the fixed payload 1.
	/// </summary>
	public void ReqForceFubenSpoils()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionItems",netData);
	}
	
	/// <summary>
	/// type and tempId go out as key and value. The answer is a single UnionItemData.
	/// </summary>
	public void ReqGetForceFubenSpoil(int type , int tempId)
	{
		DoubleIntData netData = new DoubleIntData();
		netData.key = type;
		netData.value = tempId;
		NetworkManager.Instance.Send("reqUnionItem",netData);
	}
	
	/// <summary>
	/// Assigns a spoil to member cid. tempId goes in itemId, and the reply also calls
	/// SuccessAssign.
	/// </summary>
	public void ReqAssignForceFubenSpoil(int cid, int type , int tempId)
	{
		UnionItemAllotData netData = new UnionItemAllotData();
		netData.cid = cid;
		netData.itemId = tempId;
		netData.type = type;
		NetworkManager.Instance.Send("allotUnionItem", netData);
	}
	
	/// <summary>
	/// The reply to this request sends the player back to the city scene.
	/// </summary>
	public void ReqForcefubenExit()
	{
		IntData netData = new IntData();
		netData.data = 1;
		NetworkManager.Instance.Send("unionPveExit",netData);
	}

    /// <summary>
    /// Identifies a cross-server player by server id (key) and member id (value). The reply opens
    /// the cross-server info view.
    /// </summary>
    public void ReqKuaFuPlayerInfo(int serverId, int cid)
    {
        DoubleIntData netData = new DoubleIntData();
        netData.key = serverId;
        netData.value = cid;
        NetworkManager.Instance.Send("kfPvpCharInfo", netData);
    }
	#endregion

    #region talent
    /// <summary>
    /// The three talent-operation senders share "opTalent" and differ only in opType. The
    /// SkillActive reply is the only one whose handler reads talentId.
    /// </summary>
    public void SendTalentSkillActive(long heroUid, int talentId, int skillId)
    {
        TalentOpData netMsg = new TalentOpData();
        netMsg.opType = (int)TalentOp.SkillActive;
        netMsg.heroId = heroUid;
        netMsg.talentId = talentId;
        netMsg.targetId = skillId;
        NetworkManager.Instance.Send("opTalent", netMsg);
    }

    /// <summary>
    /// The attribute id goes in targetId, and opType is AttrActive.
    /// </summary>
    public void SendTalentAttrActive(long heroUid, int talentId, int attrId)
    {
        TalentOpData netMsg = new TalentOpData();
        netMsg.opType = (int)TalentOp.AttrActive;
        netMsg.heroId = heroUid;
        netMsg.talentId = talentId;
        netMsg.targetId = attrId;
        NetworkManager.Instance.Send("opTalent", netMsg);
    }

    /// <summary>
    /// Identical in shape to attribute activation but with opType AttrUpgrade.
    /// </summary>
    public void SendTalentAttrUpgrade(long heroUid, int talentId, int attrId)
    {
        TalentOpData netMsg = new TalentOpData();
        netMsg.opType = (int)TalentOp.AttrUpgrade;
        netMsg.heroId = heroUid;
        netMsg.talentId = talentId;
        netMsg.targetId = attrId;
        NetworkManager.Instance.Send("opTalent", netMsg);
    }

    /// <summary>
    /// Resets all talents of the hero uid. The reply returns the uid in a LongData.
    /// </summary>
    public void SendTalentReset(long heroUid)
    {
        LongData netMsg = new LongData();
        netMsg.data = heroUid;
        NetworkManager.Instance.Send("resetTalent", netMsg);
    }
    #endregion
}
