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
    [Collection("Engine")]
    public class LoginTests : IDisposable
    {
        readonly GameServer.Server m_Server = new GameServer.Server();
        readonly string m_Persistent = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));

        static string Scenario(string name)
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "GameServer", "scenarios"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs", "GameServer", "scenarios", name);
        }

        /// <summary>Starts the server, then the client as the player does, and runs frames until the login view has its server.</summary>
        void Boot(string scenario)
        {
            m_Server.Start(Scenario(scenario), 0);
            PlayerLoop.Reset();
            Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
            Application.persistentDataPath = m_Persistent;
            GameObject uiRoot = new GameObject("UIRoot");
            UnityEngine.Object.DontDestroyOnLoad(uiRoot);
            GameObject uiCamera = new GameObject("Camera");
            uiCamera.transform.parent = uiRoot.transform;
            uiCamera.AddComponent<Camera>();
            uiCamera.AddComponent<UICamera>();
            new GameObject("GameMain").AddComponent<GameMain>();
            RunUntil(() => m_Server.RequestLog.Any(l => l.Contains("/serverlist.xml")) && GUIManager.Instance.IsViewEnabled<LoginView>());
            PlayerLoop.RunFrames(30);
        }

        static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 5000 && !done(); i++)
            {
                PlayerLoop.Step();
                Thread.Sleep(1);
            }
            Assert.True(done());
        }

        static List<string> Labels(string view)
        {
            GameObject root = GameObject.Find(view);
            if (root == null || !root.activeInHierarchy) return new List<string>();
            return root.GetComponentsInChildren<UILabel>().Where(l => l.enabled && !string.IsNullOrEmpty(l.text)).Select(l => l.text).ToList();
        }

        void LogIn(string account, string password)
        {
            Assert.True(UICamera.Type("LoginView/AccountPanel/AccountGroup/InputAccount", account));
            Assert.True(UICamera.Type("LoginView/AccountPanel/AccountGroup/InputPwd", password));
            Assert.True(UICamera.Tap("LoginView/AccountPanel/BtnLogin"));
        }

        [Fact]
        public void AccountLogsInAndEntersTheCity()
        {
            Boot("login.json");
            LogIn("alice", "secret1");
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());

            string request = m_Server.RequestLog.Single(l => l.StartsWith("request pspLogin"));
            Assert.Contains("userName=alice", request);
            Assert.Contains("password=secret1", request);
            Assert.Contains("12", Labels("MainUI"));
            Assert.Contains("Aria", Labels("UnitHeadView"));
            Assert.False(GUIManager.Instance.IsViewEnabled<LoginView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        [Fact]
        public void ShortPasswordIsRefusedAndErrorReplyShowsItsText()
        {
            Boot("login_error.json");
            LogIn("alice", "abc");
            PlayerLoop.RunFrames(30);
            Assert.Contains("The password must have at least 6 characters.", Labels("PopView"));
            Assert.DoesNotContain(m_Server.RequestLog, l => l.StartsWith("request pspLogin"));

            LogIn("alice", "secret1");
            RunUntil(() => Labels("PopView").Contains("The account or the password is wrong."));
            Assert.Single(m_Server.RequestLog, l => l.StartsWith("request pspLogin"));
            Assert.False(GameMain.Instance.IsGameState<GameCity>());
        }

        public void Dispose()
        {
            m_Server.Stop();
            PlayerLoop.Reset();
            if (Directory.Exists(m_Persistent)) Directory.Delete(m_Persistent, true);
        }
    }
}
