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
    /// The shared start of every job's test: the stand-in game server in-process with a scenario, then the client
    /// booted as the player boots it (the UI camera and GameMain under the stand-in engine), and the login.
    /// </summary>
    [Collection("Engine")]
    public abstract class ClientTest : IDisposable
    {
        protected readonly GameServer.Server m_Server = new GameServer.Server();
        readonly string m_Persistent = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));

        protected static string Scenario(string name)
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "GameServer", "scenarios"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs", "GameServer", "scenarios", name);
        }

        /// <summary>Starts the server, then the client as the player does, and runs frames until the login view has its server.</summary>
        protected void Boot(string scenario)
        {
            Start(scenario);
            RunUntil(() => m_Server.RequestLog.Any(l => l.Contains("/serverlist.xml")) && GUIManager.Instance.IsViewEnabled<LoginView>() && !string.IsNullOrEmpty(CommonDefine.Server_IP));
            PlayerLoop.RunFrames(30);
        }

        /// <summary>Starts the server with the scenario, then the client as the player does, and runs no frame.</summary>
        protected void Start(string scenario)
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
        }

        /// <summary>Types the account and password into the login view and taps Login.</summary>
        protected void LogIn(string account, string password)
        {
            Assert.True(UICamera.Type("LoginView/AccountPanel/AccountGroup/InputAccount", account));
            Assert.True(UICamera.Type("LoginView/AccountPanel/AccountGroup/InputPwd", password));
            Assert.True(UICamera.Tap("LoginView/AccountPanel/BtnLogin"));
        }

        /// <summary>Boots with the scenario, logs in as alice and runs frames until the city and MainUI show.</summary>
        protected void EnterCity(string scenario)
        {
            Boot(scenario);
            LogIn("alice", "secret1");
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());
            PlayerLoop.RunFrames(30);
        }

        /// <summary>Taps the active object at a path, as the player's tap does, then runs a few frames.</summary>
        protected static void Tap(string path, int frames = 10)
        {
            Assert.True(UICamera.Tap(path), "no active object at " + path);
            PlayerLoop.RunFrames(frames);
        }

        protected static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 5000 && !done(); i++)
            {
                PlayerLoop.Step();
                Thread.Sleep(1);
            }
            Assert.True(done());
        }

        /// <summary>The text of the visible labels under a view, as the player's screen prints them.</summary>
        protected static List<string> Labels(string view)
        {
            GameObject root = UICamera.Find(view);
            if (root == null || !root.activeInHierarchy) return new List<string>();
            return root.GetComponentsInChildren<UILabel>().Where(l => l.enabled && !string.IsNullOrEmpty(l.text)).Select(l => l.text).ToList();
        }

        /// <summary>The server's log lines of the requests with that function name.</summary>
        protected List<string> Requests(string function)
        {
            return m_Server.RequestLog.Where(l => l.StartsWith("request " + function + " ") || l == "request " + function).ToList();
        }

        /// <summary>Runs frames until the server has logged the request, and gives its last line.</summary>
        protected string WaitRequest(string function)
        {
            RunUntil(() => Requests(function).Count > 0);
            return Requests(function).Last();
        }

        /// <summary>
        /// The views and managers of this run are gone (PlayerLoop.Reset runs their OnDestroy, which may make singletons
        /// again): the game's own singletons (plain classes keeping themselves in a static field of their type) start again
        /// as in a new program, made on first use (FightData's with its class), so no listener, input handler or pop queue
        /// of this run reaches the next.
        /// </summary>
        static void ResetSingletons()
        {
            foreach (Type type in typeof(GameMain).Assembly.GetTypes())
            {
                if (typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType == type && !field.IsLiteral && !field.IsInitOnly) field.SetValue(null, type == typeof(FightData) ? new FightData() : null);
                }
            }
        }

        public void Dispose()
        {
            // The next test starts as a new run of the program: the game goes back to the login (no player, no views,
            // no handlers), the input handler is made anew and no loaded asset (e.g. a table) is kept; the server stops
            // even if a failed test left the game unable to reset.
            try
            {
                if (GameMain.Instance != null) GameMain.Instance.ResetGame();
                InputManager.Instance.Dispose();
                ResourcesManager.Instance.UnloadAllAssets();
            }
            finally
            {
                m_Server.Stop();
                PlayerLoop.Reset();
                ResetSingletons();
                if (Directory.Exists(m_Persistent)) Directory.Delete(m_Persistent, true);
            }
        }
    }
}
