/*
 * Drives the client through the account screens one stepped frame at a time. Each test starts from
 * a named scenario (Boot, EnterCity or Start with a .json file) and acts only by tapping and
 * typing into UI paths. It checks what a player would see (labels, open views) and what went out,
 * by counting entries in the request log and named requests. The counts prove both that a request
 * was sent and that a refused form or a cancelled queue sent nothing more. Every test ends by
 * asserting that PlayerLoop.Exceptions is empty, since the loop records callback exceptions and
 * carries on instead of failing the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The login side beyond the plain login: servers, queue, notice, kick, relogin, register, a new
    /// character, settings and share, the hot update.
    /// </summary>
    public class AccountTests : ClientTest
    {
        /// <summary>The served list shows both servers, the one tapped is shown and connected to; one in maintenance shows its tips.</summary>
        [Fact]
        public void ServerListChoosesTheTappedServer()
        {
            Boot("account_servers.json");
            // Before any choice the login view shows the server named Closed, so the first login
            // below is expected to stop at its maintenance tips.
            Assert.Equal("Closed", UICamera.Find("LoginView/BtnServer/LabelName").GetComponent<UILabel>().text);
            LogIn("alice", "secret1");
            // Gives the login attempt 30 frames, one second at the default 1/30 s frame, before
            // the popup is checked.
            PlayerLoop.RunFrames(30);
            Assert.Contains("Down for maintenance", Labels("PopView"));
            // The maintenance refusal comes before any pspLogin goes out, so the log holds none.
            Assert.Empty(Requests("pspLogin"));

            Tap("LoginView/BtnServer");
            // Only active labels named LabelName are read, so the order checked is that of the
            // shown rows: Second, then Closed.
            Assert.Equal(new[] { "Second", "Closed" }, UICamera.Find("LoginView/ServerPanel/ServerList/ScrollView/UIGrid").GetComponentsInChildren<UILabel>()
                .Where(l => l.name == "LabelName" && l.gameObject.activeInHierarchy).Select(l => l.text));
            // The path names no index, and the assertion that follows shows that this tap lands on
            // Second, the first row listed.
            Tap("LoginView/ServerPanel/ServerList/ScrollView/UIGrid/BtnServer(Clone)");
            Assert.Equal("Second", UICamera.Find("LoginView/BtnServer/LabelName").GetComponent<UILabel>().text);
            // Picking a server must also close the panel, so Find gives null for it.
            Assert.Null(UICamera.Find("LoginView/ServerPanel"));

            LogIn("alice", "secret1");
            // Waits for both the city state and its main UI, since either one alone does not prove
            // that the login finished.
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.Contains("userName=alice", WaitRequest("pspLogin"));
            // The chosen server's id, 2 for Second, must be stored under ServerId0, so it is
            // remembered for the next start.
            Assert.Equal(2, PlayerPrefs.GetInt("ServerId0"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>cbQueue shows the place, the client asks again after its timer, Cancel leaves the queue.</summary>
        [Fact]
        public void LoginQueueShowsThePlaceAndAsksAgain()
        {
            Boot("account_queue.json");
            LogIn("alice", "secret1");
            RunUntil(() => Labels("LoginView").Contains("You are number 3 in the queue."));
            // The first answer places the player third after exactly one pspLogin.
            Assert.Single(Requests("pspLogin"));

            // Nothing is tapped in between, so the second pspLogin can only come from the client's
            // own queue timer, and the count must go from one to two.
            RunUntil(() => Labels("LoginView").Contains("You are number 2 in the queue."));
            Assert.Equal(2, Requests("pspLogin").Count);

            Tap("LoginView/LoginQueueGroup/BtnCancel");
            Assert.Null(UICamera.Find("LoginView/LoginQueueGroup"));
            // 300 frames (ten seconds at the default frame) with the count still at two show that
            // Cancel also stopped the timer.
            PlayerLoop.RunFrames(300);
            Assert.Equal(2, Requests("pspLogin").Count);
            Assert.False(GUIManager.Instance.IsViewEnabled<MainUI>());
            // Leaving the queue must not be treated as a lost connection.
            Assert.DoesNotContain("The connection to the server was lost.", Labels("PopView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>The notice lists the served tabs and shows the first one's text.</summary>
        [Fact]
        public void NoticeListsTheServedTabs()
        {
            Boot("account.json");
            Tap("LoginView/BtnNotice");
            RunUntil(() => Labels("NoticeView").Contains("New heroes have arrived."));
            // The notice text is fetched over http exactly once, by a single GET of notice.xml.
            Assert.Single(m_Server.RequestLog, l => l.StartsWith("http GET /notice.xml"));
            List<string> labels = Labels("NoticeView");
            // These four are tab titles, and the text awaited above belongs to the first tab.
            Assert.Contains("Update", labels);
            Assert.Contains("Event", labels);
            Assert.Contains("Hot", labels);
            Assert.Contains("New", labels);
            Tap("NoticeView/BtnClose");
            Assert.False(GUIManager.Instance.IsViewEnabled<NoticeView>());
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>cbKick shows the error code's text; OK goes back to the login view.</summary>
        [Fact]
        public void KickShowsTheErrorCodeTextAndGoesBackToLogin()
        {
            EnterCity("account.json");
            Tap("MainUI/bottomLeftObject/showGrid/btnShop");
            Assert.Contains("data=1", WaitRequest("shopGet"));
            // The kick is awaited only after shopGet has gone out, so it arrives while a game
            // request is live.
            RunUntil(() => Labels("ModeView").Contains("This account has logged in somewhere else."));

            Tap("ModeView/btnOK");
            // serverlist.xml is fetched once at boot, so a count of two shows that returning to
            // login loaded the list again.
            RunUntil(() => GUIManager.Instance.IsViewEnabled<LoginView>() && m_Server.RequestLog.Count(l => l.StartsWith("http GET /serverlist.xml")) == 2);
            Assert.False(GUIManager.Instance.IsViewEnabled<MainUI>());
            // Returning to login must leave the clock at normal speed.
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>The connection drops, Retry logs in again with reLogin=1, the city stays, and the request kept while offline goes out.</summary>
        [Fact]
        public void ReloginSendsTheRequestKeptWhileOffline()
        {
            EnterCity("account_relogin.json");
            Tap("MainUI/bottomLeftObject/showGrid/btnShop");
            // The shop tap meets a dropped connection, and the popup offers both ways out.
            RunUntil(() => Labels("PopView").Contains("The connection to the server was lost."));
            Assert.Contains("Retry", Labels("PopView"));
            Assert.Contains("Back to login", Labels("PopView"));

            Tap("MainUI/bottomLeftObject/showGrid/btnShop");
            // A tap made while offline sends nothing, and shopGet stays at one until the relogin.
            Assert.Single(Requests("shopGet"));
            // btnSure is the Retry choice here.
            Tap("PopView/DialogPop/btnSure");
            // The kept request goes out after the relogin, giving a second shopGet, and its reply
            // opens the store.
            RunUntil(() => Requests("shopGet").Count == 2 && GUIManager.Instance.IsViewEnabled<StoreView>());
            // Only the newest pspLogin is the relogin, so only that one must carry reLogin=1.
            Assert.Contains("reLogin=1", Requests("pspLogin").Last());
            Assert.Contains("data=1", Requests("shopGet").Last());
            // The city state, the store's 200 and the hero name Aria all survive the relogin, so
            // no state was rebuilt from scratch.
            Assert.True(GameMain.Instance.IsGameState<GameCity>());
            Assert.Contains("200", Labels("StoreView"));
            Assert.Contains("Aria", Labels("UnitHeadView"));
            Assert.DoesNotContain("The connection to the server was lost.", Labels("PopView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>Register, forgot password and CD key post what was typed and show the reply's message; a short account is refused.</summary>
        [Fact]
        public void RegisterForgetAndCDKeyPostTheForms()
        {
            Boot("account_register.json");
            Tap("LoginView/AccountPanel/BtnRegister");
            Assert.True(UICamera.Type("LoginView/RegisterPanel/InputAccount", "bob"));
            Assert.True(UICamera.Type("LoginView/RegisterPanel/InputPwd", "secret2"));
            Tap("LoginView/RegisterPanel/BtnRegister", 30);
            // bob has three characters and is refused on the client: the popup shows and no POST
            // /register reaches the server.
            Assert.Contains("The account name is too short.", Labels("PopView"));
            Assert.DoesNotContain(m_Server.RequestLog, l => l.StartsWith("http POST /register"));

            // bobby1 has six characters and passes. The password typed before is still in its
            // field, so only the account is typed again.
            Assert.True(UICamera.Type("LoginView/RegisterPanel/InputAccount", "bobby1"));
            Tap("LoginView/RegisterPanel/BtnRegister");
            RunUntil(() => Labels("PopView").Contains("Registration complete."));
            // Single also proves that the refused attempt sent nothing. The post must carry the
            // action, the account and the password.
            string post = m_Server.RequestLog.Single(l => l.StartsWith("http POST /register"));
            Assert.Contains("register", post);
            Assert.Contains("bobby1", post);
            Assert.Contains("secret2", post);

            Tap("LoginView/AccountPanel/BtnForget");
            Assert.True(UICamera.Type("LoginView/ForgetPanel/InputAccount", "bobby1"));
            Assert.True(UICamera.Type("LoginView/ForgetPanel/InputCDKey", "KEY123"));
            Tap("LoginView/ForgetPanel/BtnSure");
            // Forgot password posts to the same /register address, so the count of those posts
            // rising to two marks it. Its action findPwd and the CD key are then read from the
            // newest one.
            RunUntil(() => m_Server.RequestLog.Count(l => l.StartsWith("http POST /register")) == 2);
            Assert.Contains("findPwd", m_Server.RequestLog.Last(l => l.StartsWith("http POST /register")));
            Assert.Contains("KEY123", m_Server.RequestLog.Last(l => l.StartsWith("http POST /register")));
            PlayerLoop.RunFrames(30);
            // After the findPwd reply the new password is typed into the register panel's field
            // and sent with the restPwd action.
            Assert.True(UICamera.Type("LoginView/RegisterPanel/InputPwd", "newpass"));
            Tap("LoginView/RegisterPanel/BtnRestPwd");
            RunUntil(() => Labels("PopView").Contains("The password has been changed."));
            string reset = m_Server.RequestLog.Last(l => l.StartsWith("http POST /register"));
            Assert.Contains("restPwd", reset);
            Assert.Contains("newpass", reset);

            // Logging in with the reset password leads to an activate request with the verify
            // action rather than to pspLogin.
            LogIn("bobby1", "newpass");
            RunUntil(() => m_Server.RequestLog.Any(l => l.StartsWith("http POST /activate")));
            Assert.Contains("verify", m_Server.RequestLog.Single(l => l.StartsWith("http POST /activate")));
            RunUntil(() => UICamera.Find("LoginView/CDKeyPanel").activeInHierarchy);
            // The field name InpuKey is used as the scene spells it.
            Assert.True(UICamera.Type("LoginView/CDKeyPanel/InpuKey", "GIFT42"));
            Tap("LoginView/CDKeyPanel/BtnActive");
            RunUntil(() => Labels("PopView").Contains("This activation key has been used."));
            string activate = m_Server.RequestLog.Last(l => l.StartsWith("http POST /activate"));
            Assert.Contains("activate", activate);
            Assert.Contains("GIFT42", activate);
            // The flow stops at activation, so not one pspLogin goes out in this whole test.
            Assert.Empty(Requests("pspLogin"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>A new character takes a portrait and a name, createCharacter carries both, and it enters the city.</summary>
        [Fact]
        public void CreateCharacterCarriesPortraitAndName()
        {
            Boot("account_create.json");
            LogIn("alice", "secret1");
            // The view hides while a portrait's entrance plays, once on arrival and again after the pick.
            WaitCreateRoleView();
            // Grid item 4 is the portrait picked, and it comes back as playerId=4 in the request.
            Tap("CreateRoleView/PlayerGrid/4");
            WaitCreateRoleView();
            Assert.True(UICamera.Type("CreateRoleView/InputName", "Mira Rose Lee"));
            Tap("CreateRoleView/BtnEnterGame", 30);
            // Mira Rose Lee has 13 characters and is refused on the client, so createCharacter is
            // never sent.
            Assert.Contains("This name is too long.", Labels("PopView"));
            Assert.Empty(Requests("createCharacter"));

            Assert.True(UICamera.Type("CreateRoleView/InputName", "Mira"));
            Tap("CreateRoleView/BtnEnterGame");
            // The request carries both the name and the portrait picked earlier.
            Assert.Contains("{name=Mira, playerId=4}", WaitRequest("createCharacter"));
            RunUntil(() => GameMain.Instance.IsGameState<GameCity>() && GUIManager.Instance.IsViewEnabled<MainUI>());
            PlayerLoop.RunFrames(30);
            Assert.Contains("Mira", Labels("UnitHeadView"));
            Assert.Contains("12", Labels("MainUI"));
            Assert.Empty(PlayerLoop.Exceptions);
        }

        /// <summary>Runs frames until CreateRoleView shows and stays for a second (no entrance is playing).</summary>
        static void WaitCreateRoleView()
        {
            int shown = 0;
            // Each enabled frame adds one and any hidden frame resets the count to 0. For example,
            // 20 shown frames and then a hidden one restart the count, so only 31 frames in a row
            // end the wait.
            RunUntil(() => (shown = GUIManager.Instance.IsViewEnabled<CreateRoleView>() ? shown + 1 : 0) > 30);
        }

        /// <summary>Settings keep a toggle, the share card shows the player and shareFaceBook goes out, Back to login returns to the login view.</summary>
        [Fact]
        public void SettingsShareAndBackToLogin()
        {
            EnterCity("account.json");
            Tap("MainUI/rightObject/showGrid/0btnSetup");
            Assert.True(GUIManager.Instance.IsViewEnabled<SettingView>());
            UIToggle music = UICamera.Find("SettingView/Content/SoundGroup/ToggleMusic").GetComponent<UIToggle>();
            // The value is read first, so the check works whichever state the scenario starts in.
            bool before = music.value;
            Tap("SettingView/Content/SoundGroup/ToggleMusic");
            Assert.Equal(!before, music.value);
            // The new toggle state is stored as 1 or 0 under Music.
            Assert.Equal(music.value ? 1 : 0, PlayerPrefs.GetInt("Music"));

            Tap("SettingView/Content/OtherGroup/Control/BtnShare");
            RunUntil(() => Labels("ShareView").Contains("Aria"));
            // The share card text holds the server number, its name and the player's invite code.
            Assert.Contains("Join me on server 1 (Local)! My invite code: AR1001", Labels("ShareView"));
            Tap("ShareView/HeroSettingShare/Info/Btn_Share");
            Tap("ShareView/SharePanel/Btn_FaceBook");
            // Btn_Share opens the share panel, and its button sends shareFaceBook.
            Assert.Contains("data=1", WaitRequest("shareFaceBook"));

            Tap("SettingView/Content/OtherGroup/Control/BtnBackLogin");
            // As in the kick test, a second serverlist.xml fetch shows that the login view was
            // loaded again.
            RunUntil(() => GUIManager.Instance.IsViewEnabled<LoginView>() && m_Server.RequestLog.Count(l => l.StartsWith("http GET /serverlist.xml")) == 2);
            Assert.False(GUIManager.Instance.IsViewEnabled<MainUI>());
            Assert.Contains("Version 1.0.0", Labels("LoginView"));
            Assert.Empty(PlayerLoop.Exceptions);
        }
        /// <summary>A newer served list brings the changed table, decoded from LZMA and written; a bundle whose MD5 does not match is refused first.</summary>
        [Fact]
        public void HotUpdateWritesTheChangedTable()
        {
            // The served folder as the build writes it, with the bundle's bytes spoilt until the retry.
            string served = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(served, "account_update");
            foreach (string file in Directory.GetFiles(Scenario("account_update"), "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, Path.GetRelativePath(Scenario("account_update"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.Copy(Scenario("account_update.json"), Path.Combine(served, "account_update.json"));
            // This id names the bundle file both on the server and in the local copy.
            string id = "BD2BA9AB981B59F2E3797A27D7F7EC60"; // MD5 of "LanguageConfig"
            string bundle = Path.Combine(folder, "res", "Config", id + ".w");
            byte[] good = File.ReadAllBytes(bundle);
            // Drops the last byte, so a 1000-byte bundle is written back as 999 bytes and its MD5
            // no longer matches.
            File.WriteAllBytes(bundle, good.Take(good.Length - 1).ToArray());
            try
            {
                Start(Path.Combine(served, "account_update.json"));
                ResourcesUpdater updater = GameObject.Find("GameMain").GetComponent<ResourcesUpdater>();
                int prompts = 0;
                ResourcesUpdater.ErrorState? refused = null;
                // The handlers are attached before any frame runs, so the first NeedUpdate is
                // counted.
                updater.CheckUpdateEvent += state => { if (state == ResourcesUpdater.ResState.NeedUpdate) prompts++; };
                updater.UpdateErrorEvent += error => refused = error;
                // Waits for the first prompt, which must count exactly one file to fetch.
                RunUntil(() => prompts == 1 && updater.UpdateTotalNumber == 1);
                string local = Path.Combine(Application.persistentDataPath, "QuaberexRes", "Config", id + ".w");
                // Keeps the shipped copy, to prove below that the refused download does not
                // overwrite it.
                byte[] shipped = File.ReadAllBytes(local);

                Tap("PreUpdateView/UpdateGroup/BtnSure");
                // Confirming fetches the spoilt bundle, which must be refused with FileMD5InValid
                // and a retry popup.
                RunUntil(() => refused == ResourcesUpdater.ErrorState.FileMD5InValid && UICamera.Find("PreUpdateView/PopGroup") != null);
                Assert.Single(m_Server.RequestLog, l => l == "http GET /res/Config/" + id + ".w");
                // The refused bytes are never written, so the local file still equals the shipped
                // one.
                Assert.Equal(shipped, File.ReadAllBytes(local));

                // The good bytes are restored before the retry, so the second download passes the
                // MD5 check.
                File.WriteAllBytes(bundle, good);
                Tap("PreUpdateView/PopGroup/BtnSure");
                // The popup's button leads to a fresh check, shown by a second NeedUpdate prompt.
                RunUntil(() => prompts == 2 && UICamera.Find("PreUpdateView/PopGroup") == null);
                Tap("PreUpdateView/UpdateGroup/BtnSure");
                RunUntil(() => GUIManager.Instance.IsViewEnabled<LoginView>());
                // Two GETs in all: the refused one and the accepted one.
                Assert.Equal(2, m_Server.RequestLog.Count(l => l == "http GET /res/Config/" + id + ".w"));
                Assert.Equal("Build 1.0.0", UICamera.Find("LoginView/LabelVersion").GetComponent<UILabel>().text);
                // The written table must begin with PK, the signature that ZIP data starts with,
                // so the decoded content was stored rather than the served bytes.
                Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(local), 0, 2));
                // The local version file is raised to the served 1.0.1 only after the update
                // succeeded.
                Assert.Contains("Version=\"1.0.1\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "QuaberexRes", "ResVersion.xml")));
                Assert.Empty(PlayerLoop.Exceptions);
            }
            finally
            {
                // Removes the temporary served folder even when an assertion fails, so runs leave
                // no copies behind.
                Directory.Delete(served, true);
            }
        }
    }
}
