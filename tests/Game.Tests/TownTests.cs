using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The town and the social jobs on scenario town.json: the HUD, mail, tutorials and unlocks, walking and changing
    /// scene, inspecting a player, friends and chat.
    /// </summary>
    public class TownTests : ClientTest
    {
        static bool Active(string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null && go.activeInHierarchy;
        }

        [Fact]
        public void HudFollowsThePushesOfTheGiftBag()
        {
            EnterCity("town.json");
            Assert.Contains("5000", Labels("MainUI"));
            Assert.Contains("60/120", Labels("MainUI"));
            Assert.Contains("Bronze Pack", Labels("MainUI"));

            Tap("MainUI/topObject/HeadObj/BtnTili");
            Assert.Contains("You have no purchases left today.", Labels("PopView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<TiliBuyView>());

            Tap("MainUI/GiftBag/Bg/BtnBagGift");
            Assert.Contains("key=101002, num=2", WaitRequest("useItem"));
            RunUntil(() => Labels("MainUI").Contains("6500"));
            Assert.Contains("250", Labels("MainUI"));
            Assert.Contains("70/120", Labels("MainUI"));
            Assert.Contains("13", Labels("MainUI"));
            Assert.Contains("Silver Pack", Labels("MainUI"));
            Assert.Equal(new[] { "Money", "500", "Gold", "20" }, Labels("PrizePopView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void MailIsReadClaimedAndDeleted()
        {
            EnterCity("town.json");
            Tap("MainUI/rightObject/showGrid/1btnEmail");
            WaitRequest("enterMail");
            RunUntil(() => Labels("MailView").Contains("Welcome"));
            Assert.Equal(new[] { "System", "Welcome", DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("MM-dd  HH:mm"), "Bob", "Hello" },
                Labels("MailView").Take(5));

            Tap("MailView/UIPanel/UIGrid/7001");
            Assert.Contains("data=7001", WaitRequest("mailSpecificInfo"));
            RunUntil(() => Labels("MailView").Contains("A gift for you."));
            Assert.Contains("Bronze Pack", Labels("MailView"));

            Tap("MailView/MailPanel/btnGet");
            Assert.Contains("datas=[7001]", WaitRequest("getGameReward"));
            RunUntil(() => Labels("PrizePopView").Contains("Bronze Pack"));
            Assert.False(UICamera.Tap("MailView/MailPanel/btnGet"));

            Tap("MailView/btnClose");
            Tap("MailView/mailListBg/btnGetAll");
            Assert.Contains("There is no mail for this.", Labels("PopView"));
            Assert.Single(Requests("getGameReward"));

            Tap("MailView/UIPanel/UIGrid/7002/btnDelete");
            Assert.Contains("Delete this mail?", Labels("PopView"));
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("datas=[7002]", WaitRequest("deleteMail"));
            RunUntil(() => !Labels("MailView").Contains("Hello"));
            Assert.Contains("Welcome", Labels("MailView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuideTipNpcTalkAndUnlock()
        {
            EnterCity("town.json");
            Assert.False(UICamera.Tap("MainUI/rightObject/showGrid/3btnRank"));

            Tap("MainUI/topObject/BtnTaskGuide");
            Assert.Contains("guideList=[1]", WaitRequest("openGuide"));
            RunUntil(() => Labels("GuideView").Contains("Follow the road to the smith."));
            Tap("GuideView/backObj");
            Assert.Contains("data=1", WaitRequest("updateGuide"));

            RunUntil(() => Labels("TalkView").Contains("Welcome, traveller."));
            Assert.Contains("Smith", Labels("TalkView"));
            Tap("TalkView/BtnNext");
            RunUntil(() => Labels("TalkView").Contains("Come back when you need me."));
            Tap("TalkView/BtnNext");
            Assert.Contains("data=1", WaitRequest("acceptTask"));
            RunUntil(() => Active("MainUI/rightObject/showGrid/3btnRank"));
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
