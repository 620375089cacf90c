/*
 * Runs a client login from boot to city. Each test boots from a named JSON file, enters
 * credentials through LogIn, advances frames, and then checks two things: the server's request log
 * and the text shown in named views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The first job, from the program's start: the client boots under the stand-in engine, talks to the stand-in
    /// game server on loopback, and an account logs in and enters the city.
    /// </summary>
    public class LoginTests : ClientTest
    {
        [Fact]
        public void AccountLogsInAndEntersTheCity()
        {
            Boot("login.json");
            LogIn("alice", "secret1");
            // Waits until both the city state and MainUI are up, so the checks below see the
            // finished screen rather than a transition.
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());

            // Single also fails if the login request was sent twice.
            string request = m_Server.RequestLog.Single(l => l.StartsWith("request pspLogin"));
            Assert.Contains("userName=alice", request);
            Assert.Contains("password=secret1", request);
            Assert.Contains("12", Labels("MainUI"));
            Assert.Contains("Aria", Labels("UnitHeadView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<LoginView>());
            // Any exception raised during the frames fails the test even when the screen looks
            // right.
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ShortPasswordIsRefusedAndErrorReplyShowsItsText()
        {
            Boot("login_error.json");
            LogIn("alice", "abc");
            // Runs a fixed count of frames instead of RunUntil, because the refusal must appear
            // with no server involvement; the next check proves no login request was sent.
            PlayerLoop.RunFrames(30);
            Assert.Contains("The password must have at least 6 characters.", Labels("PopView"));
            Assert.DoesNotContain(m_Server.RequestLog, l => l.StartsWith("request pspLogin"));

            // A password of valid length now reaches the server, and the error reply it gets must
            // keep the client out of the city.
            LogIn("alice", "secret1");
            RunUntil(() => Labels("PopView").Contains("The account or the password is wrong."));
            Assert.Single(m_Server.RequestLog, l => l.StartsWith("request pspLogin"));
            Assert.False(GameMain.Instance.IsGameState<GameCity>());
        }
    }
}
