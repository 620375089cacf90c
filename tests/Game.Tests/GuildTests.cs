using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild's jobs (47-50), from the city's guild button.</summary>
    public class GuildTests : ClientTest
    {
        [Fact]
        public void CreateOrJoinAGuild()
        {
            EnterCity("guild_create.json");
            Tap("MainUI/bottomObject/showGrid/7btnForce", 30);
            Tap("ForceCreateView/Init/Btn_Join", 30);
            Assert.Contains("Red Banner", Labels("ForceCreateView"));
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
            Tap("MainUI/bottomObject/showGrid/7btnForce", 30);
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
    }
}
