/*
 * Drives the client through scenario files opened by EnterCity: it taps UI paths, touches scene
 * objects and types into inputs, then waits for the request each action should send and for the
 * labels the replies produce. Requests and Labels read what has been recorded so far, while
 * WaitRequest and RunUntil advance frames until something appears. Each test ends by asserting
 * that PlayerLoop.Exceptions is empty, so errors swallowed during a frame still fail the test.
 */
using System;
using System.Linq;
using System.Text;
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
        /// <summary>
        /// Returns false when the path is not found instead of throwing, so RunUntil can poll for a
        /// view that does not exist yet.
        /// </summary>
        static bool Active(string path)
        {
            GameObject go = UICamera.Find(path);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>A server time as the client shows it, in the machine's zone.</summary>
        static string Clock(long time)
        {
            // Server times are Unix seconds, shown in local 24-hour time, so expected chat lines
            // are built the same way and match in any time zone.
            return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime.ToString("HH:mm:ss");
        }

        [Fact]
        public void WalkingSeesPlayersComeAndGoAndTheDoorChangesTown()
        {
            EnterCity("town.json");
            // Equal checks both which units are shown on arrival and their order.
            Assert.Equal(new[] { "Aria", "Bob", "Cara", "Smith", "Merchant", "Dealer" }, Labels("UnitHeadView"));

            Assert.True(FingerGestures.Touch("Ground", 1, new Vector3(4, 0, -3)));
            // The touched ground point is sent as the move target, with whole-number coordinates.
            Assert.Contains("x=4, y=0, z=-3", WaitRequest("moveScene"));
            RunUntil(() => Labels("UnitHeadView").Contains("Gus"));
            PlayerLoop.RunFrames(30);
            Assert.True(FingerGestures.Touch("Ground", 1, new Vector3(2, 0, 2)));
            RunUntil(() => !Labels("UnitHeadView").Contains("Cara"));
            // RunUntil has already seen the second walk's effect, so the request is read from the
            // recorded list rather than waited for.
            Assert.Contains("x=2, y=0, z=2", Requests("moveScene").Last());

            Assert.True(FingerGestures.Touch("Effect_Market_Door(Clone)"));
            // The door sends the target scene and the spawn position in it.
            Assert.Contains("sceneId=10002, pos={x=0, y=0, z=-8}", WaitRequest("enterScene"));
            RunUntil(() => Labels("UnitHeadView").Contains("Baker"));
            // The new town's units replace the old list, and Aria is the only name the two lists
            // share.
            Assert.Equal(new[] { "Aria", "Dora", "Hal", "Baker", "Tailor" }, Labels("UnitHeadView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void TaskButtonWithoutTaskShowsNoTaskAndWalksNowhere()
        {
            // login.json is used instead of town.json, so no task exists.
            EnterCity("login.json");
            Tap("MainUI/topObject/BtnTaskGuide");
            Assert.Contains("No task", Labels("PopView"));
            // The 30 frames give any delayed walk or scene change time to send before the empty
            // checks.
            PlayerLoop.RunFrames(30);
            Assert.Empty(Requests("moveScene"));
            Assert.Empty(Requests("enterScene"));
        }

        [Fact]
        public void FriendsAreListedAcceptedAndSearched()
        {
            EnterCity("town.json");
            Tap("MainUI/rightObject/showGrid/2btnFriend");
            // The friends tab asks with data 2002; the requests tab below asks with 2005.
            Assert.Contains("data=2002", WaitRequest("friendInfo"));
            RunUntil(() => Labels("FriendView/PlayerPanel").Contains("Spearman"));
            // Each row gives a name, then a number.
            Assert.Equal(new[] { "Bob", "3456", "Dan", "800" }, Labels("FriendView/FriendObj"));
            Assert.Equal(new[] { "Bob", "3456", "Spearman", "1200", "Rider", "900" }, Labels("FriendView/PlayerPanel"));
            Assert.True(Active("FriendView/FriendObj/UIPanel/UIGrid/friendTemplate(Clone)/headIco"));
            // Accept sits with the requests tab's buttons, hidden on the friends tab: nothing is sent for a friend.
            Assert.False(UICamera.Tap("FriendView/PlayerPanel/Friend/strangerBtns/btnAccept"));
            // The frames give a send triggered by the failed tap time to appear before the check.
            PlayerLoop.RunFrames(10);
            Assert.Empty(Requests("agreeRequest"));

            Tap("FriendView/TabGrid/btnStranger");
            Assert.Contains("data=2005", WaitRequest("friendInfo"));
            RunUntil(() => Labels("FriendView/PlayerPanel").Contains("Archer"));
            Assert.Equal(new[] { "Eve", "500", "Finn", "700" }, Labels("FriendView/FriendObj"));
            Tap("FriendView/PlayerPanel/Friend/strangerBtns/btnAccept");
            Assert.Contains("data=2005", WaitRequest("agreeRequest"));
            RunUntil(() => !Labels("FriendView/FriendObj").Contains("Eve"));
            Tap("FriendView/TabGrid/btnFriend");
            Assert.Contains("Eve", Labels("FriendView/FriendObj"));

            Tap("FriendView/btnAddFriend");
            // An empty search shows a prompt and sends nothing.
            Tap("FriendView/AddPanel/btnSearch");
            Assert.Contains("Please enter a name to search for.", Labels("PopView"));
            Assert.Empty(Requests("strangerInfo"));
            Assert.True(UICamera.Type("FriendView/AddPanel/input", " Bob "));
            Tap("FriendView/AddPanel/btnSearch");
            // The brace right after Bob shows the spaces typed around the name were trimmed before
            // sending.
            Assert.Contains("data=Bob}", WaitRequest("strangerInfo"));
            RunUntil(() => Labels("FriendView/AddPanel").Contains("Bobby"));
            Assert.Contains("Bo", Labels("FriendView/AddPanel"));
            Assert.Empty(PlayerLoop.Exceptions);

            Tap("FriendView/PlayerPanel/Friend/btnFightFriend");
            Assert.Contains("data=2002", WaitRequest("friendPk"));
            RunUntil(() => GameMain.Instance.IsGameState<GameFight>());
            // The fight result is sent as an exact string, with data 3.
            Assert.Equal("request overFriendPk IntData {data=3}", WaitRequest("overFriendPk"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
            PlayerLoop.RunFrames(60);
            // The detail page counts our side's kills: both bandits, each by one of the heroes' rows.
            Tap("ResultView/winObj/pvp/FirstPanel/btnDetail");
            Assert.Equal("2", UICamera.Find("ResultView/winObj/pvp/SecondPanel/topArea/lblMySide").GetComponent<UILabel>().text);
            // The #1 and #2 suffixes pick the two cloned hero rows. Their kills must add up to the
            // 2 shown for our side.
            Assert.Equal(2, new[] { 1, 2 }.Sum(i => int.Parse(UICamera.Find("ResultView/winObj/pvp/SecondPanel/SelfScroll/selfGrid/template(Clone)#" + i + "/lblKill").GetComponent<UILabel>().text)));
            Tap("ResultView/maskBack");
            RunUntil(() => Active("ResultView/btnClose"));
            Tap("ResultView/btnClose", 60);
            // Leaving the result returns to scene 10001. Only the start is matched because a
            // position follows.
            Assert.StartsWith("request enterScene ChangeSceneData {sceneId=10001,", WaitRequest("enterScene"));
            // Both the state change and a known town unit must be present, so the test does not
            // pass while the scene is still loading.
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && Labels("UnitHeadView").Contains("Cara"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ChatSendsFilteredTextAndShowsRepliesAndMarquee()
        {
            EnterCity("town.json");
            Tap("MainUI/leftObject/btnChat");
            // Chat history is already shown when the view opens, each line formatted as name,
            // local time and text.
            Assert.Contains("Bob " + Clock(1699999000) + ": Hello town", Labels("ChatView"));
            Tap("ChatView/BtnSend");
            Assert.Contains("Please enter a message.", Labels("PopView"));
            Assert.Empty(Requests("chat"));

            // Typing commits the message with no tap on send, so the chat request is waited for
            // right after.
            Assert.True(UICamera.Type("ChatView/InputChat", "hello badword"));
            string request = WaitRequest("chat");
            Assert.Contains("channel=2", request);
            Assert.Contains("msgType=1", request);
            // The text is sent as Base64 of its UTF-8 bytes after filtering: "badword" becomes
            // seven asterisks, one per letter.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("hello *******")), request);
            RunUntil(() => Labels("ChatView").Contains("Bob " + Clock(1700000100) + ": Hi"));
            // The sender's own line shows as "hello", not as the filtered text that was sent.
            Assert.Contains("Aria " + Clock(1700000000) + ": hello", Labels("ChatView"));
            Assert.Contains("[World]", Labels("ChatView"));
            Assert.Contains("Bob", Labels("ChatView/ChaterPanel"));
            Assert.Contains("Bob has arrived in town!", Labels("MarqueesView"));

            Tap("ChatView/BtnClose");
            Assert.False(GUIManager.Instance.IsViewEnabled<ChatView>());
            Assert.True(GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void HudFollowsThePushesOfTheGiftBag()
        {
            EnterCity("town.json");
            Assert.Contains("5000", Labels("MainUI"));
            Assert.Contains("60/120", Labels("MainUI"));
            Assert.Contains("Bronze Pack", Labels("MainUI"));

            // With no purchases left, the stamina button only pops a message and the buy view
            // stays closed.
            Tap("MainUI/topObject/HeadObj/BtnTili");
            Assert.Contains("You have no purchases left today.", Labels("PopView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<TiliBuyView>());

            Tap("MainUI/GiftBag/Bg/BtnBagGift");
            // The gift bag uses item 101002, two at a time.
            Assert.Contains("key=101002, num=2", WaitRequest("useItem"));
            RunUntil(() => Labels("MainUI").Contains("6500"));
            Assert.Contains("250", Labels("MainUI"));
            Assert.Contains("70/120", Labels("MainUI"));
            Assert.Contains("13", Labels("MainUI"));
            Assert.Contains("Silver Pack", Labels("MainUI"));
            // The prize popup lists name and amount pairs.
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
            // The first five labels are the first mail's sender, title and local time, with two
            // spaces before the hour, then the second mail's sender and title.
            Assert.Equal(new[] { "System", "Welcome", DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("MM-dd  HH:mm"), "Bob", "Hello" },
                Labels("MailView").Take(5));

            // Mail rows are found by mail id.
            Tap("MailView/UIPanel/UIGrid/7001");
            Assert.Contains("data=7001", WaitRequest("mailSpecificInfo"));
            RunUntil(() => Labels("MailView").Contains("A gift for you."));
            Assert.Contains("Bronze Pack", Labels("MailView"));

            Tap("MailView/MailPanel/btnGet");
            Assert.Contains("datas=[7001]", WaitRequest("getGameReward"));
            RunUntil(() => Labels("PrizePopView").Contains("Bronze Pack"));
            // Once the mail is claimed, its claim button can no longer be tapped.
            Assert.False(UICamera.Tap("MailView/MailPanel/btnGet"));

            Tap("MailView/btnClose");
            Tap("MailView/mailListBg/btnGetAll");
            Assert.Contains("There is no mail for this.", Labels("PopView"));
            // Claim-all found nothing to claim, so the single claim made earlier is still the only
            // one sent.
            Assert.Single(Requests("getGameReward"));

            Tap("MailView/UIPanel/UIGrid/7002/btnDelete");
            Assert.Contains("Delete this mail?", Labels("PopView"));
            // The delete request is sent only after the confirm pop's OK.
            Tap("PopView/ConfirmPop/btnOK");
            Assert.Contains("datas=[7002]", WaitRequest("deleteMail"));
            RunUntil(() => !Labels("MailView").Contains("Hello"));
            Assert.Contains("Welcome", Labels("MailView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void TouchedPlayerIsInspected()
        {
            EnterCity("town.json");
            Tap("MainUI/leftObject/btnChat");
            // With no chatter selected, the lineup button sends no lookup.
            Tap("ChatView/ChaterInfo/BtnLookArray");
            Assert.Empty(Requests("charInfo"));
            Tap("ChatView/BtnClose");
            Assert.False(GUIManager.Instance.IsViewEnabled<ChatView>());

            // The touched scene object carries the player id in its name, and that id is what is
            // sent.
            Assert.True(FingerGestures.Touch("OtherPlayer2002"));
            Assert.Contains("data=2002", WaitRequest("sceneCharInfo"));
            RunUntil(() => Labels("MainUI/PlayerInfoPanel").Contains("Bob"));
            Assert.Contains("Lv.15", Labels("MainUI/PlayerInfoPanel"));

            Tap("MainUI/PlayerInfoPanel/head/Grid/btnShowDetail");
            Assert.Contains("data=2002", WaitRequest("charInfo"));
            RunUntil(() => Labels("PlayerInfoView").Contains("Bob"));
            // The order checked is: the number, name and two titles, then each hero's name, level
            // and number.
            Assert.Equal(new[] { "3456", "Bob", "Newcomer", "Iron Guard", "Spearman", "10 Lv", "1200", "Rider+1", "8 Lv", "900" }, Labels("PlayerInfoView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void GuideTipNpcTalkAndUnlock()
        {
            EnterCity("town.json");
            // The rank button cannot be tapped until the task below unlocks it.
            Assert.False(UICamera.Tap("MainUI/rightObject/showGrid/3btnRank"));

            Tap("MainUI/topObject/BtnTaskGuide");
            // In town.json the task button opens guide 1 instead of showing "No task".
            Assert.Contains("guideList=[1]", WaitRequest("openGuide"));
            RunUntil(() => Labels("GuideView").Contains("Follow the road to the smith."));
            Tap("GuideView/backObj");
            // Closing the guide reports it as finished, and after that the smith's talk starts.
            Assert.Contains("data=1", WaitRequest("updateGuide"));

            RunUntil(() => Labels("TalkView").Contains("Welcome, traveller."));
            Assert.Contains("Smith", Labels("TalkView"));
            Tap("TalkView/BtnNext");
            RunUntil(() => Labels("TalkView").Contains("Come back when you need me."));
            Tap("TalkView/BtnNext");
            // The last line of talk accepts task 1, and that unlocks the rank button.
            Assert.Contains("data=1", WaitRequest("acceptTask"));
            RunUntil(() => Active("MainUI/rightObject/showGrid/3btnRank"));

            // The beauty guide's skip condition 0 always skips it: it is finished, not run.
            Tap("MainUI/topObject/btnBeauty", 30);
            // The first updateGuide came from guide 1, so a count of two means the beauty guide
            // was reported.
            RunUntil(() => Requests("updateGuide").Count == 2);
            Assert.Contains("data=2", Requests("updateGuide").Last());
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
