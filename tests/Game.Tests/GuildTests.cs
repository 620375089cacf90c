using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild's jobs, from the city's guild button.</summary>
    public class GuildTests : ClientTest
    {
        [Fact]
        public void CreateOrJoinAGuild()
        {
            EnterCity("guild_create.json");
            OpenGuild();
            Tap("ForceCreateView/Init/Btn_Join");
            RunUntil(() => Labels("ForceCreateView").Contains("Red Banner"));
            Assert.Contains("5/25", Labels("ForceCreateView"));
            Tap("ForceCreateView/ForceList/Scroll View/Grid/template(Clone)/Btn_Apply");
            Assert.Contains("data=501", WaitRequest("examineUnion"));

            Tap("ForceCreateView/ForceList/Btn_Exit");
            Tap("ForceCreateView/Init/Btn_Create");
            Assert.True(UICamera.Type("ForceCreateView/Create/Input_Name", "Stone Wall"));
            Assert.True(UICamera.Type("ForceCreateView/Create/Input_SimpleName", "SW"));
            // 10000 coins found a plain guild; the player has 5000.
            Tap("ForceCreateView/Create/Btn_NormalBuild");
            Assert.Contains("Not enough gold.", Labels("PopView"));
            Assert.Empty(Requests("createUnion"));

            Tap("ForceCreateView/Create/Btn_GoldBuild");
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("type=2, name=StoneWall, shortName=SW", WaitRequest("createUnion"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceView>());
            Assert.Contains("Iron Guard", Labels("ForceView"));
        }

        [Fact]
        public void GuildViewDonateSalaryAndUpgrade()
        {
            EnterCity("guild.json");
            OpenGuild();
            var info = Labels("ForceView");
            Assert.Contains("Lv.3", info);
            Assert.Contains("2/35", info);
            Assert.Contains("Leader", info);

            Tap("ForceView/Info/Opearte/Grid/Donate");
            Tap("ForceView/Donate/Btn_GoldDonate");
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("key=4, value=10", WaitRequest("donateUnion"));
            RunUntil(() => Labels("PopView").Contains("Thank you for the donation."));

            Tap("ForceView/Salary/Btn_GetSalary");
            WaitRequest("salaryUnion");
            // Wage 300 with the leader's welfare 2 is 900 coins, and the level's 10 gold times 3 is 30.
            RunUntil(() => Labels("PrizePopView").Contains("900"));
            Assert.Contains("30", Labels("PrizePopView"));

            Tap("ForceView/Upgrade/Btn_Upgrade");
            WaitRequest("upUnion");
            RunUntil(() => Labels("PopView").Contains("The guild rose a level."));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>Taps the city's guild button and runs frames until the guild (or, with none, its creation) shows.</summary>
        static void OpenGuild()
        {
            Tap("MainUI/bottomObject/showGrid/7btnForce");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceView>() || GUIManager.Instance.IsViewEnabled<ForceCreateView>());
            PlayerLoop.RunFrames(20);
        }

        /// <summary>Taps ForceView's colour map at a screen point (1280 x 720): the building under it opens.</summary>
        static void TapBuilding(float x, float y)
        {
            RunUntil(() => UICamera.Find("ForceView/BgColor") != null);
            Assert.True(UICamera.Tap("ForceView/BgColor", new Vector2(x, y)));
            PlayerLoop.RunFrames(10);
        }

        [Fact]
        public void GuildBuildingsAndShop()
        {
            EnterCity("guild.json");
            OpenGuild();

            // The member hall: Aria online, Bob an hour away; Bob's info, his removal, the applications.
            TapBuilding(200, 500);
            WaitRequest("unionMember");
            RunUntil(() => Labels("ForceView").Contains("Bob"));
            Assert.Contains("1/2", Labels("ForceView"));
            Assert.Contains("1 h ago", Labels("ForceView"));
            Tap("ForceView/MemberHall/Scroll View/Grid/template(Clone)");
            Assert.Contains("data=1001", WaitRequest("memberInfoUnion"));
            RunUntil(() => Labels("ForceView").Contains("Spearman"));
            Tap("ForceView/MemberInfo/Info/Btns/Btn_Dismassal");
            Assert.Contains("Remove Bob from the guild?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("data=1002", WaitRequest("kickUnion"));
            RunUntil(() => Labels("PopView").Contains("The member was removed.") && UICamera.Find("ForceView/MemberHall/GridButton/Btn_Examine") != null);
            Tap("ForceView/MemberHall/GridButton/Btn_Examine");
            WaitRequest("examineList");
            RunUntil(() => Labels("ForceView").Contains("Cara"));
            Tap("ForceView/ExamineMember/Scroll View/Grid/template(Clone)/Btn_Pass");
            Assert.Contains("type=1, list=[1003]", WaitRequest("examineMember"));

            // The events, newest first, and the notice.
            TapBuilding(640, 500);
            WaitRequest("unionEventList");
            RunUntil(() => Labels("ForceView").Any(l => l.Contains("Aria donated 10 gold.")));
            Assert.True(UICamera.Type("ForceView/EmperorList/Input_Annoucement", "Welcome"));
            Tap("ForceView/EmperorList/Btn_Exit");
            Assert.Contains("data=Welcome", WaitRequest("unionNotice"));
            RunUntil(() => Labels("PopView").Contains("The notice was changed."));

            // The altar: three worships a day.
            TapBuilding(200, 200);
            Assert.Contains("Tries left: 3/3", Labels("ForceView"));
            Tap("ForceView/Altar/Btn_Worship");
            WaitRequest("worshipUnion");

            // The shop: 50 contribution buys the first goods for 10.
            TapBuilding(640, 200);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceExchangeView>());
            var shop = Labels("ForceExchangeView");
            Assert.Contains("50", shop);
            Assert.Contains("10", shop);
            Tap("ForceExchangeView/UIScrollview/UIGrid/template(Clone)/Btn_Exchange");
            Assert.Contains("key=1, value=1", WaitRequest("buyShopUnion"));
            RunUntil(() => Labels("ForceExchangeView").Contains("40"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildBossIsSummonedAndFought()
        {
            EnterCity("guild.json");
            OpenGuild();
            // The guild has no faith: the summon is refused and nothing is sent.
            Tap("ForceView/Info/RightOp/Grid/Boss", 30);
            Assert.Contains("[00ff00]Faith：[-][ff0000]0/1[-]", Labels("ForceView"));
            Tap("ForceView/Boss/Summon/Btn_Summon");
            Assert.Contains("Not enough faith to summon the boss.", Labels("PopView"));
            Assert.Empty(Requests("openUnionBoss"));
            Tap("ForceView/Boss/Btn_Exit");

            // A worship at the altar brings the faith to 6.
            TapBuilding(200, 200);
            Tap("ForceView/Altar/Btn_Worship");
            WaitRequest("unionFaith");
            Tap("ForceView/Altar/Btn_Exit");
            Tap("ForceView/Info/RightOp/Grid/Boss", 30);
            Assert.Contains("[00ff00]Faith：[-][00ff00]6/1[-]", Labels("ForceView"));
            Tap("ForceView/Boss/Summon/Btn_Summon");
            RunUntil(() => Labels("PopView").Contains("Summon the guild boss?"));
            Tap("PopView/ConfirmPop/btnOK");
            WaitRequest("openUnionBoss");
            RunUntil(() => Labels("ForceView").Contains("1.Aria  5000"));

            Tap("ForceView/Boss/HarmRanking/Btn_Fight");
            WaitRequest("fightUnionBoss");
            RunUntil(() => FightData.Instance().kFightMain != null && FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy).Count == 2);
            // The boss's hp follows only the server's replies, and its damage is reported only once the result is a win:
            // the heroes outlast the fight's time (winReq 5#20), the blows after the win are reported, then the win.
            Assert.Equal("request overUnionBossFight IntData {data=2}", WaitRequest("overUnionBossFight"));
            Assert.StartsWith("request hurtUnionBoss HurtData {hurt=-", Requests("hurtUnionBoss").First());
            // The boss's hp is then the one of the reply to the damage (cbHurtUnionBoss).
            Assert.Equal(5000, FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy).OfType<NetShiliBoss>().Single().GetMiliData().fHP);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            PlayerLoop.RunFrames(60);
            // ResultPvp: the player's level, both heroes left, and their names (the battle data's, with their star).
            Assert.Equal("12", UICamera.Find("ResultView/winObj/pvp/FirstPanel/roleObj/lvObj/Lv").GetComponent<UILabel>().text);
            Assert.Contains("2/2", Labels("ResultView"));
            Tap("ResultView/winObj/pvp/FirstPanel/btnDetail");
            var heroes = Labels("ResultView/winObj/pvp/SecondPanel/SelfScroll/selfGrid");
            Assert.Contains("Spearman+1", heroes);
            Assert.Contains("Rider+1", heroes);
            Tap("ResultView/maskBack");
            RunUntil(() => UICamera.Find("ResultView/btnClose") != null);

            // Closing the result goes back to the city that the client asks for, and the guild view opens again.
            Tap("ResultView/btnClose", 60);
            Assert.StartsWith("request enterScene ChangeSceneData {sceneId=10001,", WaitRequest("enterScene"));
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<ForceView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildWarIsJoinedWithAStrategy()
        {
            EnterCity("guild_war.json");
            OpenGuild();
            Tap("ForceView/Info/RightOp/Grid/Forcebattle", 30);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceBattleView>());
            // Not joined: the join button leads to the herald of the guild square, who opens the join view.
            Tap("ForceBattleView/Bg/Fight/Join/Btn_Join", 30);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceBattleJoinView>());
            Assert.Contains("Team 1", Labels("ForceBattleJoinView"));
            Assert.Contains("Unlocks at guild level 4.", Labels("ForceBattleJoinView"));

            // The member list (Aria, Bob): Aria, its first row, takes the first slot of team 1.
            Tap("ForceBattleJoinView/Team/Scroll View/Grid/00001/GridPos/1/Player", 30);
            WaitRequest("unionMember");
            RunUntil(() => Labels("ForceBattleJoinView").Contains("Bob"));
            Tap("ForceBattleJoinView/MemberHall/Scroll View/Grid/template(Clone)");
            Tap("ForceBattleJoinView/MemberHall/Btn_Sure");
            Assert.Contains("Aria", Labels("ForceBattleJoinView"));
            Assert.Contains("Lv.12", Labels("ForceBattleJoinView"));
            Tap("ForceBattleJoinView/Team/Btn_Join");
            Assert.Contains("(10Gold)", Labels("ForceBattleJoinView"));

            // Focus costs 10 gold; the leader has 5.
            Tap("ForceBattleJoinView/Strategy/1");
            Tap("ForceBattleJoinView/Strategy/Btn_Join");
            Assert.Contains("Spend 10 gold on this strategy?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            RunUntil(() => Labels("PopView").Contains("Not enough gold. Recharge now?"));
            Assert.Empty(Requests("unionRvRJoin"));
            Tap("PopView/DialogPop/btnCancel");

            Tap("ForceBattleJoinView/Strategy/0");
            Tap("ForceBattleJoinView/Strategy/Btn_Join");
            RunUntil(() => UICamera.Find("PopView/ConfirmPop/btnOK") != null);
            Assert.Contains("Use the Balanced strategy in the guild war?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("type=0, team=[{headerCid=1001, charList=[1001]}]", WaitRequest("unionRvRJoin"));
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<ForceBattleJoinView>());
            Assert.Contains("Your guild joined the war.", Labels("PopView"));
            Tap("ForceBattleView/Bg/Btn_Exit", 30);
            OpenGuild();
            Tap("ForceView/Info/RightOp/Grid/Forcebattle", 30);
            // Joined: the fight tab asks for the own team and shows its members.
            Assert.Contains("data=-1", WaitRequest("unionRvRGetTeam"));
            Assert.Contains("Bob", Labels("ForceBattleView"));
            Assert.Contains("Lv.10", Labels("ForceBattleView"));
            // The war (readyTime 0, overTime an hour in ms) is still running.
            Assert.Contains(Labels("ForceBattleView/Bg/Fight/Team/Lbl_Time"), l => l.StartsWith("Ends in 59:"));

            Tap("ForceBattleView/Bg/Fight/Team/Btn_Array", 30);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceBattleArrayView>());
            Tap("ForceBattleArrayView/btnSelect", 30);
            WaitRequest("unionRvRShowHeros");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceBattleSelectHeroView>());
            Tap("ForceBattleSelectHeroView/HeroPanel/HerosAll/00000/0", 30);
            Assert.Contains("data=10005", WaitRequest("unionRvRGetHeros"));
            RunUntil(() => Labels("ForceBattleSelectHeroView").Contains("Power:550"));
            Tap("ForceBattleSelectHeroView/HeroPanel/HerosAll/00001/Scroll View/Grid/SpecHero(Clone)");
            Tap("ForceBattleSelectHeroView/btnSure", 30);
            // Bob's Spearman (power 550) takes the Spearman's place beside his Rider (500).
            Assert.Contains("1050", Labels("ForceBattleArrayView"));
            Assert.Contains("Lv:9", Labels("ForceBattleArrayView"));
            // Aria's own Spearman (600) takes its place back, now from the line-up's last entry.
            Tap("ForceBattleArrayView/btnSelect", 30);
            Tap("ForceBattleSelectHeroView/HeroPanel/HerosAll/00000/0", 30);
            RunUntil(() => Requests("unionRvRGetHeros").Count == 2);
            Tap("ForceBattleSelectHeroView/HeroPanel/HerosAll/00001/Scroll View/Grid/SpecHero(Clone)#2");
            Tap("ForceBattleSelectHeroView/btnSure", 30);
            Assert.Contains("1100", Labels("ForceBattleArrayView"));
            Tap("ForceBattleArrayView/btnCloseEx", 30);
            Assert.Contains("cid=1001, heros=[{cid=1002, heroId=201, pos=2}, {cid=1001, heroId=101, pos=1}]", WaitRequest("unionRvRJoinHero"));
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<ForceBattleArrayView>());

            // Joined, the herald's join view lists the guild's teams and adjusts them with a strategy.
            Tap("ForceBattleView/Bg/Btn_Exit", 30);
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<ForceBattleView>() && GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.True(FingerGestures.Touch("6"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceBattleJoinView>());
            WaitRequest("unionRvRGetTeams");
            RunUntil(() => UICamera.Find("ForceBattleJoinView/Team/Btn_Adjust") != null);
            Tap("ForceBattleJoinView/Team/Btn_Adjust");
            Tap("ForceBattleJoinView/Strategy/0");
            Tap("ForceBattleJoinView/Strategy/Btn_Join");
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("type=0, team=[{headerCid=1001, charList=[1001]}, {headerCid=1002, charList=[1002]}]", WaitRequest("unionRvREnrollTeam"));
            RunUntil(() => Labels("PopView").Contains("The war teams were changed."));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildOfficesDemiseAndDisband()
        {
            EnterCity("guild.json");
            OpenGuild();
            TapBuilding(200, 500);
            WaitRequest("unionMember");
            RunUntil(() => Labels("ForceView").Contains("Bob"));
            Tap("ForceView/MemberHall/Scroll View/Grid/template(Clone)");
            RunUntil(() => Labels("ForceView").Contains("Spearman"));
            // Bob, a plain member, is made a minister, then handed the guild.
            Tap("ForceView/MemberInfo/Info/Btns/Btn_Promotion");
            Assert.Contains("Promote Bob?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("key=1002, value=1", WaitRequest("ministerUnion"));
            RunUntil(() => Labels("PopView").Contains("The member was promoted."));
            Tap("ForceView/MemberInfo/Info/Btns/Btn_Demise");
            Assert.Contains("Hand the guild to Bob?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("data=1002", WaitRequest("demiseUnion"));
            RunUntil(() => Labels("PopView").Contains("You handed the guild on."));

            // Disbanding asks for the key DISBAND typed exactly.
            TapBuilding(200, 500);
            RunUntil(() => UICamera.Find("ForceView/MemberHall/GridButton/Btn_Dissolve") != null);
            Tap("ForceView/MemberHall/GridButton/Btn_Dissolve");
            Assert.Contains("Type DISBAND to disband the guild.", Labels("ForceView"));
            Assert.True(UICamera.Type("ForceView/MemberHall/ConfirmPop/InputAccount", "disband"));
            Tap("ForceView/MemberHall/ConfirmPop/btnOK");
            Assert.Contains("The text does not match.", Labels("PopView"));
            Assert.Empty(Requests("disbandUnion"));
            Assert.True(UICamera.Type("ForceView/MemberHall/ConfirmPop/InputAccount", "DISBAND"));
            Tap("ForceView/MemberHall/ConfirmPop/btnOK");
            WaitRequest("disbandUnion");
            RunUntil(() => Labels("PopView").Contains("The guild was disbanded."));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void MemberJoinsADungeonTeamFromTheGuildChat()
        {
            EnterCity("guild_member.json");
            Tap("MainUI/leftObject/btnChat");
            Tap("ChatView/TabGrid/4");
            RunUntil(() => Labels("ChatView").Any(l => l.EndsWith(": Bob asks for help in the guild dungeon: [url=4][u]Join[/u][/url]")));
            Assert.Contains("[Guild]", Labels("ChatView"));
            // The guild tab shows one row, but the first pooled row (empty) comes first by name: the link is tapped on its own label.
            UICamera.Tap(UICamera.Find("ChatView").GetComponentsInChildren<UILabel>().First(l => l.text.EndsWith("[u]Join[/u][/url]")).gameObject);
            Assert.Contains("data=1002", WaitRequest("unionPveJoin"));
            // Bob leads the team the member joined; a member sees the room at once, with no kick buttons.
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceFubenView>());
            RunUntil(() => Labels("ForceFubenView").Contains("Bob"));
            Assert.Contains("Aria", Labels("ForceFubenView"));
            Assert.Null(UICamera.Find("ForceFubenView/bottom/Grid/2/btnKick"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void MemberQuitsTheGuild()
        {
            EnterCity("guild_member.json");
            OpenGuild();
            Assert.Contains("Member", Labels("ForceView"));
            TapBuilding(200, 500);
            WaitRequest("unionMember");
            RunUntil(() => UICamera.Find("ForceView/MemberHall/GridButton/Btn_Quit") != null);
            Tap("ForceView/MemberHall/GridButton/Btn_Quit");
            Assert.Contains("Leave the guild?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            WaitRequest("quitUnion");
            RunUntil(() => Labels("PopView").Contains("You left the guild."));
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<ForceView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildDungeonTeamRoomInviteKickLeave()
        {
            EnterCity("guild.json");
            OpenGuild();
            TapBuilding(1000, 200);
            WaitRequest("selUnionChap");
            RunUntil(() => Labels("ForceFubenView").Contains("Bob"));
            Tap("ForceFubenView/bottom/Grid/btnInvite");
            WaitRequest("unionPveReq");
            Assert.Contains("The invitation was sent.", Labels("PopView"));
            // The leader removes Bob, the second of the team: the reply's team holds only the leader.
            Tap("ForceFubenView/bottom/Grid/2/btnKick");
            Assert.Contains("Remove this member from the team?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("data=1002", WaitRequest("unionPveKick"));
            RunUntil(() => !Labels("ForceFubenView").Contains("Bob"));
            Assert.Contains("Aria", Labels("ForceFubenView"));
            Tap("ForceFubenView/btnClose");
            Assert.Contains("Leave the dungeon team?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            WaitRequest("unionPveLeave");
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<ForceFubenView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildDungeonSpoilIsGivenOut()
        {
            EnterCity("guild.json");
            OpenGuild();
            Tap("ForceView/Info/Btn_Exit", 30);
            // The guild is entered again: now one share of the spoils is left to give out.
            OpenGuild();
            RunUntil(() => Requests("enterUnion").Count == 3);
            TapBuilding(1000, 200);
            WaitRequest("selUnionChap");
            Tap("ForceFubenView/mid/btnStore", 30);
            WaitRequest("unionItems");
            RunUntil(() => Labels("ForceAllocView").Contains("Awakening Stone"));
            Tap("ForceAllocView/Right/btnGrid/btnAlloc", 30);
            WaitRequest("unionMember");
            RunUntil(() => Labels("ForceAllocView").Contains("Bob"));
            Assert.Contains("Shares left: [00ff00]1/1[-]", Labels("ForceAllocView"));
            Tap("ForceAllocView/MemberHall/Scroll View/Grid/template(Clone)");
            Tap("ForceAllocView/MemberHall/btnSure");
            Assert.Contains("Give the item to this member?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("itemId=70020, type=2, cid=1001", WaitRequest("allotUnionItem"));
            RunUntil(() => Labels("PopView").Contains("The item was given out."));
            Assert.Equal(0, GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuildDungeonTeamRoomSpoilsAndScene()
        {
            EnterCity("guild.json");
            OpenGuild();
            TapBuilding(1000, 200);
            WaitRequest("unionPveEnter");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceFubenView>());
            // The leader's chapter page centres on chapter 1: its name, boss, hp against the Monster row, the team.
            Assert.Contains("data=1", WaitRequest("selUnionChap"));
            RunUntil(() => Labels("ForceFubenView").Contains("Old Fort"));
            var room = Labels("ForceFubenView");
            Assert.Contains("Bandit Chief", room);
            Assert.Contains("5000 / 10000", room);
            Assert.Contains("Tries left: 2", room);
            Assert.Contains("Bob", room);
            Assert.Contains(room, l => l.EndsWith("Aria's team cleared Old Fort with 3 stars: Aria+Bob."));

            // The spoils: the leader queues for the Awakening Stones; no share is left to give out.
            Tap("ForceFubenView/mid/btnStore", 30);
            WaitRequest("unionItems");
            RunUntil(() => Labels("ForceAllocView").Contains("Awakening Stone"));
            Assert.Contains("20:00", Labels("ForceAllocView"));
            Tap("ForceAllocView/Right/btnGrid/btnRequest", 30);
            Assert.Contains("key=2, value=70020", WaitRequest("reqUnionItem"));
            RunUntil(() => Labels("ForceAllocView").Contains("My place: 3"));
            Tap("ForceAllocView/Right/btnGrid/btnAlloc", 30);
            Assert.Contains("No shares left to give out.", Labels("PopView"));
            Assert.Empty(Requests("unionMember"));
            Assert.Empty(Requests("allotUnionItem"));
            Tap("ForceAllocView/btnClose");

            // The leader opens the chapter: the dungeon scene with its boss at half its hp and the team's time.
            Tap("ForceFubenView/bottom/btnFight", 30);
            Assert.Contains("data=1", WaitRequest("openUnionPve"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceFBPrepareView>());
            var scene = Labels("ForceFBPrepareView");
            Assert.Contains("Bandit Chief", scene);
            Assert.Contains("50%", scene);
            Assert.Contains(scene, l => l.StartsWith("09:"));

            // A touch on the boss (an NPC of the dungeon scene) walks to it; the bandit still guards it.
            Assert.True(FingerGestures.Touch("8"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<PopView>() && UICamera.Find("PopView/ConfirmPop/btnOK") != null);
            Assert.Contains("Bandit Chief is still guarded by 1 monsters. Fight it anyway?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("key=1, value=5002", WaitRequest("battleUnionPve"));
            RunUntil(() => GameMain.Instance.IsGameState<GameFight>());
            // The boss fight runs on the shared loop: the heroes outlast its time (winReq 5#20), the blows after the win
            // are reported, then the win's over request and the result.
            Assert.Equal("request unionPveBossOver IntData {data=2}", WaitRequest("unionPveBossOver"));
            Assert.StartsWith("request hurtUnionPveBoss HurtData {hurt=-", Requests("hurtUnionPveBoss").First());
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            Assert.Contains("2/2", Labels("ResultView"));

            // Back in the dungeon, a touch on the bandit starts the monster fight; the heroes win it, and the
            // chapter's end comes with the over reply: the boss at 25% and each member's damage.
            Tap("ResultView/btnClose", 60);
            Assert.Contains("sceneId=40001", WaitRequest("enterScene"));
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<ForceFBPrepareView>());
            PlayerLoop.RunFrames(30);
            Assert.True(FingerGestures.Touch("7"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<PopView>() && UICamera.Find("PopView/ConfirmPop/btnOK") != null);
            Tap("PopView/ConfirmPop/btnOK");
            RunUntil(() => Requests("battleUnionPve").Count == 2);
            Assert.Contains("key=1, value=5001", Requests("battleUnionPve")[1]);
            RunUntil(() => GameMain.Instance.IsGameState<GameFight>());
            Assert.Contains("data=3", WaitRequest("unionPveMonOver"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceFBOverView>());
            var over = Labels("ForceFBOverView");
            Assert.Contains("Old Fort", over);
            Assert.Contains("Bandit Chief", over);
            Assert.Contains("25%", over);
            Assert.Contains("Aria", over);
            Assert.Contains("Bob", over);
            Assert.Contains("3000 (30%)", over);
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
