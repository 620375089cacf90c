/*
 * These tests drive the game client from the city into each game mode by tapping UI paths and
 * waiting for labels. They then check the labels each view shows and the exact request strings the
 * client sends. Each test starts with EnterCity on a scenario file: modes.json and modes_boss.json
 * walk the normal path, and modes_spent.json triggers refusals. Steps are ordered so that a view
 * has shown the data the next tap depends on before that tap happens. Every run ends by checking
 * that PlayerLoop.Exceptions stayed empty or that a refused action logged no request of its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena, the cross-server arena, the leaderboards, Wifi PK, the trial, the brave trial, the dungeons,
    /// the world boss and Red Cliffs, each from the city with scenario modes.json (Aria, cid 1001, three heroes).
    /// </summary>
    public class ModeTests : ClientTest
    {
        /// <summary>
        /// The fight-world button path, tapped before the Wifi, trial, brave-trial and dungeon
        /// tests; those taps pass 60 as the second argument.
        /// </summary>
        const string FightWorld = "MainUI/topObject/showGrid/4btnFightWorld";

        /// <summary>
        /// Taps a path, runs until the given condition holds, then runs 10 more frames before the
        /// caller reads labels or taps again.
        /// </summary>
        void Open(string path, Func<bool> shown)
        {
            Tap(path);
            RunUntil(shown);
            PlayerLoop.RunFrames(10);
        }

        [Fact]
        public void ArenaListsRivalsBuysInItsShopAndChallengesOne()
        {
            EnterCity("modes.json");
            // Opens the arena and waits until the rival Bob is listed, so the arena data has
            // arrived before any label is read.
            Open("MainUI/topObject/showGrid/3btnJingJi", () => Labels("PvpView").Contains("Bob"));
            // Single fails unless exactly one enterPvp request was logged by the time the view
            // showed its data.
            Assert.Equal("request enterPvp IntData {data=1}", Requests("enterPvp").Single());
            List<string> labels = Labels("PvpView");
            Assert.Contains("3", labels);            // own rank
            Assert.Contains("4", labels);            // tries: Vip 0 vieCnt 5 + bought 0 - used 1
            Assert.Contains("300", labels);          // reputation (merit)
            Assert.Contains("Reputation per day: 20", labels);   // rank 3 falls in VieReputation's last band
            Assert.Contains("Cleo", labels);

            // Opens the reputation exchange panel from the own-info area; its labels are read
            // separately from the rest of PvpView.
            Tap("PvpView/ShowPanel/self/btnOpenEx");
            labels = Labels("PvpView/ShowPanel/ExchangePanel");
            Assert.Contains("1/5", labels);          // item 1: bought 1 of 5
            Assert.Contains("Not enough reputation.", labels);   // item 2 costs 500
            // Grid child "1" is the first exchange item; its popup shows the 10 reputation cost
            // before the buy is sent.
            Tap("PvpView/ShowPanel/ExchangePanel/UIScrollview/UIGrid/1/btnExchange");
            Assert.Contains("10 Reputation", Labels("BuyNumsPopView"));
            Tap("BuyNumsPopView/btnBuy");
            Assert.Contains("DoubleIntData {key=1, value=1}", WaitRequest("buyVieShop"));
            // The bought counter goes from 1/5 to 2/5 only after the buyVieShop reply, so the test
            // waits instead of asserting at once.
            RunUntil(() => Labels("PvpView/ShowPanel/ExchangePanel").Contains("2/5"));
            Assert.Empty(PlayerLoop.Exceptions);

            // Opens the arena formation; the Rider label shows the hero list has loaded before the
            // view is closed.
            Open("PvpView/ShowPanel/self/btnFormation", () => Labels("JJCHeroTeamView").Contains("Rider"));
            // Closing the formation view is what sends setPvpTeam; here two heroes, 101 at
            // position 1 and 102 at position 5.
            Tap("JJCHeroTeamView/JJCHeroTeam/btnCloseEx");
            Assert.Contains("pvpTeam=[{heroId=101, pos=1}, {heroId=102, pos=5}]", WaitRequest("setPvpTeam"));
            RunUntil(() => Labels("JJCHeroTeamView").Count == 0);   // hidden on the server's team update
            RunUntil(() => UICamera.Find("PvpView/ShowPanel/self/btnAdd") != null);   // the arena shows again on its data
            // Buying a try shows a count popup with 10, then a gold confirmation; only after OK is
            // buyVieCount sent with data 1.
            Open("PvpView/ShowPanel/self/btnAdd", () => Labels("BuyNumsPopView").Contains("10"));
            Tap("BuyNumsPopView/btnBuy");
            Assert.Contains("Spend 10 gold?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Equal("request buyVieCount IntData {data=1}", WaitRequest("buyVieCount"));
            RunUntil(() => Labels("PvpView/ShowPanel/self/lblTimeLeft").Contains("5"));   // 5 + bought 1 - used 1

            // Challenges the first cloned rival entry; startPvp carries key 2001 and value 1.
            Tap("PvpView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight");
            Assert.Contains("DoubleIntData {key=2001, value=1}", WaitRequest("startPvp"));
            Assert.Equal("request overPvp IntData {data=3}", WaitRequest("overPvp"));   // the weaker rivals fall: three stars
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            // Sixty frames pass on the result view before the detail button is tapped.
            PlayerLoop.RunFrames(60);
            Tap("ResultView/winObj/pvp/FirstPanel/btnDetail");
            Assert.Equal(new[] { "2", "1" }, Labels("ResultView/winObj/pvp/SecondPanel/topArea/right"));   // new rank 3 - 1, the change
        }

        [Fact]
        public void CrossServerArenaShowsChampionsRankAndChallenges()
        {
            EnterCity("modes.json");
            // Opens the cross-server arena and waits for the S2 Dan label, which means the
            // kuafuLastWeek data is shown.
            Open("MainUI/topObject/secondGrid/8btnKuaFu", () => Labels("PvpKuaFuView").Contains("S2 Dan"));
            Assert.Equal("request kuafuLastWeek IntData {data=1}", Requests("kuafuLastWeek").Single());
            List<string> labels = Labels("PvpKuaFuView");
            Assert.Contains("Score 1500", labels);
            Assert.Contains("Champion", labels);
            Assert.Contains("Server S2 won last week's reward.", labels);
            // Tapping the prize item claims last week's reward; the tip only reads Claimed after
            // the lastKuafuAward reply.
            Tap("PvpKuaFuView/prizeItem");
            Assert.Equal("request lastKuafuAward IntData {data=1}", WaitRequest("lastKuafuAward"));
            RunUntil(() => Labels("PvpKuaFuView/lblTip").Contains("Claimed"));

            // The fight view is a second view opened from the cross-server arena, with its own
            // score, tries and weekly rank labels.
            Open("PvpKuaFuView/btnFight", () => Labels("PvpKuaFuFightView").Contains("S3 Eve"));
            labels = Labels("PvpKuaFuFightView");
            Assert.Contains("Score: 1200", labels);
            Assert.Contains("Tries left: 3", labels);
            Assert.Contains("This week's rank: 5", labels);
            Assert.Empty(PlayerLoop.Exceptions);
            Open("PvpKuaFuFightView/ShowPanel/self/btnFormation", () => Labels("JJCHeroTeamView").Contains("Archer"));
            Tap("JJCHeroTeamView/JJCHeroTeam/btnCloseEx");
            // The cross-server team is sent with its own request, setKuafuTeam, and here holds
            // heroes 101 and 103, unlike the arena's 101 and 102.
            Assert.Contains("pvpTeam=[{heroId=101, pos=1}, {heroId=103, pos=2}]", WaitRequest("setKuafuTeam"));
            RunUntil(() => Labels("JJCHeroTeamView").Count == 0);
            // The rival's fight button is looked up again because the fight view is shown anew
            // after the formation view hides.
            RunUntil(() => UICamera.Find("PvpKuaFuFightView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight") != null);

            Tap("PvpKuaFuFightView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight");
            // startKuafuPvp carries key 3001 and value 4.
            Assert.Contains("DoubleIntData {key=3001, value=4}", WaitRequest("startKuafuPvp"));
        }

        [Fact]
        public void LeaderboardTabsEachAskTheirBoardAndListItsRows()
        {
            EnterCity("modes.json");
            // The leaderboard opens on the PvP board, so rankPvp is requested once before any tab
            // is tapped.
            Open("MainUI/rightObject/showGrid/3btnRank", () => Labels("RankView/container/rankPanel/PvpPanel").Contains("Bob"));
            Assert.Equal("request rankPvp IntData {data=1}", Requests("rankPvp").Single());
            // Each row holds the tab button name, the request it must send, the panel it fills and
            // a label that panel must then show.
            string[][] tabs =
            {
                new[] { "RankFightValue", "rankFight", "FightValuePanel", "3000" },
                new[] { "RankMoney", "rankMoney", "MoneyPanel", "90000" },
                new[] { "RankLevelStar", "rankPve", "LevelPanel", "40" },
                new[] { "RankEquipt", "rankEquip", "EquiptPanel", "Iron Spear" },   // Bob's equipment 110001
                new[] { "RankHero", "rankHero", "HeroPanel", "Spearman" },          // Bob's hero 10005
                new[] { "RankLv", "rankLv", "LvPanel", "Lv.20" },
            };
            // For each tab, the tap must send exactly that board's request with data 1. The panel
            // must then show the marker label before it is counted.
            foreach (string[] tab in tabs)
            {
                Tap("RankView/TabGrid/" + tab[0]);
                Assert.Equal("request " + tab[1] + " IntData {data=1}", WaitRequest(tab[1]));
                RunUntil(() => Labels("RankView/container/rankPanel/" + tab[2]).Contains(tab[3]));
                Assert.True(Labels("RankView/container/rankPanel/" + tab[2]).Count >= 4, tab[0]);   // two rows or more
            }
            Assert.Contains("Wolves", Labels("RankView/container/detailPanel"));   // Bob's union, the first row's detail
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void WifiPkListsTheRoomAndChallengesARival()
        {
            EnterCity("modes.json");
            // Opens the fight world; the Wifi, trial, brave-trial and dungeon entries are all
            // reached from its bottom or top rows.
            Tap(FightWorld, 60);
            // The Wifi room view lists Bob once enterWifi's reply is shown.
            Open("FightWorldView/bottom/3Wifi", () => Labels("WifiPKView").Contains("Bob"));
            Assert.Equal("request enterWifi IntData {data=1}", Requests("enterWifi").Single());
            List<string> labels = Labels("WifiPKView");
            Assert.Contains("3000", labels);
            Assert.Contains("23", labels);           // Bob's third hero's level
            Assert.Contains("Cleo", labels);
            Assert.Contains("Aria", labels);
            Assert.Empty(PlayerLoop.Exceptions);

            Tap("WifiPKView/ScrollView/UIGrid/FriendTemplate(Clone)/BtnFight");
            // wifiFight carries 2001, the same number as the arena's startPvp key for its first
            // rival.
            Assert.Contains("IntData {data=2001}", WaitRequest("wifiFight"));
        }

        [Fact]
        public void TrialShowsStagesSetsTheTeamAndStarts()
        {
            EnterCity("modes.json");
            Tap(FightWorld, 60);
            // The fight world shows 2/3 before the trial is opened.
            Assert.Contains("2/3", Labels("FightWorldView"));
            // The trial view is ready once 3/50 is shown.
            Open("FightWorldView/top/1Trial", () => Labels("TrialView").Contains("3/50"));
            List<string> labels = Labels("TrialView");
            Assert.Contains("Not open", labels);     // stage 2
            Assert.Contains("Bob", labels);
            Assert.Contains("Energy 60/6", labels);

            // Selecting phase 1 and then a hero head icon puts the lineup button in its Set team
            // state.
            Tap("TrialView/phaseObj/phase1/Sprite", 30);
            Tap("TrialView/SecondPanel/HerosListPanel/UIPanel/UIGrid/heroObjTemplate(Clone)/headIcon");
            Assert.Contains("Set team", Labels("TrialView"));
            // The same btnFight first sends setHeroTrial. Only after that reply does its label
            // read Start, so the second tap below sends startTrial instead.
            Tap("TrialView/SecondPanel/selfLineUp/btnFight");
            Assert.Contains("heroId=103", WaitRequest("setHeroTrial"));   // the "all" filter lists every hero, the Archer first
            RunUntil(() => Labels("TrialView").Contains("Start"));
            Assert.Empty(PlayerLoop.Exceptions);

            Tap("TrialView/SecondPanel/selfLineUp/btnFight");
            Assert.Equal("request startTrial IntData {data=1}", WaitRequest("startTrial"));

            // The heroes clear every wave; the level's three-minute countdown then ends the trial (loseReq 2).
            RunUntil(() => GameMain.Instance.IsGameState<GameFight>());
            // 5500 frames are run so the fight can reach its end before overTrial is awaited.
            PlayerLoop.RunFrames(5500);
            // overTrial carries data 5.
            Assert.Equal("request overTrial IntData {data=5}", WaitRequest("overTrial"));
            // The trial's result panel is awaited after overTrial and must show 2/2.
            RunUntil(() => Labels("ResultView/winObj/trial").Contains("2/2"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void BraveTrialListsHeroesAndStartsTheNextLevel()
        {
            EnterCity("modes.json");
            Tap(FightWorld, 60);
            // Opening the brave trial sends heroFubenInfo with data 0, not 1 like most other entry
            // requests here.
            Open("FightWorldView/top/2HeroTrial", () => Labels("BraveTrialView").Contains("Spearman's trial"));
            Assert.Equal("request heroFubenInfo IntData {data=0}", Requests("heroFubenInfo").Single());
            List<string> labels = Labels("BraveTrialView");
            Assert.Contains("Rider's trial", labels);
            Assert.Contains("2", labels);            // tries: Vip 0 maxBraveTrial 3 - 1
            Assert.Contains("Energy 60/8", labels);  // the Spearman's next level (2) costs 8
            Assert.Empty(PlayerLoop.Exceptions);

            Tap("BraveTrialView/rightObj/btnFight");
            // heroFuben carries 2, the level number the Energy label's comment refers to.
            Assert.Equal("request heroFuben IntData {data=2}", WaitRequest("heroFuben"));
        }

        [Fact]
        public void CoinDungeonShowsRecordsThenTheTwoPlayerRoomInvitesAndStarts()
        {
            EnterCity("modes.json");
            Tap(FightWorld, 60);
            // Opening the coin dungeon sends fuben with data 1; its records and ranking show once
            // Bob is listed.
            Open("FightWorldView/bottom/2HanShi", () => Labels("FuBenHanShiView").Contains("Bob"));
            Assert.Equal("request fuben IntData {data=1}", Requests("fuben").Single());
            List<string> labels = Labels("FuBenHanShiView");
            Assert.Contains("Best: 2500 coins", labels);
            Assert.Contains("Rank: No. 2", labels);
            Assert.Contains("Best streak: 12 kills", labels);
            Assert.Contains("Tries: 2/3", labels);
            Assert.Contains("4000 coins", labels);
            // Bob and Cleo invited at once; the invite countdown still falls one a second.
            FuBenManager fuben = GamePlayer.Instance.GetFuBenManager();
            // Waiting for exactly 30 and then for any value below 30 must land on 29, so the
            // countdown steps down by one and does not skip.
            RunUntil(() => fuben.m_nInviteRemainTime == 30);
            RunUntil(() => fuben.m_nInviteRemainTime < 30);
            Assert.Equal(29, fuben.m_nInviteRemainTime);

            // Leaving the coin dungeon with Exit returns to the fight world, from which the
            // two-player room is opened.
            Tap("FuBenHanShiView/Btn_Exit", 30);
            Open("FightWorldView/top/3DongZhuo", () => Labels("FuBenDongZhuoView").Contains("Cleo"));
            // Last is used because fuben with data 1 was already logged when the coin dungeon
            // opened.
            Assert.Equal("request fuben IntData {data=2}", Requests("fuben").Last());
            labels = Labels("FuBenDongZhuoView");
            Assert.Contains("Aria", labels);
            Assert.Contains("Power：1490", labels);  // a lane of two Bandits and a Bandit Chief
            // Opens the friend picker from slot 3/0 of the room; it lists Bob.
            Open("FuBenDongZhuoView/Player/3/0/btnAddFriend", () => Labels("PopFriendView").Contains("Bob"));
            Tap("PopFriendView/FriendObj/UIPanel/UIGrid/friendTemplate(Clone)");
            // addFriendFB's key 2 matches the room's fuben data 2, and its value is 2001.
            Assert.Contains("DoubleIntData {key=2, value=2001}", WaitRequest("addFriendFB"));
            Assert.Empty(PlayerLoop.Exceptions);

            Tap("FuBenDongZhuoView/Btn_Fight");
            // Fight first sends setFBTeam2 with the room's three slots, 1001, 2002 and an empty 0.
            // startFB is awaited only after that.
            Assert.Contains("list=[1001, 2002, 0]", WaitRequest("setFBTeam2"));
            Assert.Equal("request startFB IntData {data=2}", WaitRequest("startFB"));
        }

        [Fact]
        public void TwoAndThreePlayerRoomsFightToTheirResults()
        {
            EnterCity("modes.json");
            Tap(FightWorld, 60);
            Open("FightWorldView/top/3DongZhuo", () => Labels("FuBenDongZhuoView").Contains("Cleo"));
            Tap("FuBenDongZhuoView/Btn_Fight");
            Assert.Equal("request startFB IntData {data=2}", WaitRequest("startFB"));
            // The two-player fight ends with overFB2 data 3; the result panel then shows 340 and a
            // prize of 120.
            Assert.Equal("request overFB2 IntData {data=3}", WaitRequest("overFB2"));
            RunUntil(() => Labels("ResultView/winObj/fbDZ").Contains("340"));
            Assert.Contains("120", Labels("ResultView/winObj/fbDZ/FirstPanel/evaluate/resultPrize"));
            // Closing the result returns to the room, not to the fight world; Exit then sends
            // leaveFBTeam2 with own cid 1001.
            Tap("ResultView/btnClose");
            RunUntil(() => Labels("FuBenDongZhuoView").Contains("Cleo"));   // back in the room
            Tap("FuBenDongZhuoView/Btn_Exit");
            Assert.Equal("request leaveFBTeam2 IntData {data=1001}", WaitRequest("leaveFBTeam2"));

            // The fight world must show again before the three-player room is opened from its
            // bottom row.
            RunUntil(() => Labels("FightWorldView").Count > 0);
            Open("FightWorldView/bottom/1SheZhan", () => Labels("FuBenSheZhanView").Contains("Cleo"));
            Assert.Equal("request fuben IntData {data=3}", Requests("fuben").Last());
            Tap("FuBenSheZhanView/FuBen/Btn_Fight");
            // The count must reach 2 because the two-player room's startFB with data 2 is still in
            // the log; Last is then the three-player request.
            RunUntil(() => Requests("startFB").Count == 2);
            Assert.Equal("request startFB IntData {data=3}", Requests("startFB").Last());
            Assert.Equal("request overFB3 IntData {data=3}", WaitRequest("overFB3"));
            RunUntil(() => Labels("ResultView/winObj/fbQN").Contains("340"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void WorshipThenTheWorldBossFieldAndItsFightFromATouchOnTheBoss()
        {
            // modes_boss.json is its own scenario, holding the worship target and the world boss
            // field.
            EnterCity("modes_boss.json");
            // Touch returns true when it hits the named scene object; here the worship target in
            // the city.
            Assert.True(FingerGestures.Touch("WorshiperPlayer"));
            Assert.Equal("request enterWorship IntData {data=1}", WaitRequest("enterWorship"));
            RunUntil(() => Labels("MoBaiView").Contains("Popular:1"));
            Assert.Contains("2", Labels("MoBaiView"));   // worships left: 3 + 0 bought - 1 done
            Assert.Contains("Zuo Ci", Labels("MoBaiView"));
            Tap("MoBaiView/Details/BtnMoBai");
            // Worshipping sends worship with data 1 from the worship view's detail button.
            Assert.Equal("request worship IntData {data=1}", WaitRequest("worship"));
            Tap("MoBaiView/btnClose");

            // The world boss popup lists the boss and sends getBossList with 990001.
            Open("MainUI/topObject/secondGrid/2btnWorldBoss", () => Labels("WorldBossPopView").Contains("Bandit Chief 1 "));
            Assert.Equal("request getBossList IntData {data=990001}", Requests("getBossList").Single());
            List<string> labels = Labels("WorldBossPopView");
            // 75.0% matches the field's 750,000 of 1,000,000 health shown after entering.
            Assert.Contains("75.0%", labels);
            Assert.Contains("Defeated", labels);

            Tap("WorldBossPopView/btnGoToWorldBoss");
            // Entering the field sends enterBoss with the boss id 990001 as key and 1 as value.
            Assert.Equal("request enterBoss DoubleIntData {key=990001, value=1}", WaitRequest("enterBoss"));
            RunUntil(() => Labels("WorldBossView").Contains("750,000/1,000,000"));
            labels = Labels("WorldBossView");
            Assert.Contains("Bandit Chief", labels);
            Assert.Contains("50000", labels);        // Bob's damage, first of the group
            Assert.Contains("12000", labels);        // own damage
            Assert.Empty(PlayerLoop.Exceptions);

            // Thirty frames pass in the field before the boss NPC, an object named 20, is touched.
            PlayerLoop.RunFrames(30);
            Assert.True(FingerGestures.Touch("20"));   // the boss NPC of the field
            Assert.Equal("request fightBoss IntData {data=990001}", WaitRequest("fightBoss"));
            // The heroes outlast the fight's time (winReq 5#20): the win; the net boss reports the hits after it (hurtBoss),
            // whose reply the fight's damage shows (12400 - 12000 at the start), then back to the field.
            Assert.StartsWith("request hurtBoss HurtData", WaitRequest("hurtBoss"));
            RunUntil(() => Labels("WorldBossFightDetailsView").Contains("400(0.0%)"));
            // overBossFight carries data 2 and is awaited after the hurtBoss reply has shown in
            // the fight details.
            Assert.Equal("request overBossFight IntData {data=2}", WaitRequest("overBossFight"));
            // Back on the field, enterScene has been sent twice and the health has dropped by the
            // 400 of the fight: 750,000 - 400 = 749,600.
            RunUntil(() => Requests("enterScene").Count == 2 && Labels("WorldBossView").Contains("749,600/1,000,000"));
        }

        [Fact]
        public void RedCliffsJoinsWithTheTeamAndShowsBothSides()
        {
            EnterCity("modes.json");
            // Red Cliffs opens as a popup panel; it is ready once ChiBiZhiZhanPopPanel is enabled.
            Open("MainUI/topObject/secondGrid/5btnChiBi", () => GUIManager.Instance.IsViewEnabled<ChiBiZhiZhanPopPanel>());
            Assert.Contains("1320", Labels("ChiBiZhiZhanPopPanel"));
            // Join asks for confirmation; only after OK is joinChibi sent with the same team as
            // the arena's setPvpTeam.
            Tap("ChiBiZhiZhanPopPanel/Btns/Btn_Join");
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("pvpTeam=[{heroId=101, pos=1}, {heroId=102, pos=5}]", WaitRequest("joinChibi"));
            // After joining, the main Red Cliffs panel lists both sides, with Cleo among them.
            RunUntil(() => Labels("ChiBiZhiZhanPanel").Contains("Cleo"));
            List<string> labels = Labels("ChiBiZhiZhanPanel");
            Assert.Contains("Score 400", labels);    // Bob, on the right side
            Assert.Contains("260", labels);          // own score
            Assert.Contains("First group (Lv.1-Lv.100)", labels);
            Assert.Empty(PlayerLoop.Exceptions);

            // After joining, the same Btn_Join sends searchChibi instead of joinChibi.
            Tap("ChiBiZhiZhanPanel/Btns/Btn_Join");
            Assert.Equal("request searchChibi IntData {data=1}", WaitRequest("searchChibi"));
        }

        // The harmless mistakes the modes check, with modes_spent.json: the message shows and nothing is sent.

        [Fact]
        public void TrialTeamWithoutEnergyIsRefused()
        {
            // With modes_spent.json the trial's energy is too low, so the lineup button shows a
            // message instead of sending setHeroTrial.
            EnterCity("modes_spent.json");
            Tap(FightWorld, 60);
            Open("FightWorldView/top/1Trial", () => Labels("TrialView").Contains("3/50"));
            Tap("TrialView/phaseObj/phase1/Sprite", 30);
            Tap("TrialView/SecondPanel/HerosListPanel/UIPanel/UIGrid/heroObjTemplate(Clone)/headIcon");
            Tap("TrialView/SecondPanel/selfLineUp/btnFight", 30);
            Assert.Contains("Not enough energy.", Labels("PopView"));
            Assert.Empty(Requests("setHeroTrial"));
        }

        [Fact]
        public void CrossServerChallengeWithoutTriesIsRefused()
        {
            // With no cross-server tries left, the rival's fight button shows a message and
            // startKuafuPvp is never logged.
            EnterCity("modes_spent.json");
            Tap("MainUI/topObject/secondGrid/8btnKuaFu", 60);
            Open("PvpKuaFuView/btnFight", () => Labels("PvpKuaFuFightView").Contains("S3 Eve"));
            Tap("PvpKuaFuFightView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight", 30);
            Assert.Contains("No tries left today.", Labels("PopView"));
            Assert.Empty(Requests("startKuafuPvp"));
        }

        [Fact]
        public void BraveTrialOfAHeroOutOfTheLineupIsRefused()
        {
            // The brave-trial refusal selects a hero outside the lineup before tapping fight;
            // heroFuben must not be logged.
            EnterCity("modes_spent.json");
            Tap(FightWorld, 60);
            Open("FightWorldView/top/2HeroTrial", () => Labels("BraveTrialView").Contains("Spearman's trial"));
            Tap("BraveTrialView/topObj/UIPanel/heroGrid/001");   // the Spearman, listed after the lineup's Rider
            Tap("BraveTrialView/rightObj/btnFight", 30);
            Assert.Contains("This hero is not in your lineup.", Labels("PopView"));
            Assert.Empty(Requests("heroFuben"));
        }

        [Fact]
        public void CoinDungeonWithoutTriesIsRefused()
        {
            EnterCity("modes_spent.json");
            Tap(FightWorld, 60);
            // Here the view is ready only once Tries: 0/3 shows, so the refusal is checked against
            // the spent count.
            Open("FightWorldView/bottom/2HanShi", () => Labels("FuBenHanShiView").Contains("Tries: 0/3"));
            Tap("FuBenHanShiView/Btn_Fight", 30);
            Assert.Contains("No tries left for this dungeon today.", Labels("PopView"));
            Assert.Empty(Requests("startFB"));
        }

        [Fact]
        public void ArenaChallengeWithoutTriesIsRefused()
        {
            EnterCity("modes_spent.json");
            // The arena's refusal needs only the rival list; the fight tap shows the message and
            // logs no startPvp.
            Open("MainUI/topObject/showGrid/3btnJingJi", () => Labels("PvpView").Contains("Bob"));
            Tap("PvpView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight", 30);
            Assert.Contains("No tries left today.", Labels("PopView"));
            Assert.Empty(Requests("startPvp"));
        }

        [Fact]
        public void AddingYourselfFromTheLeaderboardIsRefused()
        {
            EnterCity("modes_spent.json");
            // In modes_spent.json the leaderboard detail shows Aria, the player's own row, so Add
            // Friend targets the player.
            Open("MainUI/rightObject/showGrid/3btnRank", () => Labels("RankView/container/detailPanel").Contains("Aria"));
            Tap("RankView/container/detailPanel/detailPanel/btnAddFriend", 30);
            Assert.Contains("You cannot add yourself as a friend.", Labels("PopView"));
            Assert.Empty(Requests("sendRequest"));   // the friend request
        }
    }
}
