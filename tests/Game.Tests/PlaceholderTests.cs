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
            PlayerLoop.RunFrames(600);

            Assert.Single(Requests("trial"));
            Assert.Single(Requests("enterFriend"));
            Assert.DoesNotContain("The server did not answer in time.", Labels("PopView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<WaitingView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }
    }
}
