using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The fight loop every fight runs (FightNetLogic.OnStartBattle, GameFight, FightMain, the units' behaviour
    /// trees, FightData.SendFightResult, ResultView), a campaign level, the chapter's star chests, the sweep and the PVE
    /// formation, from the city of scenario battle.json.
    /// </summary>
    public class BattleTests : ClientTest
    {
        /// <summary>The task guide walks to the chapter door; the chapter opens the task level's LevelInfoView.</summary>
        void OpenTaskLevel()
        {
            EnterCity("battle.json");
            Tap("MainUI/topObject/BtnTaskGuide");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<LevelInfoView>());
            PlayerLoop.RunFrames(30);
        }

        [Fact]
        public void CampaignLevelIsFoughtAndWonWithItsStars()
        {
            OpenTaskLevel();
            Assert.Contains("sceneId=30001", WaitRequest("enterScene"));
            var info = Labels("LevelInfoView");
            Assert.Contains("Village Road", info);
            Assert.Contains("Win within 120 seconds.", info);
            Assert.Contains("Bandit Chief", info);
            Assert.Contains("60/6", info);

            Tap("LevelInfoView/bottom/btns/btnStart");
            Assert.Equal("request startPve IntData {data=1}", WaitRequest("startPve"));
            RunUntil(() => FightData.Instance().kFightMain != null && FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy).Count == 2);
            Assert.Equal(2, FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self).Count);
            // The star button shows the level's conditions, the win's marked as required.
            RunUntil(() => UICamera.Find("FightView/MyHero_Pnl/LeftButtom/Grid/StarCondition/BtnStarCondition") != null);
            Tap("FightView/MyHero_Pnl/LeftButtom/Grid/StarCondition/BtnStarCondition");
            Assert.Contains("Win the battle. (required)", Labels("FightView/MyHero_Pnl/LeftButtom/StarCondition"));
            // The heroes walk to the bandits, hit them through their motion events and kill both; the three star
            // conditions of the reply hold, so overPve carries 3.
            Assert.Equal("request overPve IntData {data=3}", WaitRequest("overPve"));
            Assert.Equal(EBattleResult.BR_Win, FightData.Instance().eBattleResult);
            Assert.All(FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy), a => Assert.True(a.IsDead()));
            // Spawned 16 apart (z -8 and 8), both sides walked into reach; the heroes took the bandits' hits.
            Assert.All(FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self), a => Assert.True(a.transform.position.z > -4 && a.GetMiliData().fHP > 0 && a.GetMiliData().fHP < 1000));

            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            PlayerLoop.RunFrames(60);
            var result = Labels("ResultView");
            Assert.Contains("Win the battle.[00ff00](1/1)[-]", result);
            Assert.Contains("Lose no hero.[00ff00](2/2)[-]", result);
            Assert.Contains("50", result);
            Assert.Contains("100", result);
            Tap("ResultView/btnClose", 60);
            RunUntil(() => Requests("enterScene").Count == 2 && GUIManager.Instance.IsViewEnabled<ChapterView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ChapterStarChestIsClaimed()
        {
            OpenTaskLevel();
            Tap("LevelInfoView/BackGround");
            Assert.Contains("6/30", Labels("ChapterView"));

            // The second chest (13 stars) is not reached: its prize is only shown.
            Tap("ChapterView/UpPanel/starPrizeObj/progress/starBar/target2");
            Assert.Equal(new[] { "Exp Potion S", "10" }, Labels("PrizePopView"));
            Assert.Empty(Requests("awardPveStar"));
            GUIManager.Instance.HideView<PrizePopView>();

            Tap("ChapterView/UpPanel/starPrizeObj/progress/starBar/target1", 30);
            Assert.Equal("request awardPveStar DoubleIntData {key=1, value=1}", WaitRequest("awardPveStar"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<PrizePopView>());
            Assert.Equal(new[] { "Exp Potion S", "5" }, Labels("PrizePopView"));
            Assert.Equal("icon_baoxiang1", UICamera.Find("ChapterView/UpPanel/starPrizeObj/progress/starBar/target1").GetComponent<UISprite>().spriteName);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ClearedLevelIsSwept()
        {
            OpenTaskLevel();
            Tap("LevelInfoView/bottom/btns/btnSaoDang");
            Assert.Contains("Sweep 1 time(s) for 6 stamina?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Equal("request sweepPve IntData {data=1}", WaitRequest("sweepPve"));
            RunUntil(() => Labels("SaoDangView").Contains("Sweep 1"));
            var sweep = Labels("SaoDangView");
            Assert.Contains("Aria", sweep);
            Assert.Contains("Lv.12", sweep);
            Assert.Contains("Exp+50", sweep);
            Assert.Contains("Spearman", sweep);
            Assert.Contains("Lv.10", sweep);
            Assert.Contains("Money", sweep);
            Assert.Contains("100", sweep);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void HeroIsPutIntoTheFreeFormationSlot()
        {
            EnterCity("battle.json");
            Tap("MainUI/bottomObject/showGrid/4btnZhenXing", 30);
            var team = Labels("HeroTeamView");
            Assert.Contains("Spearman+1", team);
            Assert.Contains("Tap to add a hero", team);

            // Replacing a hero opens only from level 5 on: the lock names level 4 and nothing is sent.
            Tap("HeroTeamView/Pnl_HeroTeam/Scroll View/Btn_ChangeHero_1");
            Assert.Contains("Unlocked after Hill Fort", Labels("PopView"));
            Assert.Empty(Requests("setTeam"));
            GUIManager.Instance.HideView<PopView>();

            // Slot 3 opens after Dry Well: its collider is off, so a tap reaches nothing and nothing is sent.
            Assert.Contains("Unlocked after Dry Well", team);
            Assert.False(UICamera.Tap("HeroTeamView/Pnl_HeroTeam/Scroll View/UIGrid/3/null"));
            PlayerLoop.RunFrames(30);
            Assert.False(GUIManager.Instance.IsViewEnabled<HeroDicView>());
            Assert.Empty(Requests("setTeam"));

            Tap("HeroTeamView/Pnl_HeroTeam/Scroll View/UIGrid/2/null", 30);
            var heroes = Labels("HeroDicView");
            Assert.Contains("Rider+1", heroes);
            Assert.Contains("Lv:8", heroes);
            Tap("HeroDicView/HeroPanel/HerosAll/c00001", 30);
            Assert.Contains("Join the team", Labels("HeroDicView"));
            Tap("HeroDicView/Wgt_HeroInfo/Btn_SelectHero", 60);
            Assert.Equal("request setTeam TeamData {pveTeam=[{heroId=101, pos=1}, {heroId=102, pos=2}], pvpTeam=[]}", WaitRequest("setTeam"));
            // cbSetTeam closes the hero list and the team view shows the new hero in slot 2.
            RunUntil(() => !GUIManager.Instance.IsViewEnabled<HeroDicView>() && GUIManager.Instance.IsViewEnabled<HeroTeamView>());
            Assert.NotNull(UICamera.Find("HeroTeamView/Pnl_HeroTeam/Scroll View/UIGrid/2/102"));
            Assert.Contains("Rider+1", Labels("HeroTeamView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void CampaignLevelIsLostByTheLevelsLoseCondition()
        {
            EnterCity("battle_lose.json");
            Tap("MainUI/topObject/BtnTaskGuide");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<LevelInfoView>());
            PlayerLoop.RunFrames(30);
            Tap("LevelInfoView/bottom/btns/btnStart");
            // The bandits kill both heroes: Level 1's loseReq "4" (all own heroes dead) ends the fight as a loss.
            Assert.Equal("request overPve IntData {data=-1}", WaitRequest("overPve"));
            Assert.Equal(EBattleResult.BR_Lose, FightData.Instance().eBattleResult);
            Assert.All(FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self), a => Assert.True(a.IsDead()));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            PlayerLoop.RunFrames(60);
            System.Console.WriteLine("LOSE " + string.Join("|", Labels("ResultView")));
            Tap("ResultView/btnClose", 60);
            RunUntil(() => Requests("enterScene").Count == 2 && GUIManager.Instance.IsViewEnabled<ChapterView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void TutorialBattlePicksAHeroAndWins()
        {
            Boot("battle_tutorial.json");
            LogIn("alice", "secret1");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<CreateRoleView>());
            PlayerLoop.RunFrames(150);
            Tap("CreateRoleView/PlayerGrid/4", 150);
            RunUntil(() => GUIManager.Instance.IsViewEnabled<CreateRoleView>());
            Assert.True(UICamera.Type("CreateRoleView/InputName", "Mira"));
            Tap("CreateRoleView/BtnEnterGame");
            Assert.Contains("{name=Mira, playerId=4}", WaitRequest("createCharacter"));

            // cbFBattle: the scripted fight (BattleGuide) talks, shows the field, casts the big skills, then asks for a hero.
            RunUntil(() => GUIManager.Instance.IsViewEnabled<SelectHeroView>());
            Assert.True(GameMain.Instance.IsGameState<GameFight>());
            PlayerLoop.RunFrames(60);
            var pick = Labels("SelectHeroView");
            // The carousel turns a few times and stops at the Archer (30002); the skills are the Hero row's at level 10.
            Assert.Contains("Archer", pick);
            Assert.Contains("Charge", pick);
            Assert.Contains("Charge, level 10.", pick);
            Tap("SelectHeroView/Wgt_SelectHero/Info/Btn_Confirm", 30);
            Assert.Equal("request selectHero IntData {data=30002}", WaitRequest("selectHero"));

            // The guide waits for a tap on the battlefield at Zhang Jiao, then for the picked hero's skill button.
            RunUntil(() => FightData.Instance().kPlayerOrder.m_nGuideNeedArmyId == 500001 && FightData.Instance().kPlayerOrder.enabled);
            // The ground is touched just behind Zhang Jiao, seen from the picked hero, so he is the unit nearest the touch.
            Vector3 zhangJiao = FightData.Instance().kBattleGuide.zhangjiaoArmy.GetPos();
            Vector3 behind = zhangJiao + (zhangJiao - FightData.Instance().kBattleGuide.selectArmy.GetPos()).normalized * 0.5f;
            Assert.True(FingerGestures.Touch("Fight_1", 1, behind));
            Assert.True(FightData.Instance().kBattleGuide.yingdao1Finish);
            string skill = "FightView/MyHero_Pnl/RightButtom/Skills/30002/Skill";
            RunUntil(() => Time.timeScale == 0 && UICamera.Find(skill) != null);
            Tap(skill);
            Assert.True(FightData.Instance().kBattleGuide.yingdao2Finish);

            // Zhang Jiao falls, the guide wins the fight and the city follows; the tutorial sends no over request.
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.Empty(m_Server.RequestLog.Where(l => l.StartsWith("request over")));
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
