/*
 * End-to-end client tests that enter a city from a JSON fixture, advance the game with PlayerLoop
 * frames, drive it through taps and touches by object path, and then check which views are
 * enabled, what labels show and which requests were sent. Every test ends by asserting that
 * PlayerLoop recorded no exceptions, so any error thrown during those frames fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules every area rests on: the login leaves no request waiting, blank placeholders answer as their prefab
    /// would (shipped layouts, clips, serialized references), and scene taps reach the object under the finger.
    /// </summary>
    public class PlaceholderTests : ClientTest
    {
        [Fact]
        public void LoginLeavesNoRequestWaiting()
        {
            EnterCity("login.json");
            // Running 600 frames gives an unanswered request time to show up as the states checked
            // below: the timeout text in PopView or a WaitingView that is still enabled.
            PlayerLoop.RunFrames(600);

            // Single fails on a duplicate send as well as a missing one.
            Assert.Single(Requests("trial"));
            Assert.Single(Requests("enterFriend"));
            Assert.DoesNotContain("The server did not answer in time.", Labels("PopView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<WaitingView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }
    
        [Fact]
        public void TouchOnAnNpcWalksThePlayerThereAndOpensItsTalk()
        {
            EnterCity("login.json");
            Vector3 start = UICamera.Find("MainPlayer").transform.position;
            // The NPC's scene object is named "1", the same name used to find it below.
            Assert.True(FingerGestures.Touch("1"));
            RunUntil(() => GUIManager.Instance.IsViewEnabled<TalkView>());

            // Ending within 3 units counts as arriving. The start-position check below rules out a
            // player who never moved.
            Assert.True(Vector3.Distance(UICamera.Find("MainPlayer").transform.position, UICamera.Find("1").transform.position) < 3f);
            Assert.NotEqual(start, UICamera.Find("MainPlayer").transform.position);
            Assert.Contains("Smith", Labels("TalkView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }
    
        [Fact]
        public void ChatViewFindsItsShippedTabsAndCloses()
        {
            EnterCity("login.json");
            Tap("MainUI/leftObject/btnChat");
            Assert.True(GUIManager.Instance.IsViewEnabled<ChatView>());
            // Passing true counts inactive toggles too, so all four shipped tabs are found even
            // when some are hidden.
            Assert.Equal(4, UICamera.Find("ChatView/TabGrid").GetComponentsInChildren<UIToggle>(true).Length);

            Tap("ChatView/BtnClose");
            Assert.False(GUIManager.Instance.IsViewEnabled<ChatView>());
            Assert.True(GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void PrizePopClosesOnItsBackTapOnceItsIntroEnds()
        {
            EnterCity("placeholders.json");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<PrizePopView>());
            Assert.Contains("500", Labels("PrizePopView"));
            // The 30 frames let the intro finish before the back tap, which the test expects to
            // close the view only after that.
            PlayerLoop.RunFrames(30);

            Tap("PrizePopView/Back");
            Assert.False(GUIManager.Instance.IsViewEnabled<PrizePopView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }
    
        [Fact]
        public void GuildColourMapRoutesTheTapByThePixelUnderTheFinger()
        {
            EnterCity("guild.json");
            Tap("MainUI/bottomObject/showGrid/7btnForce");
            RunUntil(() => GUIManager.Instance.IsViewEnabled<ForceView>());
            // The shipped map: lower row, middle column is the shop's colour (30,255,0); its top row is no building.
            Assert.True(UICamera.Tap("ForceView/BgColor", new Vector2(640, 690)));
            PlayerLoop.RunFrames(10);
            Assert.False(GUIManager.Instance.IsViewEnabled<ForceExchangeView>());
            // y = 200 lands on the lower row's middle column, the shop's colour.
            Assert.True(UICamera.Tap("ForceView/BgColor", new Vector2(640, 200)));
            PlayerLoop.RunFrames(10);
            Assert.True(GUIManager.Instance.IsViewEnabled<ForceExchangeView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
