/*
 * Drives the client through taps on the heroes.json scenario and checks hero levelling, rank-up,
 * skills, innate skills, talents, awakening, inheritance, the profile, the gacha and beauties.
 * Each test enters the city, taps UI paths, and checks the text of each request the client sends
 * with WaitRequest. It then runs frames until the reply changes the labels and asserts the new
 * text. Refusals are checked by asserting that no request of that kind was sent. Every test ends
 * by asserting that PlayerLoop caught no exceptions, so a thrown error fails the test even when
 * the labels look right.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Hero growth, the gacha, beauties and the profile, on scenario heroes.json: Spearman 101
    /// (rank 2, lv 20), Rider 102 (rank 0, lv 5), Halberdier 103 (rank 6, lv 12, innate skills), potions and stones.
    /// </summary>
    public class HeroTests : ClientTest
    {
        /// <summary>
        /// Path prefix of the hero detail panel inside HeroInfo; most paths in these tests are
        /// built on it, so a move of that panel changes only this string.
        /// </summary>
        const string Info = "HeroInfo/Pnl_SpecHeroInfo/Wgt_SpecHeroInfo/";

        /// <summary>From the city: the hero button, the gallery entry (or the first hero), then the hero's HeroInfo.</summary>
        void OpenHeroInfo(string galleryItem = null)
        {
            // The helper enters the city itself, so tests that use it start with it instead of
            // calling EnterCity.
            EnterCity("heroes.json");
            Tap("MainUI/bottomObject/showGrid/5btnWuJiang", 30);
            // With no gallery item the view's own selection is opened; tests calling
            // OpenHeroInfo() then see Spearman+2, so that default is the Spearman.
            if (galleryItem != null) Tap("HeroSpecInfoView/HeroPanel/HerosAll/" + galleryItem);
            Tap("HeroSpecInfoView/Wgt_HeroInfo/Btn_SelectHero", 30);
        }

        /// <summary>Runs frames until an animation or a reply shows the object, then taps it.</summary>
        static void TapWhenShown(string path)
        {
            // Tapping before the object exists would find no target, so frames run until an
            // animation or a reply has created it.
            RunUntil(() => UICamera.Find(path) != null);
            Tap(path, 30);
        }

        [Fact]
        public void ExpPotionLevelsUpTheHero()
        {
            // Gallery entry a00001 opens the Rider, as the label check below confirms.
            OpenHeroInfo("a00001");
            Tap(Info + "Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroLevelUp", 30);
            Assert.Contains("Rider", Labels("HeroInfo"));
            Assert.Contains("Lv.5", Labels(Info + "Wgt_HeroLevelUp"));
            // Labels returns a subtree's texts in order, so the potion row is its name followed by
            // the count held.
            Assert.Equal(new[] { "Exp Potion S", "5" }, Labels(Info + "Wgt_HeroLevelUp/Wgt_HeroLevelUpCost/Exp/Scroll View/Grid/ExpPotion_3"));

            Tap(Info + "Wgt_HeroLevelUp/Wgt_HeroLevelUpCost/Exp/Scroll View/Grid/ExpPotion_3");
            // The request names the item, a count of 1 and hero 102, the Rider.
            Assert.Contains("key=80001, num=1, heroId=102", WaitRequest("useItem"));
            // After the reply shows level 6, 60 more frames let the display settle; the potion
            // count then reads 4, one less than the 5 before.
            RunUntil(() => Labels("HeroInfo").Contains("6 Lv"));
            PlayerLoop.RunFrames(60);
            Assert.Contains("6 Lv", Labels("HeroInfo"));
            Assert.Contains("Lv.6", Labels(Info + "Wgt_HeroLevelUp"));
            Assert.Equal(new[] { "Exp Potion S", "4" }, Labels(Info + "Wgt_HeroLevelUp/Wgt_HeroLevelUpCost/Exp/Scroll View/Grid/ExpPotion_3"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void LockedHeroShowsTheActiveSkillsOfItsRow()
        {
            // The Crossbowman is not owned, yet its attribute page still lists its row's active
            // skills.
            OpenHeroInfo("d230003");
            Tap(Info + "Wgt_HeroInfo/Btn_ShowHeroAttribute", 30);
            // The Crossbowman's row has Charge and Guard, big skills 1 and 3: the middle row stays hidden.
            const string Skills = Info + "Wgt_HeroAttribute/Scroll View/Grid/Lbl_ActiveSkill_";
            Assert.Equal(new[] { "Charge" }, Labels(Skills + "1_Name"));
            // A hidden row has no visible labels, so its name list is empty rather than blank
            // text.
            Assert.Empty(Labels(Skills + "2_Name"));
            Assert.Equal(new[] { "Guard" }, Labels(Skills + "3_Name"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void StarUpRaisesTheRank()
        {
            OpenHeroInfo();
            // Rank 2 shows as +2 on the name.
            Assert.Contains("Spearman+2", Labels("HeroInfo"));
            Tap(Info + "Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_HeroRankUp", 30);
            Assert.Contains("Spearman Soul Stone", Labels(Info + "Wgt_HeroRankUp"));
            // 25 stones held against 20 needed, so the rank-up is allowed and a request goes out.
            Assert.Contains("(25/20)", Labels(Info + "Wgt_HeroRankUp"));
            Assert.Contains("Fine·Spearman", Labels(Info + "Wgt_HeroRankUp/Wgt_HeroRankInfo"));

            Tap(Info + "Wgt_HeroRankUp/Wgt_HeroRankObtain/Btn_RankUp");
            Assert.Contains("heroId=101, equipId=0", WaitRequest("starHero"));
            RunUntil(() => Labels(Info + "Wgt_HeroPortrait").Contains("Fine·Spearman"));
            Assert.Contains("Fine·Spearman", Labels(Info + "Wgt_HeroPortrait"));
            // The portrait now shows the new rank, and the rank panel previews the following one,
            // Fine·Spearman+1.
            Assert.Contains("Fine·Spearman+1", Labels(Info + "Wgt_HeroRankUp/Wgt_HeroRankInfo"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void SkillTrainsAndResets()
        {
            OpenHeroInfo();
            // Groove 2 is still locked; the refusal comes from the client alone, since no
            // activeSkill request is sent.
            Tap(Info + "Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_2", 30);
            Tap("SkillOperateView/Wgt_SkillActivate/Wgt_ActivateInfo/Btn_Activate");
            Assert.Contains("Unlocks at 2 stars.", Labels("PopView"));
            Assert.Empty(Requests("activeSkill"));

            Tap(Info + "Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1", 30);
            Assert.Contains("Charge", Labels("SkillOperateView"));
            Assert.Contains("Spear Skill Scroll 5/1", Labels("SkillOperateView"));
            // Level, a value that stays 8 through training and reset, and the level description.
            Assert.Equal(new[] { "1", "8", "Charge, level 1." }, Labels("SkillOperateView/Wgt_SkillLevelUp/Wgt_SkillLevelInfo/Wgt_CurLevelInfo"));

            Tap("SkillOperateView/Wgt_SkillLevelUp/Wgt_HeroLevelUpCost/Btn_LevelUp");
            Assert.Contains("heroId=101, skillId=1101, succRate=0", WaitRequest("upSkill"));
            RunUntil(() => Labels("SkillOperateView").Contains("Charge, level 2."));
            Assert.Equal(new[] { "2", "8", "Charge, level 2." }, Labels("SkillOperateView/Wgt_SkillLevelUp/Wgt_SkillLevelInfo/Wgt_CurLevelInfo"));
            // The skill groove in HeroInfo shows the new level too, so one reply refreshes both
            // views.
            Assert.Contains("2", Labels(Info + "Wgt_HeroInfo/Wgt_HeroInfoSkill/Grid/Btn_HeroSkillGroove_1"));

            // The reset goes through a confirmation popup before resetSkill is sent.
            Tap("SkillOperateView/Wgt_SkillLevelUp/Wgt_SkillLevelInfo/Spr_LevelUpProcess/Btn_Reset");
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("heroId=101, skillId=1101", WaitRequest("resetSkill"));
            RunUntil(() => Labels("SkillOperateView").Contains("Charge, level 1."));
            Assert.Equal(new[] { "1", "8", "Charge, level 1." }, Labels("SkillOperateView/Wgt_SkillLevelUp/Wgt_SkillLevelInfo/Wgt_CurLevelInfo"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void InnateSkillIsLearnedCarriedRaisedAndReset()
        {
            const string Panel = Info + "Wgt_HeroInnateSkill/";
            OpenHeroInfo("c00002");
            Tap(Info + "Wgt_HeroInfo/Wgt_HeroInfoMenu/Grid/Btn_InnateSkill", 30);
            // Shield Wall is not learned yet, so its row has no Lv label; 6 scrolls are held and 1
            // is needed.
            Assert.Equal(new[] { "Shield Wall", "Insight Scroll(6/1)" }, Labels(Panel + "Wgt_InnateSkillMain/1"));
            Assert.Equal(new[] { "Sweep", "Lv.2", "Insight Scroll(6/3)" }, Labels(Panel + "Wgt_InnateSkillMain/2"));

            Tap(Panel + "Wgt_InnateSkillMain/1/Btn_Study", 30);
            // Learning spends one scroll: 6 becomes 5, and the next cost shown is 2.
            Assert.Contains("heroId=103, innId=800005", WaitRequest("activeInnate"));
            RunUntil(() => Labels(Panel + "Wgt_InnateSkillMain/1").Contains("Lv.1"));
            Assert.Equal(new[] { "Shield Wall", "Lv.1", "Insight Scroll(5/2)" }, Labels(Panel + "Wgt_InnateSkillMain/1"));

            Tap(Panel + "Wgt_InnateSkillMain/1/Btn_PutOn", 30);
            // Carrying the skill also names a second innate id; the carried grid grows to two
            // entries and drops back to one on unload.
            Assert.Contains("heroId=103, innId=800005, obInnId=800004", WaitRequest("packInnate"));
            RunUntil(() => Labels(Panel + "Wgt_InnateSkillInfo/Grid").Count == 2);
            Tap(Panel + "Wgt_InnateSkillMain/1/Btn_Unload", 30);
            Assert.Contains("heroId=103, innId=800005", WaitRequest("offInnate"));
            RunUntil(() => Labels(Panel + "Wgt_InnateSkillInfo/Grid").Count == 1);

            Tap(Panel + "Wgt_InnateSkillMain/1/InnateSkill", 30);
            Assert.Contains("Lv.1", Labels(Panel + "Wgt_InnateSkillDetail"));
            Tap(Panel + "Wgt_InnateSkillDetail/Btn_LevelUp", 30);
            Assert.Contains("heroId=103, innId=800005", WaitRequest("upInnate"));
            // The detail panel stays open and its current attribute line changes to level 2 after
            // the reply.
            RunUntil(() => Labels(Panel + "Wgt_InnateSkillDetail/Lbl_CurAttr").Contains("Shield Wall, level 2."));

            Tap(Panel + "Wgt_InnateSkillDetail/Btn_Reset");
            Tap("PopView/ConfirmPop/btnOK", 30);
            Assert.Contains("heroId=103, innId=800005", WaitRequest("resetInnate"));
            // After the reset the Lv label is gone and 4 scrolls are held, not the 6 from the
            // start.
            RunUntil(() => !Labels(Panel + "Wgt_InnateSkillMain/1").Contains("Lv.1"));
            Assert.Equal(new[] { "Shield Wall", "Insight Scroll(4/1)" }, Labels(Panel + "Wgt_InnateSkillMain/1"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void TalentPointIsSpentAndReset()
        {
            OpenHeroInfo();
            Tap(Info + "Wgt_HeroPortrait/Btn_Talent", 30);
            // The labels of the talent page in view order; the last number, 100, turns into 99
            // once a point is spent and back to 100 after the reset.
            Assert.Equal(new[] { "11", "12", "13", "104", "105", "106", "107", "108", "109", "110", "111", "112", "113", "114", "115", "116", "117", "100", "Free: 1" }, Labels("TalentView/Main"));
            // Talent 4 is only inspected; the second panel is hidden before talent 2 is opened.
            Tap("TalentView/Main/Talent/4", 60);
            Assert.Equal(new[] { "HP + 60" }, Labels("TalentView/Second/Attr/NoActive"));
            Tap("TalentView/Second/Skill", 10);
            Assert.Contains("Vigour", Labels("TalentView/Second/Talent"));
            Tap("TalentView/Second/Btn_Hide", 30);
            Tap("TalentView/Main/Talent/2", 60);
            Assert.Equal(new[] { "Attack + 30", "100" }, Labels("TalentView/Second/Attr/NoActive"));

            Tap("TalentView/Second/Attr/NoActive/Btn_Activate");
            // Talent slot 2 is sent as talent id 12, which is both talentId and targetId.
            Assert.Contains("heroId=101, talentId=12, opType=2, targetId=12", WaitRequest("opTalent"));
            RunUntil(() => Labels("TalentView/Second/Attr/Active").Contains("Lv.1"));
            Assert.Contains("Attack + 5", Labels("TalentView/Second/Attr/Active"));
            // The next level's item cost, 3 held against 1 needed.
            Assert.Contains("3/1", Labels("TalentView/Second/Attr/Active/Next/Item"));
            Tap("TalentView/Second/Btn_Hide", 30);
            Assert.Contains("99", Labels("TalentView/Main"));

            Tap("TalentView/Main/Btn_Reset");
            // The popup announces a free reset, and confirming sends resetTalent for hero 101.
            Assert.Contains("Reset this hero's talents for free?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("data=101", WaitRequest("resetTalent"));
            RunUntil(() => Labels("TalentView/Main").Contains("100"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void AwakeningRaisesTheQuality()
        {
            OpenHeroInfo("c00002");
            Tap(Info + "Wgt_HeroPortrait/Btn_Awaken", 30);
            const string Attr = "HeroAwakenView/Info/BeforeAwaken/Title_HeroAttribute/";
            Assert.Equal(new[] { "[00ffff]Blue[-]" }, Labels(Attr + "Lbl_TitleQuality/Lbl_HeroQuality"));
            Assert.Contains("[ff00ff]Purple[-]", Labels(Attr + "Lbl_AwakenQuality"));
            // Checked as an exact sequence, so the repeated Awakening Stone entry must appear
            // twice, each with its own (3/1).
            Assert.Equal(new[] { "Halberdier Soul", "(12/10)", "Awakening Stone", "(3/1)", "Awakening Stone", "(3/1)" },
                Labels("HeroAwakenView/Info/BeforeAwaken/Title_AwakenNeed/Item/Grid"));

            Tap("HeroAwakenView/Info/Btn_HeroAwaken", 60);
            Assert.Contains("data=103", WaitRequest("awokeHero"));
            RunUntil(() => Labels("HeroAwakenView/Wgt_HeroInfo").Contains("Halberdier"));
            // Quality moves one step: Blue to Purple now, with Orange as the next awakening.
            Assert.Equal(new[] { "[ff00ff]Purple[-]" }, Labels(Attr + "Lbl_TitleQuality/Lbl_HeroQuality"));
            Assert.Contains("[ffc800]Orange[-]", Labels(Attr + "Lbl_AwakenQuality"));
            Assert.Equal(new[] { "Halberdier" }, Labels("HeroAwakenView/Wgt_HeroInfo"));
            Assert.Contains("[ff00ff]Purple[-]", Labels("RichPopView/Wgt_HeroAwaken"));
            // Halberdier fights in the arena team only; that team's power follows his awakening.
            HeroManager heroes = GamePlayer.Instance.GetHeroManager();
            // The arena team's power is recomputed from both members' current FightValue, so the
            // awakened Halberdier's gain shows in the total.
            Assert.Equal(heroes.GetHero(101L).FightValue + heroes.GetHero(103L).FightValue, heroes.TeamPvpFightValue);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void InheritancePassesRankAndLevel()
        {
            OpenHeroInfo("c00002");
            Tap(Info + "Wgt_HeroPortrait/Btn_Inherit", 30);
            Assert.Equal(new[] { "Elite·Halberdier", "Lv:12" }, Labels("HeroInheritView/Info/Left/Hero"));
            Tap("HeroInheritView/Info/Common/Btn_Inherit");
            // Inheriting with no target is refused on the client, and no inheritHero request is
            // sent.
            Assert.Contains("Choose the hero who inherits first.", Labels("PopView"));
            Assert.Empty(Requests("inheritHero"));

            Tap("HeroInheritView/Info/Right/Btn_Select", 30);
            // The target list holds the Spearman and the Rider but not the Halberdier who gives.
            Assert.Equal(new[] { "Spearman", "Lv20", "Rider", "Lv5" }, Labels("HeroInheritView/Select/Scroll View/GridHero"));
            Tap("HeroInheritView/Select/Scroll View/GridHero/SpecHero(Clone)", 30);
            // Preview: the Spearman would take the Elite rank and level 12.
            Assert.Equal(new[] { "Elite·Spearman", "0", "12" }, Labels("HeroInheritView/Info/Right/Attr"));
            // Cost: 5 held against 3 needed; after the inheritance the label reads (2/0), since 5
            // minus 3 is 2.
            Assert.Contains("(5/3)", Labels("HeroInheritView/Info/Common"));

            Tap("HeroInheritView/Info/Common/Btn_Inherit", 60);
            Assert.Contains("key=103, value=101", WaitRequest("inheritHero"));
            // The giving slot empties once the reply arrives.
            RunUntil(() => Labels("HeroInheritView/Info/Left/Hero").Count == 0);
            Assert.Empty(Labels("HeroInheritView/Info/Left/Hero"));
            Assert.Contains("(2/0)", Labels("HeroInheritView/Info/Common"));
            Tap("HeroInheritView/Background/btnCloseEx", 30);
            Tap(Info + "Btn_Exit", 30);
            // Back in the gallery, the Spearman now shows the Halberdier's former rank and level.
            Assert.Equal(new[] { "Elite·Spearman", "Lv:12" }, Labels("HeroSpecInfoView/HeroPanel/HerosAll/a00000"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ProfileLevelsUpAndWearsATitle()
        {
            EnterCity("heroes.json");
            Tap("MainUI/topObject/HeadObj/iconHead", 30);
            // Level 12 with its bar full at 1200/1200; after the level-up it reads 0/1300.
            Assert.Equal(new[] { "Lv.12", "1200/1200" }, Labels("RoleInfoView/Wgt_PlayerInfo/Middle/Level"));
            Assert.Contains("No guild", Labels("RoleInfoView/Wgt_PlayerInfo/Middle"));
            // There is no cloak button, and the horse slot only shows a popup.
            Assert.Null(UICamera.Find("RoleInfoView/Wgt_PlayerInfo/Bottom/Btn_Cloak"));
            Tap("RoleInfoView/Wgt_PlayerInfo/Bottom/Btn_Horse");
            Assert.Contains("No outfit for this slot yet.", Labels("PopView"));

            Tap("RoleInfoView/Wgt_PlayerInfo/Middle/Btn_LvUp", 30);
            Tap("RoleInfoView/Wgt_PlayerInfo/LvUpPanel/Btn_LvUp", 90);
            // The request carries the current level, 12, not the new one.
            Assert.Contains("data=12", WaitRequest("upCharLv"));
            RunUntil(() => Labels("RoleInfoView/Wgt_PlayerInfo/Middle/Level").Contains("Lv.13"));
            Assert.Equal(new[] { "Lv.13", "0/1300" }, Labels("RoleInfoView/Wgt_PlayerInfo/Middle/Level"));

            Tap("RoleInfoView/ToggleList/Grid/ToggleTitle", 30);
            Assert.Contains("Newcomer", Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/c00001"));
            Assert.Contains("Champion", Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/c00002"));
            Assert.Contains("Given to every new player.", Labels("RoleInfoView/Wgt_Title/TitleDetailInfo"));
            Tap("RoleInfoView/Wgt_Title/Scroll View/Grid/c00001");
            Tap("RoleInfoView/Wgt_Title/TitleDetailInfo/Btn_Wear", 30);
            Assert.Contains("data=1", WaitRequest("wearTitle"));
            RunUntil(() => Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/a00001").Count > 0);
            // Once worn, the title moves from grid entry c00001 to a00001, and taking it off moves
            // it back.
            Assert.Contains("Newcomer", Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/a00001"));

            Tap("RoleInfoView/Wgt_Title/Scroll View/Grid/a00001");
            Tap("RoleInfoView/Wgt_Title/TitleDetailInfo/Btn_Unload", 30);
            Assert.Contains("data=1", WaitRequest("takeoffTitle"));
            RunUntil(() => Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/c00001").Count > 0);
            Assert.Contains("Newcomer", Labels("RoleInfoView/Wgt_Title/Scroll View/Grid/c00001"));
            Assert.Empty(PlayerLoop.Exceptions);
        }
        [Fact]
        public void GachaFreePullShowsTheHeroAndAPaidTenWithoutGoldIsRefused()
        {
            EnterCity("heroes.json");
            Tap("MainUI/bottomObject/showGrid/1btnZhaoMu", 30);
            // The gacha page shows the count of draws before an orange hero.
            Assert.Contains("900", Labels("RaffleView/Pnl_Raffle"));
            Assert.Contains("An orange hero within 9 more draws", Labels("RaffleView/Pnl_Raffle"));

            // A paid ten-pull without gold is refused on the client: the recharge dialog shows and
            // no buyHeros request is sent.
            Tap("RaffleView/Pnl_Raffle/Btn_RaffleTenTimes");
            Assert.Contains("Not enough gold. Recharge now?", Labels("PopView"));
            Assert.Empty(Requests("buyHeros"));
            Tap("PopView/DialogPop/btnCancel");

            Tap("RaffleView/Pnl_Raffle/Btn_RaffleFree");
            Assert.Contains("data=1", WaitRequest("freeHero"));
            // The free pull's result grid shows the drawn hero, and the bonus line names the
            // reward for one draw.
            RunUntil(() => Labels("RaffleView/Pnl_RaffleResult/Wgt_RaffleResult/Grid").Contains("Archer"));
            Assert.Contains("Bonus for 1 draw(s): [00ff00]Practice Fan[-] x1", Labels("RaffleView/Pnl_RaffleResult"));
            TapWhenShown("RichPopView/Wgt_HeroActive/Btn_Hide");
            TapWhenShown("RaffleView/Pnl_RaffleResult/Btn_HideResult");
            // Hiding the result sends a marquee request for the pull.
            Assert.Contains("data=1", WaitRequest("sendMarquees"));
            TapWhenShown("RaffleView/Pnl_RaffleResult/Btn_Hide");
            RunUntil(() => Labels("RaffleView/Pnl_Raffle").Contains("100"));
            Assert.Contains("100", Labels("RaffleView/Pnl_Raffle"));
            // The free-draw timer restarts, showing a full day less the time elapsed.
            Assert.Contains(Labels("RaffleView/Pnl_Raffle"), l => l.StartsWith("Free in 23:59:"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void BeautyIsInspiredPractisedActivatedAndBroken()
        {
            EnterCity("heroes.json");
            Tap("MainUI/topObject/btnBeauty", 60);
            // The first three labels are name, level and a value: 3 and 40 before the practice, 4
            // and 50 after.
            Assert.Equal(new[] { "Lady of the Lake", "3", "40" }, Labels("BeautyView/AttrGroup").Take(3));
            Assert.Contains("Grace", Labels("BeautyView/AttrGroup/LabelHaloTitle"));
            // The bar reads 50/300 before; after the practice it is on the next level's bar,
            // 20/400.
            Assert.Equal(new[] { "50/300", "3" }, Labels("BeautyView/DoublePractice/ProgressExp"));

            Tap("BeautyView/AttrGroup/BtnInSpire", 30);
            Assert.Contains("data=1", WaitRequest("inspireBeauty"));
            Tap("BeautyView/DoublePractice/Love/BtnOnePractice", 30);
            Assert.Contains("id=1, cnt=1", WaitRequest("loveBeauty"));
            TapWhenShown("BeautyView/PassDisplay/TogPassDisplay");
            RunUntil(() => Labels("BeautyView/DoublePractice/ProgressExp").Contains("20/400"));
            Assert.Equal(new[] { "Lady of the Lake", "4", "50" }, Labels("BeautyView/AttrGroup").Take(3));
            Assert.Contains("2", Labels("BeautyView/DoublePractice/Love/LabelPItemNum"));

            // Head 22, Moon Dancer, is not active yet; activating her sends 20006 and her bar
            // starts at 0/100.
            Tap("BeautyView/LeftArea/HeadPanel/UIGrid/22", 30);
            Assert.Contains("Moon Dancer", Labels("BeautyView/AttrGroup"));
            Tap("BeautyView/AttrGroup/BtnActive", 30);
            Assert.Contains("data=20006", WaitRequest("activeBeauty"));
            RunUntil(() => Labels("BeautyView/DoublePractice/ProgressExp").Contains("0/100"));

            Tap("BeautyView/LeftArea/HeadPanel/UIGrid/13", 30);
            Assert.Equal(new[] { "Silk Weaver", "10" }, Labels("BeautyView/AttrGroup").Take(2));
            // Break material 2 held against 1 needed; after the break the frames run until the
            // Love practice panel shows again.
            Assert.Contains("2/1", Labels("BeautyView/DoublePractice/Break"));
            Tap("BeautyView/DoublePractice/Break/BtnBreak", 30);
            Assert.Contains("data=3", WaitRequest("breakBeauty"));
            RunUntil(() => UICamera.Find("BeautyView/DoublePractice/Love") != null);
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
