/*
 * Drives the client in the city of scenario items.json through gear, compound, the bag, souls, the
 * shops, the money tree, stamina and recharge. Each test taps UI paths, checks labels and the
 * requests sent, runs frames until the reply redraws the view, and ends with no player-loop
 * exceptions. The scenario's gold shows up as 200 less each spend: 185 after 15, 190 after 10 and
 * 180 after 20. Floats reads the float texts in PopView, including ones that have already faded,
 * so short-lived messages can still be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Gear, compound, the backpack, souls, the shops, the money tree, stamina and recharge, in the
    /// city of scenario items.json.
    /// </summary>
    public class ItemTests : ClientTest
    {
        /// <summary>
        /// Path of the hero detail panel; unlike HeroTests.Info it has no trailing slash, so each
        /// use adds its own '/'.
        /// </summary>
        const string Hero = "HeroInfo/Pnl_SpecHeroInfo/Wgt_SpecHeroInfo";

        /// <summary>The texts of PopView's float labels, shown or already faded out.</summary>
        static string[] Floats()
        {
            // Returns an empty array when PopView is missing, so RunUntil predicates can call it
            // before any pop exists.
            GameObject pop = UICamera.Find("PopView");
            if (pop == null) return new string[0];
            // Passing true includes inactive labels, so a float that has already faded out still
            // counts.
            return pop.GetComponentsInChildren<UILabel>(true).Where(l => l.name.StartsWith("LabelFloat")).Select(l => l.text).ToArray();
        }

        [Fact]
        public void WearAndStrengthenGear()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomObject/showGrid/5btnWuJiang", 30);
            Tap("HeroSpecInfoView/Wgt_HeroInfo/Btn_SelectHero", 30);
            Tap(Hero + "/Wgt_HeroEquipmentList/Grid/Equipment_Head", 30);
            Assert.Contains("Leather Armor", Labels(Hero + "/Wgt_EquipWear"));
            Assert.Contains("Power：20", Labels(Hero + "/Wgt_EquipWear"));
            // b0 is the first piece in the wear list; the request carries the piece 2003, the hero
            // 501 and no other hero.
            Tap(Hero + "/Wgt_EquipWear/Scroll View/Grid/b0", 30);
            Assert.Contains("equipId=2003, heroId=501, otherHeroId=0", WaitRequest("wearEquip"));
            // No armour to wear: the wear list opens on the hero's recommended piece.
            Tap(Hero + "/Wgt_HeroEquipmentList/Grid/Equipment_Armor", 30);
            Assert.Contains("Chain Mail", Labels(Hero));

            Tap(Hero + "/Wgt_HeroEquipmentList/Grid/Equipment_Weapon", 30);
            // The weapon is already worn, so tapping its slot shows the attribute panel instead of
            // a wear list.
            Assert.Contains("Iron Spear", Labels(Hero + "/Wgt_EquipmentAttribute"));
            Tap(Hero + "/Wgt_EquipmentAttribute/Wgt_HeroInfoMenu/Btn_EquipmentStrengthen", 30);
            // floor(120 * (0 + 1)^1.2) coins for the first level.
            Assert.Contains("120", Labels("EquipIntensify/Wgt_EquipIntensify/Grid/Wgt_EquipIntensify"));
            Tap("EquipIntensify/Wgt_EquipIntensify/Grid/Wgt_EquipIntensify/Btn_LevelUp", 30);
            Assert.Contains("equipId=2001, heroId=501, otherHeroId=0, intenNum=0", WaitRequest("intensifyEquip"));
            RunUntil(() => Labels("EquipIntensify").Contains("+1"));
            // For level 1, floor(120 * (1 + 1)^1.2) = floor(120 * 2.297) = floor(275.7) = 275.
            Assert.Contains("275", Labels("EquipIntensify/Wgt_EquipIntensify/Grid/Wgt_EquipIntensify"));
            // The gem picker stays hidden until the inlay asks for it, and the title pop until a title is won.
            Assert.Empty(Labels("EquipIntensify/Wgt_EquipIntensify/Wgt_InlaySelect"));
            Assert.Empty(Labels("RichPopView/Wgt_TitleGet"));

            // Inlay a ruby in the first slot, then take it out: both name the wearer, not the piece, as the hero.
            const string Inlay = "EquipIntensify/Wgt_EquipIntensify/Grid/Wgt_EquipInlay";
            const string Slot = "EquipIntensify/Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/InlayJewel_1";
            Tap("EquipIntensify/Wgt_EquipIntensify/TogList/ToggleInlay", 20);
            Tap(Inlay + "/Wgt_JewelInlay_1/Bg_JewelInlay", 20);
            Tap(Inlay + "/Attr/Enable/Btn_Inlay", 20);
            // The third argument 0 taps the gem without waiting any frames before the confirm.
            Tap("EquipIntensify/Wgt_EquipIntensify/Wgt_InlaySelect/Select/Scroll View/Grid/3005", 0);
            Tap(Inlay + "/Attr/Enable/Btn_Confirm", 30);
            // itemId names the gem placed (3005) and itemPos the first slot.
            Assert.Contains("equipId=2001, heroId=501, otherHeroId=0, intenNum=0, itemId=3005, itemTempId=0, itemPos=1", WaitRequest("inlayEquip"));
            RunUntil(() => Labels(Slot).Contains("Attack + 20"));
            Tap(Inlay + "/Wgt_JewelInlay_1/Bg_JewelInlay", 20);
            Tap(Inlay + "/Attr/Enable/Grid/Btn_Remove", 30);
            // On removal itemId is 0 and the gem is named by its template id, 12001.
            Assert.Contains("equipId=2001, heroId=501, otherHeroId=0, intenNum=0, itemId=0, itemTempId=12001, itemPos=1", WaitRequest("removeEquipGem"));
            // The slot label returns to its empty text.
            RunUntil(() => Labels(Slot).Contains("Slot open"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void FuseGemsAndMaterials()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomObject/showGrid/2btnRongLian", 30);
            // EquipStarUp open: the view opens on the gear tab; five free pieces are picked.
            Tap("CompoundView/Equip/Btn_IntellectualSelect", 20);
            Assert.Contains("Success rate：30%", Labels("CompoundView/Equip/Target"));
            Tap("CompoundView/Equip/Btn_StartCompound");
            Tap("PopView/ConfirmPop/btnOK");
            // The five picked pieces are sent highest id first.
            Assert.Contains("equipList=[2007, 2006, 2005, 2003, 2002]", WaitRequest("advancedEquip"));
            // cbEquipAdvSave starts the rescue: rapid taps on the fan fill the bar before the 5 s run out.
            RunUntil(() => UICamera.Find("CompoundView/Equip/EquipSave/Btn_Save") != null);
            // At most 20 taps, one frame apart, and the loop stops as soon as the button is gone,
            // so a finished rescue or a missing button cannot keep the loop going.
            for (int i = 0; i < 20 && UICamera.Find("CompoundView/Equip/EquipSave/Btn_Save") != null; i++)
            {
                Tap("CompoundView/Equip/EquipSave/Btn_Save", 1);
            }
            // advSaveEquip data=1 goes out once the rescue is over.
            Assert.Contains("data=1", WaitRequest("advSaveEquip"));
            RunUntil(() => Labels("RichPopView/Wgt_EquipSave").Contains("Steel Halberd"));

            Tap("CompoundView/GridTog/ToggleGem", 20);
            // Tapping a gem in the panel places one copy of it in the fusion slots.
            Tap("CompoundView/Gem/ItemPanel/All/12011");
            // One gem of two placed: the code's message and nothing sent.
            Tap("CompoundView/Gem/Btn_StartCompound");
            Assert.Contains("Not enough materials.", Labels("PopView"));
            Assert.Empty(Requests("gemFusion"));

            Tap("CompoundView/Gem/ItemPanel/All/12011");
            // With two copies placed, the target shows the result gem, its rate and its
            // by-product.
            Assert.Contains("Fine Sapphire", Labels("CompoundView/Gem/Target"));
            Assert.Contains("Success rate：50%", Labels("CompoundView/Gem/Target"));
            Assert.Contains("Gem Dust", Labels("CompoundView/Gem/Target"));
            Tap("CompoundView/Gem/Btn_StartCompound");
            Tap("PopView/ConfirmPop/btnOK");
            // Both copies are sent, as a list of the same id.
            Assert.Contains("dataList=[12011, 12011]", WaitRequest("gemFusion"));
            RunUntil(() => Labels("CompoundView/Gem/ItemPanel").Contains("Fine Sapphire"));

            Tap("CompoundView/GridTog/ToggleMaterial", 20);
            Tap("CompoundView/Material/ItemPanel/All/1/Container/Grid/110002", 20);
            // Picking a recipe item shows its product and count in the target.
            Assert.Contains("Leather Armor x1", Labels("CompoundView/Material/Target"));
            Tap("CompoundView/Material/Target/Btn_StartCompound");
            Tap("PopView/ConfirmPop/btnOK");
            // key=2 is the material tab's fusion type and value is the count.
            Assert.Contains("key=2, value=1", WaitRequest("itemFusion"));
            // The success float names the product; Floats is used because the float may have faded
            // by the time the check runs.
            RunUntil(() => Floats().Any(l => l.Contains("Fusion succeeded!") && l.Contains("Leather Armor")));

            Tap("CompoundView/GridTog/ToggleForge", 20);
            Tap("CompoundView/Forge/ItemPanel/All/6/Container/Grid/110003", 20);
            Assert.Contains("Green Polish Stone", Labels("CompoundView/Forge/Target"));
            Assert.Contains("5/2", Labels("CompoundView/Forge/Target"));
            Tap("CompoundView/Forge/Target/Btn_StartCompound");
            Tap("PopView/ConfirmPop/btnOK");
            // The forge sends the same itemFusion request, so the test waits for a second one and
            // checks the latest.
            RunUntil(() => Requests("itemFusion").Count == 2);
            // The forge sends key=3.
            Assert.Contains("key=3, value=1", Requests("itemFusion").Last());
            RunUntil(() => Floats().Any(l => l.Contains("Fusion succeeded!") && l.Contains("Steel Halberd")));

            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void OpenAGiftPackFromTheBag()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomObject/showGrid/3btnBag", 30);
            // The bag counter shows 18 items in the scenario.
            Assert.Contains("18", Labels("BackpackView/lblCount"));
            Tap("BackpackView/Tabs/Tab4");
            // The pack's grid entry has a generated name, so the test finds it by its lblName text
            // and taps the entry's parent object; First throws if the pack is missing.
            GameObject pack = UICamera.Find("BackpackView/ScrollView/Grid").GetComponentsInChildren<UILabel>()
                .First(l => l.name == "lblName" && l.text == "Bronze Pack").transform.parent.gameObject;
            Tap("BackpackView/ScrollView/Grid/" + pack.name);
            // Name, count held and description of the selected item.
            Assert.Equal(new[] { "Bronze Pack", "2", "Holds coins and potions." }, Labels("BackpackView/Detail"));
            Tap("BackpackView/Detail/btnUse", 30);
            // heroId=0 because the pack is not used on a hero.
            Assert.Contains("num=1, heroId=0, itemKey=3001", WaitRequest("useItemByKey"));
            RunUntil(() => Labels("PrizePopView").Contains("Exp Potion S"));
            Assert.Contains("2000", Labels("PrizePopView"));
            // The second detail label is the count, which drops from 2 to 1.
            Assert.Equal("1", Labels("BackpackView/Detail")[1]);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ExchangeAndDecomposeSouls()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomObject/showGrid/1btnZhaoMu", 30);
            Tap("RaffleView/Pnl_Raffle/Btn_Exchange", 30);
            // The four counters of the exchange view; the fourth starts at 50.
            Assert.Equal(new[] { "20", "30", "40", "50" }, Labels("ExchangeView/Grid"));
            Assert.Contains("Spearman Soul", Labels("ExchangeView/UIScrollview/Grid_Soul/a00000"));
            Assert.Contains("Exchanges left today: 5", Labels("ExchangeView/UIScrollview/Grid_Soul/a00001"));
            // 100 orange souls asked, 20 held: the code's message and nothing sent.
            Tap("ExchangeView/UIScrollview/Grid_Soul/b30002/Btn_Exchange");
            Assert.Contains("Not enough hero souls.", Labels("PopView"));
            Assert.Empty(Requests("soulExchange"));

            Tap("ExchangeView/UIScrollview/Grid_Soul/a00000/Btn_Exchange");
            // One tap on Add raises the count from 1 to 2, which costs 20.
            Tap("BuyPopView/CountNums/Add", 5);
            Assert.Contains("20", Labels("BuyPopView/Cost"));
            Tap("BuyPopView/btnBuy", 30);
            // key is the exchange entry and value is the count chosen.
            Assert.Contains("key=1, value=2", WaitRequest("soulExchange"));
            RunUntil(() => Labels("PrizePopView").Contains("Spearman Soul"));
            // The fourth counter drops from 50 by the 20 spent to 30.
            Assert.Contains("30", Labels("ExchangeView/Grid/4"));

            Tap("ExchangeView/Btn_Exchange", 30);
            Tap("ItemUseView/Wgt_HeroSoulDecompose/SoulSelect/Scroll View/GridSoul/SpecItem(Clone)", 20);
            // The slider starts at the full 25 of the soul held.
            Assert.Equal(new[] { "25", "/25" }, Labels("SoulDecomposeView/CountNums"));
            Tap("SoulDecomposeView/Btn_Confirm", 30);
            // key is the soul item, 3003, and value is the amount decomposed.
            Assert.Contains("key=3003, value=25", WaitRequest("decomposeSoul"));
            RunUntil(() => Floats().Any(l => l.StartsWith("Decomposed: 25")));
            // Decomposing adds 25 to the counter: 30 becomes 55.
            Assert.Contains("55", Labels("ExchangeView/Grid/4"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void BuyFromTheShop()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomLeftObject/showGrid/btnShop", 30);
            string entry = "StoreView/Content/1Content/UIScrollview/UIGrid/01_1001";
            // Name, price, limit label, bought/limit (1/5), and the discount label.
            Assert.Equal(new[] { "Stamina Potion", "15", "Limit", "(1/5)", "7.5/10 price" }, Labels(entry));
            Assert.Contains("Exp Potion S", Labels("StoreView/Content/1Content/UIScrollview/UIGrid/02_1002"));
            // The shop lists no gear.
            Assert.DoesNotContain("Leather Armor", Labels("StoreView"));
            Tap(entry);
            Tap("StoreView/Content/Details/DetailContents/BtnBuy");
            Assert.Contains("Spend 15 gold?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK", 30);
            Assert.Contains("key=1001, value=1", WaitRequest("shopBuy"));
            // The limit counter moves from 1/5 to 2/5 once the purchase reply arrives.
            RunUntil(() => Labels(entry).Contains("(2/5)"));
            // 200 gold less the 15 spent.
            Assert.Contains("185", Labels("StoreView/Content/HaveGold"));

            // The one-a-day pack was bought today: the code's message and nothing sent.
            Tap("StoreView/Content/1Content/UIScrollview/UIGrid/03_1003");
            Tap("StoreView/Content/Details/DetailContents/BtnBuy");
            Assert.Contains("Nothing left to buy today.", Labels("PopView"));
            // Only the first purchase reached the server.
            Assert.Single(Requests("shopBuy"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void BuyFromTheMysteryShopAndTheBlackMarket()
        {
            EnterCity("items.json");
            // The shop opens through a talk, not directly.
            Tap("MainUI/NewSystem/MysteryShop/MysteryShop", 30);
            // Each tap on the talk finishes a line or goes on to the next; after the last the talk's end function opens the shop.
            for (int i = 0; i < 4; i++)
            {
                // Calls UICamera.Tap directly and ignores its result, so the loop goes through all
                // four taps even if one reaches nothing.
                UICamera.Tap("TalkView/BtnNext");
                PlayerLoop.RunFrames(30);
            }
            // The talk's end function sends mysteryShop for shop 9.
            Assert.Contains("data=9", WaitRequest("mysteryShop"));
            RunUntil(() => Labels("MysteryStoreView").Contains("Stamina Potion"));
            Assert.Contains("Ruby * 2", Labels("MysteryStoreView/Content/Ads"));
            // One free refresh is left today.
            Assert.Contains("1", Labels("MysteryStoreView/Content/FreeRefresh"));
            Tap("MysteryStoreView/Content/Grid/Item(Clone)/BtnBuy");
            Assert.Contains("Spend 20 gold?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK", 30);
            Assert.Contains("key=9, value=1", WaitRequest("buyMysteryShop"));
            // RespGrid lists what was bought once the reply arrives.
            RunUntil(() => Labels("MysteryStoreView/Content/RespGrid").Any(l => l.Contains("Stamina Potion")));
            // The day's one free refresh asks nothing; the next one costs 5.
            Tap("MysteryStoreView/Content/BtnRefresh", 30);
            Assert.Contains("data=9", WaitRequest("reSetMShop"));
            // After the free refresh is used, the refresh label shows the paid cost, 5.
            RunUntil(() => Labels("MysteryStoreView/Content/Refresh").Contains("5"));

            // The black market opens on reaching its NPC (3, the Dealer) and takes the gear chosen.
            Tap("MysteryStoreView/Bk/btnCloseEx", 30);
            // Touch returns true when the touch reaches NPC 3.
            Assert.True(FingerGestures.Touch("3"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<HeidianView>());
            Assert.Contains("Leather Armor", Labels("HeidianView/ItemPanel/Blue"));
            Tap("HeidianView/ItemPanel/Blue/Item(Clone)");
            Tap("HeidianView/BtnConfirm", 30);
            // The regex accepts any one of the pieces 2002 to 2007, because the test does not fix
            // which blue piece is listed first.
            Assert.Matches(@"equipList=\[200[2-7]\]", WaitRequest("blackShop"));
            RunUntil(() => Labels("PrizePopView").Contains("Purple Polish Stone"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ShakeAndBuyTheMoneyTree()
        {
            EnterCity("items.json");
            Tap("MainUI/topObject/showGrid/1btnMoneyTree", 20);
            // One free shake is left.
            Assert.Contains("1", Labels("MoneyTreeView/Wgt_MoneyTree/Lbl_Remain"));
            Tap("MoneyTreeView/Wgt_MoneyTree/Btn_EarnMoney", 40);
            Assert.Contains("data=1", WaitRequest("buyMoney"));
            RunUntil(() => Labels("MoneyTreeView/Wgt_Result").Contains("You shook 1000 coins from the tree."));
            // The shake uses up the only free try.
            Assert.Contains("0", Labels("MoneyTreeView/Wgt_MoneyTree/Lbl_Remain"));

            // Lets the shake result settle before the button is tapped again.
            PlayerLoop.RunFrames(40);
            Tap("MoneyTreeView/Wgt_MoneyTree/Btn_EarnMoney", 20);
            // One tap on Add raises the count to 2, which costs 20 gold.
            Tap("BuyNumsPopView/CountNums/Add", 5);
            Assert.Contains("20", Labels("BuyNumsPopView/Cost"));
            Tap("BuyNumsPopView/btnBuy");
            Tap("PopView/ConfirmPop/btnOK", 30);
            Assert.Contains("data=2", WaitRequest("buyMoneyCnt"));
            // Free tries = 1 + bought 2 - used 1.
            RunUntil(() => Labels("MoneyTreeView/Wgt_MoneyTree/Lbl_Remain").Contains("2"));
            // 200 gold less the 20 spent.
            Assert.Contains("180Gold", Labels("BuyNumsPopView/Have"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void BuyStamina()
        {
            EnterCity("items.json");
            Tap("MainUI/topObject/HeadObj/BtnTili", 20);
            // One purchase is left today; it costs 10 gold and gives 60 stamina.
            Assert.Equal(new[] { "Purchases left today: 1", "Spend 10 gold to buy 60 stamina?" }, Labels("TiliBuyView"));
            Tap("TiliBuyView/btnSure", 30);
            Assert.Contains("data=1", WaitRequest("buyTili"));
            // Stamina goes from 60 to 120 of the 130 cap, and gold drops to 190.
            RunUntil(() => Labels("MainUI/topObject/HeadObj").Contains("120/130"));
            Assert.Contains("190", Labels("MainUI/topObject/HeadObj"));

            // All three of VIP 1's buys used: the code's message and nothing sent.
            Tap("MainUI/topObject/HeadObj/BtnTili", 20);
            Assert.Contains("You have no purchases left today.", Labels("PopView"));
            // The refusal shows only a pop; the buy view does not open.
            Assert.False(GUIManager.Instance.IsViewEnabled<TiliBuyView>());
            Assert.Single(Requests("buyTili"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void RechargeAndClaimVipRewards()
        {
            EnterCity("items.json");
            Tap("MainUI/bottomLeftObject/showGrid/btnRecharge", 30);
            // Grid entry 2 shows gold, price and a bonus equal to 10% of the 300.
            Assert.Equal(new[] { "300 Gold", "USD4.99", "+30 bonus gold" }, Labels("RechargeView/Info/Recharge/Scroll View/Grid/2"));
            Assert.Contains("Recharge 50 more gold to reach VIP 2", Labels("RechargeView/Info/top"));
            // The billing stand-in answers unpaid: createRech goes out and no purchase reaches the server.
            Tap("RechargeView/Info/Recharge/Scroll View/Grid/2", 30);
            // createRech carries the grid entry, 2.
            Assert.Contains("data=2", WaitRequest("createRech"));
            PlayerLoop.RunFrames(30);
            // Waits 30 frames and checks that no purchase-success request followed.
            Assert.Empty(Requests("payGoogleSucc"));

            Tap("RechargeView/Info/top/btnPrivilege", 30);
            Assert.Contains("Stamina Potion", Labels("VipView/Sprite/bottom/right/prizeGrid"));
            // The VIP 1 page lists its rewards and privileges.
            Assert.Contains("[00ffff]Stamina cap 130[-]", Labels("VipView/Sprite/bottom/left"));
            Tap("VipView/Sprite/bottom/right/btnGetPrize", 30);
            Assert.Contains("data=1", WaitRequest("vipAward"));
            // After the claim, the button's label changes to Claimed.
            RunUntil(() => Labels("VipView/Sprite/bottom/right/btnGetPrize").Contains("Claimed"));
            // VIP 2's page is above the player's VIP: the claim's collider is off, a tap reaches nothing and nothing is sent.
            Tap("VipView/Sprite/bottom/rightPage");
            Assert.False(UICamera.Tap("VipView/Sprite/bottom/right/btnGetPrize"));
            PlayerLoop.RunFrames(10);
            // The single vipAward is still the one from VIP 1.
            Assert.Single(Requests("vipAward"));

            Tap("VipView/btnClose");
            Tap("RechargeView/btnClose");
            // The first-recharge button is only reached after both views are closed.
            Tap("MainUI/topObject/secondGrid/6btnFirstRecharge", 30);
            Assert.Contains("Exp Potion S", Labels("FirstRechargeView/Wgt_Info/Grid"));
            Tap("FirstRechargeView/Wgt_Info/Btns/Btn_Get", 30);
            Assert.Contains("data=1", WaitRequest("firstRech"));
            // The entry button is deactivated rather than destroyed, so the test finds it with
            // transform.Find and checks activeSelf.
            RunUntil(() => !UICamera.Find("MainUI/topObject/secondGrid").transform.Find("6btnFirstRecharge").gameObject.activeSelf);
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
