/*
 * Drives the client through the city's daily screens and the camp by tapping UI paths, then checks
 * the requests the client sends and the labels it shows. Each test starts from a scenario file
 * with EnterCity. It acts with Tap, UICamera.Tap or UICamera.Type, reads sent requests with
 * WaitRequest or Requests, and uses RunUntil to run frames until a reply has changed a view. A
 * refused action is checked by its popup text together with an empty request list, which shows the
 * client stopped before sending anything. Each test ends by asserting that PlayerLoop recorded no
 * exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The dailies, the returning reward, events and gift codes, the festival drill (scenario dailies.json), and the
    /// camp: officials, training, strategy books, exploration and snatch (scenario camp.json).
    /// </summary>
    public class DailyTests : ClientTest
    {
        /// <summary>
        /// Walks the DailyView tabs in the order sign-in, Tab1 tasks, Tab3 chapter awards, Tab4
        /// activeness, then Tab2 achievements, and claims one reward on each.
        /// </summary>
        [Fact]
        public void DailiesSignInClaimTaskChapterAwardAndAchievement()
        {
            EnterCity("dailies.json");
            Tap("MainUI/topObject/showGrid/2btnDaily", 30);
            // 0/7 is the sign-in count before any day is claimed, and after the first claim the
            // same view reads 1/7.
            Assert.Contains("0/7", Labels("DailyView"));

            Tap("DailyView/SignIn/Grid/01/itemIcon");
            // The payload is the day of the tapped cell: cell 01 sends data=1.
            Assert.Equal("request signInAward IntData {data=1}", WaitRequest("signInAward"));
            // The count changes only after later frames have run, so the test waits for it with
            // RunUntil instead of asserting right after the tap.
            RunUntil(() => Labels("DailyView").Contains("1/7"));
            Assert.Contains("100", Labels("PrizePopView"));

            // A make-up of a missed day costs more gold than the 5 held: the recharge prompt shows and nothing is sent.
            Tap("DailyView/SignIn/Grid/02/btnReSign");
            Assert.Contains("Not enough gold. Recharge now?", Labels("PopView"));
            // Requests lists every sent request with that name, so an empty list means the client
            // never sent a make-up.
            Assert.Empty(Requests("fillSignIn"));

            Tap("DailyView/Tabs/Tab1", 30);
            Assert.Contains("Daily Battles", Labels("DailyView/DailyTask/Grid/1001"));
            // Task 1001 can be claimed and 1002 cannot, so only the first row shows Claim.
            Assert.Contains("Claim", Labels("DailyView/DailyTask/Grid/1001"));
            Assert.DoesNotContain("Claim", Labels("DailyView/DailyTask/Grid/1002"));
            Tap("DailyView/DailyTask/Grid/1001/btnGet");
            Assert.Equal("request finishTask IntData {data=1001}", WaitRequest("finishTask"));
            RunUntil(() => Labels("DailyView/DailyTask/Grid/1001").Contains("Claimed"));

            Tap("DailyView/Tabs/Tab3", 30);
            Assert.Contains("Chapter 1", Labels("DailyView/ChapterAward/Grid/1"));
            Assert.DoesNotContain("Claim", Labels("DailyView/ChapterAward/Grid/2"));
            Tap("DailyView/ChapterAward/Grid/1/btnGet");
            Assert.Equal("request chapterAward IntData {data=1}", WaitRequest("chapterAward"));
            RunUntil(() => Labels("DailyView/ChapterAward/Grid/1").Contains("Claimed"));

            Tap("DailyView/Tabs/Tab4", 30);
            // The total activeness of 30 is shown next to the chest progress of 10/30, and a tap
            // on the first chest sends data=1.
            Assert.Contains("30", Labels("DailyView/Activeness/LabTotalActive"));
            Assert.Contains("10/30", Labels("DailyView/Activeness/Award/ProgressActive"));
            Tap("DailyView/Activeness/Award/ChestGroup(Clone)/Chest");
            Assert.Equal("request awardActive IntData {data=1}", WaitRequest("awardActive"));

            Tap("DailyView/Tabs/Tab2", 30);
            // 10 of 20 achievement points gives 50%, and claiming a0001 brings the title to 20/20.
            Assert.Contains("10/20", Labels("DailyView/Achieve/AchieveTitle"));
            Assert.Contains("50%", Labels("DailyView/Achieve/AchieveTitle"));
            // The row text keeps its colour markup, so the expected string includes the tags
            // exactly as shown.
            Assert.Contains("[ffc800]First Steps[-] [00ff00](5/5)[-]", Labels("DailyView/Achieve/Achieve/UIGrid/a0001"));
            Tap("DailyView/Achieve/Achieve/UIGrid/a0001/BtnGet");
            Assert.Equal("request awardAchievement IntData {data=1}", WaitRequest("awardAchievement"));
            RunUntil(() => Labels("DailyView/Achieve/AchieveTitle").Contains("20/20"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Three days in a row are logged in. Day 2 is claimed, which sends data=2, the prize popup
        /// shows the 400 just taken, and the award label moves on to 600.
        /// </summary>
        [Fact]
        public void ReturningRewardOfTheFirstUnclaimedDayIsClaimed()
        {
            EnterCity("dailies.json");
            Tap("MainUI/topObject/secondGrid/3btnRelogin", 30);
            Assert.Contains("Logged in 3 days in a row", Labels("ReloginView/content"));
            Assert.Contains("400", Labels("ReloginView/content/award"));

            // Day 5 is not reached yet: Get's collider is off, a tap reaches nothing and nothing is sent.
            Tap("ReloginView/content/dayList/5");
            // UICamera.Tap returns whether anything took the tap, so false checks Get directly,
            // and the ten frames give a late send time to show up before Requests is read.
            Assert.False(UICamera.Tap("ReloginView/btnGet"));
            PlayerLoop.RunFrames(10);
            Assert.Empty(Requests("reLoginAward"));

            Tap("ReloginView/content/dayList/2");
            Tap("ReloginView/btnGet");
            Assert.Equal("request reLoginAward IntData {data=2}", WaitRequest("reLoginAward"));
            RunUntil(() => Labels("ReloginView/content/award").Contains("600"));
            Assert.Contains("400", Labels("PrizePopView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Opens the event list, claims the first award of event 11, and then posts a gift code,
        /// first with an empty input and then with one.
        /// </summary>
        [Fact]
        public void EventAwardIsClaimedAndGiftCodeIsPosted()
        {
            EnterCity("dailies.json");
            Tap("MainUI/topObject/secondGrid/1btnOpActivity");
            // The operateGet reply is awaited but not asserted. Panel 1 fills only after that
            // reply.
            WaitRequest("operateGet");
            RunUntil(() => Labels("OpActivityView/1").Contains("Log in for gifts"));
            Assert.Contains("Daily Gift", Labels("OpActivityView/TabPanel/TabGrid/00011"));
            Assert.Contains("Big Spender", Labels("OpActivityView/TabPanel/TabGrid/00112"));
            // Single fails if LabelTime holds more than one label. The countdown text changes, so
            // only its prefix is checked.
            Assert.StartsWith("Ends in ", Labels("OpActivityView/1/LabelTime").Single());
            Assert.Contains("Claim", Labels("OpActivityView/1/AwardView/AwardsGrid/0/BtnGet"));

            Tap("OpActivityView/1/AwardView/AwardsGrid/0/BtnGet");
            // DoubleIntData pairs event key 11, the event of tab 00011, with award row 1.
            Assert.Equal("request operateAward DoubleIntData {key=11, value=1}", WaitRequest("operateAward"));
            RunUntil(() => Labels("OpActivityView/1/AwardView").Contains("Claimed"));
            Assert.Contains("500", Labels("PrizePopView"));

            Tap("OpActivityView/TabPanel/TabGrid/0020");
            Tap("OpActivityView/OpGift/BtnSend");
            Assert.Contains("Please enter a gift code.", Labels("PopView"));
            // The gift code goes over HTTP rather than as a request, so this check reads
            // m_Server.RequestLog instead of Requests.
            Assert.DoesNotContain(m_Server.RequestLog, l => l.StartsWith("http POST /gift"));

            // Type returns a bool that must be true for the code to count as entered.
            Assert.True(UICamera.Type("OpActivityView/OpGift/InputCode", "ABC123"));
            Tap("OpActivityView/OpGift/BtnSend");
            RunUntil(() => Labels("PopView").Contains("This gift code does not exist."));
            // The posted form carries the typed key and the user id alice, and the popup shows the
            // server's answer.
            Assert.Contains(m_Server.RequestLog, l => l.StartsWith("http POST /gift key=ABC123&userId=alice"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Opening the view asks for drill 1. The fight then runs on the loop, reports overFdFight
        /// without any tap, shows ResultView and returns to GameCity once the result is closed.
        /// </summary>
        [Fact]
        public void FestivalDrillShowsItsLevelAndStartsTheFight()
        {
            EnterCity("dailies.json");
            Tap("MainUI/topObject/secondGrid/7btnFd");
            Assert.Equal("request festivalDrill IntData {data=1}", WaitRequest("festivalDrill"));
            RunUntil(() => Labels("YingChunJiaoChangView").Contains("3"));
            Assert.Contains("Village Road", Labels("YingChunJiaoChangView"));
            Assert.Contains("Drill with the festival troops for prizes.", Labels("YingChunJiaoChangView"));

            Tap("YingChunJiaoChangView/btnFight");
            Assert.Equal("request fdFight IntData {data=1}", WaitRequest("fdFight"));
            // Checking eBattleType as well as kFightMain keeps a fight of another type from
            // passing this wait.
            RunUntil(() => FightData.Instance().kFightMain != null && FightData.Instance().eBattleType == EBattleType.BT_FDFight);
            Assert.Equal("request overFdFight IntData {data=3}", WaitRequest("overFdFight"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            // Frames run after ResultView is enabled and before its reward labels are read.
            PlayerLoop.RunFrames(60);
            Assert.Contains("Exp Potion S", Labels("ResultView"));
            Tap("ResultView/btnClose", 60);
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>());
            PlayerLoop.RunFrames(60);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Office 2 needs 3 heroes and the player has 2, so only office 1 is filled. The last
        /// checks read the record line and make sure no key=2 request was sent.
        /// </summary>
        [Fact]
        public void OfficialIsSeatedAndTooFewHeroesShowTheMessage()
        {
            EnterCity("camp.json");
            Tap("MainUI/bottomObject/showGrid/6btnRoyalWorld", 30);
            Assert.Contains("An office is empty and you have heroes to seat in it.", Labels("RoyalWorldView/RecordPanel"));
            Tap("RoyalWorldView/btnContainer/UIGrid/1btnRoyal", 30);

            Tap("RoyalView/PeoplePanel/container/2/headIcon", 30);
            Assert.Contains("This office opens with 3 heroes; you have 2.", Labels("PopView"));

            Tap("RoyalView/PeoplePanel/container/1/headIcon", 30);
            Assert.Contains("Captain", Labels("RoyalView/rightPanel/Panel"));
            Assert.Contains("Needs a Green hero", Labels("RoyalView/rightPanel/Panel"));
            Tap("RoyalView/rightPanel/Panel/spChange", 30);
            Tap("RoyalView/ChooseHeroPanel/UIScrollView/heroGrid/template(Clone)");
            // The request pairs office key 1 with hero 101, the first row of the chooser.
            Assert.Equal("request setOfficial OfficialData {key=1, heroId=101}", WaitRequest("setOfficial"));
            PlayerLoop.RunFrames(30);
            Tap("RoyalView/btnClose", 30);
            // EndsWith skips the start of the record line, which ends with the ']' ahead of the
            // checked text.
            Assert.Contains(Labels("RoyalWorldView/RecordPanel"), l => l.EndsWith("] [00FFFF]Spearman+1[-] now serves as [00FF00]Captain[-]."));
            Assert.DoesNotContain(m_Server.RequestLog, l => l.StartsWith("request setOfficial OfficialData {key=2"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// The same chooser row is picked for teacher and target, yet the request carries fHero=101
        /// and tHero=102, so the chooser offers a different hero for each slot.
        /// </summary>
        [Fact]
        public void HeroIsTrained()
        {
            EnterCity("camp.json");
            Tap("MainUI/bottomObject/showGrid/6btnRoyalWorld", 30);
            Tap("RoyalWorldView/btnContainer/UIGrid/2btnJiaoLianChang", 30);
            Tap("TrainView/teachPanel/firstTeach/souce", 30);
            Tap("TrainView/ChooseHeroPanel/UIScrollView/heroGrid/template(Clone)", 30);
            Tap("TrainView/teachPanel/firstTeach/target", 30);
            Tap("TrainView/ChooseHeroPanel/UIScrollView/heroGrid/template(Clone)", 30);
            Assert.Contains("Spearman+1", Labels("TrainView/teachPanel/firstTeach/souce"));
            Assert.Contains("Lv.20", Labels("TrainView/teachPanel/firstTeach/souce"));
            Assert.Contains("Rider+1", Labels("TrainView/teachPanel/firstTeach/target"));

            Tap("TrainView/teachPanel/firstTeach/expGrid/low");
            // The low option of expGrid sends timeType=1 with time=0 and exp=0.
            Assert.Equal("request trainingHero TrainingData {fHero=101, tHero=102, time=0, pos=1, timeType=1, exp=0}", WaitRequest("trainingHero"));
            RunUntil(() => UICamera.Find("TrainView/teachPanel/firstTeach/btnGetExp") != null);
            // Both heroes are busy now: the second slot has no teacher to choose, and nothing is sent.
            Tap("TrainView/teachPanel/secondTeach/souce", 30);
            Assert.Contains("No hero can teach: a teacher needs a level above 1 and must be free.", Labels("PopView"));
            // A single trainingHero shows the tap on the second slot sent nothing.
            Assert.Single(Requests("trainingHero"));
            Tap("TrainView/teachPanel/firstTeach/btnGetExp");
            Assert.Equal("request overTrain IntData {data=1}", WaitRequest("overTrain"));
            // The end of training is detected when "Exp to gain: 600" leaves the first slot after
            // overTrain.
            RunUntil(() => !Labels("TrainView/teachPanel/firstTeach").Contains("Exp to gain: 600"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Covers one army's stats, a refused read with no copy of the book, two reads on two
        /// armies, and the cavalry's break to rank 2.
        /// </summary>
        [Fact]
        public void StrategyBookIsReadAnArmyBreaksThroughAndAMissingBookShowsTheMessage()
        {
            EnterCity("camp.json");
            Tap("MainUI/bottomObject/showGrid/6btnRoyalWorld", 30);
            Tap("RoyalWorldView/btnContainer/UIGrid/5btnBingFa", 30);
            Assert.Contains("Rank 1", Labels("BingFaView/showContent/left"));
            Assert.Contains("Health", Labels("BingFaView/showContent/right/attrGrid/attrShengMing"));
            // Health starts at 20/100, and one read of book2 moves it to 40/100 and Fatigue from
            // 0/100 to 5/100.
            Assert.Contains("20/100", Labels("BingFaView/showContent/right/attrGrid/attrShengMing"));
            Assert.Contains("Resistance", Labels("BingFaView/showContent/right/attrGrid/attrFaFang"));
            Assert.Contains("Fatigue 0/100", Labels("BingFaView/showContent/right/tiredSlider"));
            Assert.Contains("Exp+20", Labels("BingFaView/showContent/right/books/book2"));
            Assert.Contains("Rank 2: HP + 40", Labels("BingFaView/showContent/left/phaseGrid/phase1"));

            Tap("BingFaView/showContent/right/books/book1");
            Assert.Contains("You have no copy of this book.", Labels("PopView"));
            Assert.Empty(Requests("strategicUp"));

            Tap("BingFaView/showContent/right/books/book2");
            // id is the strategy, itemId the book item, and num the count of copies used.
            Assert.Equal("request strategicUp StrategicUpData {id=1, itemId=80302, num=1}", WaitRequest("strategicUp"));
            RunUntil(() => Labels("BingFaView/showContent/right/attrGrid/attrShengMing").Contains("40/100"));
            Assert.Contains("Fatigue 5/100", Labels("BingFaView/showContent/right/tiredSlider"));

            // The archer tab shows the archers' books, and its book is read for the archers.
            Tap("BingFaView/showContent/ArmyGrid/gong");
            Assert.Contains("Archer Manual", Labels("BingFaView/showContent/right/books/book2"));
            Tap("BingFaView/showContent/right/books/book2");
            // The second read is found by waiting for the count to reach 2 and then reading index
            // 1, the later request.
            RunUntil(() => Requests("strategicUp").Count == 2);
            Assert.Equal("request strategicUp StrategicUpData {id=3, itemId=80310, num=1}", Requests("strategicUp")[1]);
            RunUntil(() => Labels("BingFaView/showContent/right/attrGrid/attrShengMing").Contains("20/100"));

            // The cavalry's four strategies stand at level 2, the condition of its rank 2: it breaks through.
            Tap("BingFaView/showContent/ArmyGrid/qi");
            Tap("BingFaView/showContent/right/btnTuPo");
            Assert.Contains("Rank 2", Labels("BingFaView/TuPoPanel/tuPoUIContent/rightContent"));
            // (3/2) shows 3 items held against 2 needed, so the break goes ahead and sends armyUp.
            Assert.Contains("(3/2)", Labels("BingFaView/TuPoPanel/tuPoUIContent/item"));
            Tap("BingFaView/TuPoPanel/tuPoUIContent/btnTuPo");
            Assert.Equal("request armyUp IntData {data=2}", WaitRequest("armyUp"));
            RunUntil(() => Labels("BingFaView/showContent/left").Contains("Rank 2"));
            Assert.Contains("Next rank at strategy level 3", Labels("BingFaView/showContent/left"));
            Assert.Contains("Your Cavalry broke through to a new rank.", Labels("BingFaView/TuPoPanel/TuPoBack"));
            Assert.Empty(PlayerLoop.Exceptions);
        }
        /// <summary>
        /// Explores area 3 from the colour map, starts it with the default team, reopens the same
        /// spot to reach the busy view, and claims its award.
        /// </summary>
        [Fact]
        public void AreaIsExploredAndItsAwardClaimed()
        {
            EnterCity("camp.json");
            Tap("MainUI/bottomObject/showGrid/6btnRoyalWorld", 30);
            Tap("RoyalWorldView/btnContainer/UIGrid/3btnTanSuo", 30);
            // Each area label carries its level in brackets.
            Assert.Contains("(Lv.10)", Labels("DiscoveryView/container/area2"));
            Assert.Contains("(Lv.65)", Labels("DiscoveryView/container/area13"));

            // Area 3 is the third column of the colour map's upper row; the server answers with that area's terrains.
            Assert.True(UICamera.Tap("DiscoveryView/back", new Vector2(457, 500)));
            Assert.Equal("request exploreRef IntData {data=3}", WaitRequest("exploreRef"));
            RunUntil(() => Labels("DiscoveryView/FreePanel/top").Contains("Misty Lake(Lv.15)"));
            Assert.Contains("Lake Trail", Labels("DiscoveryView/FreePanel/mid/level1"));
            Assert.Contains("01:00:00", Labels("DiscoveryView/FreePanel/mid/level1"));
            Assert.Contains("1 Spearman", Labels("DiscoveryView/FreePanel/mid/level1/needGrid"));
            Assert.Contains("No Cavalry", Labels("DiscoveryView/FreePanel/mid/level3/needGrid"));

            Tap("DiscoveryView/FreePanel/btnFight");
            // The team holds heroes 101 and 102 at positions 1 and 2, and pvpTeam is left empty.
            Assert.Equal("request exploreStart ExploreMapData {distId=301, team={pveTeam=[{heroId=101, pos=1}, {heroId=102, pos=2}], pvpTeam=[]}}", WaitRequest("exploreStart"));
            PlayerLoop.RunFrames(30);
            // The same map point tapped again after exploreStart leads to DiscoveryBusyView, whose
            // top text waits for the end of the exploration.
            Assert.True(UICamera.Tap("DiscoveryView/back", new Vector2(457, 500)));
            RunUntil(() => Labels("DiscoveryBusyView/BusyPanel/top").Contains("Exploration finished"));
            Assert.Contains(Labels("DiscoveryBusyView/BusyPanel/bottom/LogPanel"), l => l.EndsWith("] Bandits blocked the road: shake the money tree to pay their toll [00ff00](1/1)[-]"));
            Tap("DiscoveryBusyView/BusyPanel/bottom/btnGetAward");
            // The award is claimed with dist id 301, the id sent by exploreStart.
            Assert.Equal("request exploreAward IntData {data=301}", WaitRequest("exploreAward"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>
        /// Lists the gear shards, is refused the small pill for lack of materials, opens the rivals
        /// of shard 13001, and raids the first of them through to the result and back to GameCity.
        /// </summary>
        [Fact]
        public void SnatchListsFragmentsAndRivalsAndStartsTheRaid()
        {
            EnterCity("camp.json");
            Tap("MainUI/bottomObject/showGrid/6btnRoyalWorld", 30);
            Tap("RoyalWorldView/btnContainer/UIGrid/4btnDuoBao", 30);
            // The first toggle's text appears only after the list has arrived, so RunUntil waits
            // on it.
            RunUntil(() => Labels("SnatchMainView/GridTog/1").Contains("Gear"));
            Assert.Contains("Iron Spear Shard", Labels("SnatchMainView/Result/Material/0"));
            Assert.Contains("1/3", Labels("SnatchMainView/Result/Material/0"));

            Tap("SnatchMainView/Btn_RefuseFight", 30);
            Tap("SnatchMainView/PopRefuseFight/Bg/SmallRefusePill", 30);
            Assert.Contains("Not enough materials.", Labels("PopView"));
            Assert.Empty(Requests("useItem"));

            Tap("SnatchMainView/Result/Material/0/ItemIcon");
            // key=1 with value=13001 names the tapped shard, and the rivals come in the reply.
            Assert.Equal("request readyRaiders DoubleIntData {key=1, value=13001}", WaitRequest("readyRaiders"));
            RunUntil(() => Labels("SnatchView/ShowPanel/EnemyPanel").Contains("Rival A"));
            Assert.Contains("900", Labels("SnatchView/ShowPanel/EnemyPanel"));
            Assert.Contains("8", Labels("SnatchView/ShowPanel/Self/Lbl_TimeLeft"));

            Tap("SnatchView/ShowPanel/EnemyPanel/UIGrid/enemyTemplate(Clone)/btnFight");
            Assert.Equal("request startRaiders IntData {data=2001}", WaitRequest("startRaiders"));
            // As with the drill, the battle type BT_RAIDERS confirms that this fight is the raid.
            RunUntil(() => FightData.Instance().kFightMain != null && FightData.Instance().eBattleType == EBattleType.BT_RAIDERS);
            Assert.Equal("request overRaiders IntData {data=3}", WaitRequest("overRaiders"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            PlayerLoop.RunFrames(60);
            Tap("ResultView/btnClose", 60);
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>());
            PlayerLoop.RunFrames(60);
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
