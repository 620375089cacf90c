/*
 * Drives the login screen: Init wires the buttons and sub-panels and adjusts which controls show
 * for the current SDK environment and Psp value, and OnShow fetches the server list through
 * ServerSelector and listens for queue, network-error and auto-login events. When the list
 * arrives, AsyncLoginCer picks a server by itself and goes straight into the enter-game flow,
 * while the other environments preselect a server for the player to confirm. Entering runs an
 * environment-specific login step, an optional CD-key check, then a connect request, after which
 * Update polls the connection and sends the login request. The chosen server is shared through
 * m_CurSelectId, CommonDefine.Server_IP/Server_Port and GamePlayer.CurServerId/CurServerName,
 * which several methods write.
 */
using UnityEngine;
using XUPorterJSON;

public class LoginView : IView
{
    /// <summary>
    /// Set once a connect has been requested, or by AutoLoginOnQueue; Update clears it on the first
    /// frame NetworkManager reports a connection, so each set yields one login request.
    /// </summary>
    private bool m_CanLogin;

    private UISprite m_SpriteState;
    private UILabel m_LabServerName;

    private GameObject m_LabelGuest;

    /// <summary>
    /// Id of the chosen server, 0 meaning none; ConnectToGameServer looks it up again for the
    /// maintenance check and the cache.
    /// </summary>
    private int m_CurSelectId;
    public LoginGroupServerList m_ServerSelectPanel;
    public LoginGroupAccount m_AccountPanel;
    private LoginGroupCDKey m_CDKeyPanel;
    public LoginGroupRegister m_RegisterPanel;
    public LoginGroupForget m_ForgetPanel;
    private LoginGroupQueue m_LoginQueuePanel;
    private LoginGroupPsp m_LoginPspPanel;
    private LoginGroupKakao m_LoginKakaoPanel;
    
    private UILabel m_LabelVersion;
    private UIButton m_BtnLogin;
    private UIButton m_BtnServer;

    protected override void Init()
    {
        NeedUpdate = true;
        m_IsStack = false;
        m_IsAudio = false;

        m_SpriteState = GetChild<UISprite>("BtnServer/IconState");
        m_LabServerName = GetChild<UILabel>("BtnServer/LabelName");

        m_LabelVersion = GetChild<UILabel>("LabelVersion");

        m_LabelGuest = GetChild("LabelGuest");

        m_BtnLogin = GetChild<UIButton>("BtnLogin");
        // The login button and OnSetGlobalServerSucc both lead into OnEnterGameHandler, so manual
        // and automatic entry share one path.
        EventDelegate.Add(m_BtnLogin.onClick, OnEnterGameHandler);
        m_BtnServer = GetChild<UIButton>("BtnServer");
        EventDelegate.Add(m_BtnServer.onClick, OpenServerPanel);

        GameObject serverSelectObj = GetChild("ServerPanel");
        m_ServerSelectPanel = new LoginGroupServerList();
        m_ServerSelectPanel.InitGroup(this, serverSelectObj);

        GameObject accountObj = GetChild("AccountPanel");
        m_AccountPanel = new LoginGroupAccount();
        m_AccountPanel.InitGroup(this, accountObj);

        GameObject cdkeyObj = GetChild("CDKeyPanel");
        m_CDKeyPanel = new LoginGroupCDKey();
        m_CDKeyPanel.InitContainer(cdkeyObj);

        GameObject registerObj = GetChild("RegisterPanel");
        m_RegisterPanel = new LoginGroupRegister();
        m_RegisterPanel.InitGroup(this, registerObj);

        GameObject forgetObj = GetChild("ForgetPanel");
        m_ForgetPanel = new LoginGroupForget();
        m_ForgetPanel.InitGroup(this, forgetObj);

        UIButton accountInfoBtn = GetChild<UIButton>("BtnAccountInfo");
        EventDelegate.Add(accountInfoBtn.onClick, OpenAccountPanel);
        // The SDK-driven environments hide the account button; AsyncLoginCer hides it again below
        // along with the other entry buttons.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer ||
            CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer ||
            CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            accountInfoBtn.gameObject.SetActive(false);
        }

        UIButton noticeBtn = GetChild<UIButton>("BtnNotice");
        EventDelegate.Add(noticeBtn.onClick, OpenNoticePanel);
        // The notice button shows when at least one of the two URLs is set; OpenNoticePanel
        // prefers the web URL when both are.
        if (string.IsNullOrEmpty(CommonDefine.NoticeUrl) &&
            string.IsNullOrEmpty(CommonDefine.NoticeWebUrl))
        {
            noticeBtn.gameObject.SetActive(false);
        }
        else
        {
            noticeBtn.gameObject.SetActive(true);
        }

        GameObject loginQueueObj = GetChild("LoginQueueGroup");
        m_LoginQueuePanel = new LoginGroupQueue();
        m_LoginQueuePanel.InitGroup(this, loginQueueObj);

        GameObject pspObj = GetChild("LoginPspPanel");
        m_LoginPspPanel = new LoginGroupPsp();
        m_LoginPspPanel.InitGroup(this, pspObj);

        GameObject kakaoObj = GetChild("KakaoPanel");
        m_LoginKakaoPanel = new LoginGroupKakao();
        m_LoginKakaoPanel.InitGroup(this, kakaoObj);

        // Specific Psp values swap the default logo for an alternative sprite, IOSAppXX hides it
        // with no replacement, and any other value leaves the default logo.
        if (CommonDefine.Psp == "SDK8061")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("SpriteLogo2");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "SDK10004")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("SpriteLogo3");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "SDK11004")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("SpriteLogo4");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "SDK8075")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("SpriteLogo5");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "SDK8074")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("SpriteLogo6");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "SDK8073")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("TextureBg/SpriteLogo7");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "IOSAppXX")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
        }
        else if (CommonDefine.Psp == "BrilefenAfreeca" || CommonDefine.Psp == "BrilefenCultureLand")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("TextureBg/SpriteLogoAfreeca");
            newLogoGameObj.SetActive(true);
        }
        else if (CommonDefine.Psp == "BrilefenKakaoGP" || CommonDefine.Psp == "BrilefenKakaoOne" || CommonDefine.Psp == "BrilefenKakaoIOS")
        {
            GameObject logoGameObj = GetChild("TextureBg/SpriteLogo");
            logoGameObj.SetActive(false);
            GameObject newLogoGameObj = GetChild("TextureBg/SpriteLogoKakao");
            newLogoGameObj.SetActive(true);
        }

        //QTSDK login background model
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            // With no buttons the player cannot act here; entry happens automatically once the
            // list loads, through SetServerByGlobalMode, OnSetGlobalServerSucc and
            // OnEnterGameHandler.
            m_BtnServer.gameObject.SetActive(false);
            m_BtnLogin.gameObject.SetActive(false);
            accountInfoBtn.gameObject.SetActive(false);
            noticeBtn.gameObject.SetActive(false);
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // Without a remembered auto-login the platform panel replaces the login and server
            // buttons; with it the buttons stay and an OnSDKAutoLogin event later routes to
            // LoginByPspType.
            if (!GamePlayer.IsAutoLogin)
            {
                SetKakaoLogin(true);
            }
        }
    }

    /// <summary>
    /// Runs on every show, so the server list is fetched again and the selection reset each time;
    /// the three listeners added here are removed in OnHide and the two lists must stay in step.
    /// </summary>
    protected override void OnShow()
    {
        m_LabelVersion.text = UIHelper.GetReplaceText("GameVersion", CommonDefine.LocalVersion);

        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.Default)
        {
            // The guest label appears only in the Default environment when a client unique id
            // exists, the same case in which OnEnterGameHandler skips the account and password
            // checks.
            m_LabelGuest.SetActive(!string.IsNullOrEmpty(GamePlayer.ClientUniqueUserId));
        }

        InitServerSelector();

        AddLogicEventListener(LogicEventType.LoginQueueUpdate);
        AddLogicEventListener(LogicEventType.NetworkError);
        AddLogicEventListener(LogicEventType.OnSDKAutoLogin);
    }

    /// <summary>
    /// Switches between the platform-login panel and the normal login and server buttons: true
    /// shows the panel and hides both buttons, false does the reverse.
    /// </summary>
    private void SetKakaoLogin(bool enabeld)
    {
        m_BtnLogin.gameObject.SetActive(!enabeld);
        m_BtnServer.gameObject.SetActive(!enabeld);

        if (enabeld)
        {
            m_LoginKakaoPanel.Show();
        }
        else
        {
            m_LoginKakaoPanel.Hide();
        }
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.LoginQueueUpdate);
        RemoveLogicEventListener(LogicEventType.NetworkError);
        RemoveLogicEventListener(LogicEventType.OnSDKAutoLogin);
    }

    protected override void OnDestroy()
    {
        // InitServerSelector adds a ServerSelector component on each show; the singleton is
        // disposed here when the view is destroyed.
        ServerSelector.Instance.Dispose();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.LoginQueueUpdate)
        {
            // The sender must put the queue position first in EventObject as an int, which the
            // queue panel receives after being shown.
            int index = (int)package.EventObject[0];
            m_LoginQueuePanel.Show();
            m_LoginQueuePanel.OnLoginQueue(index);
        }
        else if (package.EventType == LogicEventType.NetworkError)
        {
            m_LoginQueuePanel.Hide();
        }
        else if (package.EventType == LogicEventType.OnSDKAutoLogin)
        {
            if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
            {
                // Only KakaoSyncLoginCer reacts to the auto-login event, logging in through the
                // Kakao login type.
                LoginByPspType(LOGIN_TYPE.Kakao);
            }
        }
    }

    /// <summary>
    /// The params signature lets this method serve as the retry callback of the failure popup
    /// below. Clearing the id and IP makes ConnectToGameServer refuse to connect until a new server
    /// is chosen; the WaitingView shown here is hidden in OnServerListCallBack.
    /// </summary>
    private void InitServerSelector(params object[] args)
    {
        m_CurSelectId = 0;
        CommonDefine.Server_IP = string.Empty;

        GUIManager.Instance.ShowView<WaitingView>();
        m_UIGameObj.AddComponent<ServerSelector>();
        ServerSelector.Instance.OnFinsihed = OnServerListCallBack;
        ServerSelector.Instance.Init(CommonDefine.ServerListUrl);
    }

    private void OnServerListCallBack(params object[] args)
    {
        // Missing or empty args count as failure; otherwise the first argument must be a bool.
        bool succ = false;
        if (args != null && args.Length > 0)
        {
            succ = (bool)args[0];
        }
        GUIManager.Instance.HideView<WaitingView>();
        if (succ)
        {
            InitServerShow();
        }
        else
        {
            // On failure the modal popup's callback reruns InitServerSelector, retrying the whole
            // fetch.
            GUIManager.Instance.ShowModePopView("GetServerListFailed", InitServerSelector);
        }
    }

    private void InitServerShow()
    {
        // AsyncLoginCer chooses the server without the player; every other environment fills the
        // list panel and preselects one.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            SetServerByGlobalMode();
        }
        else
        {
            SetServerBySingleMode();
        }
    }

    /// <summary>
    /// Three cases: no UserId means auto-select and report the choice back; a UserId with
    /// CurServerId 0 asks the account server for the stored id; otherwise the remembered id is
    /// used. The params signature lets it act as the retry callback.
    /// </summary>
    private void SetServerByGlobalMode(params object[] args)
    {
        if (string.IsNullOrEmpty(GamePlayer.UserId))
        {
            // first enter game. GamePlayer info is default, userId is uninit.
            Debuger.Log("GamePlayer userId is null.Maybe first enter game. auto select server");
            AutoSelectServer();
        }
        else
        {
            // exist old server id on memory
            if (GamePlayer.CurServerId == 0)
            {
                HttpServer.Instance.SendGetAccountServer(OnGetUserServerIdCallBack);
            }
            else
            {
                OnGetUserServerIdFinished();
            }
        }
    }

    private void OnGetUserServerIdCallBack(string msg)
    {
        Debuger.Log("OnGetUserServerIdCallBack: msg@" + msg);
        if (!string.IsNullOrEmpty(msg))
        {
            // The reply must be a JSON object with a "serverId" key; a value of "12" sets
            // CurServerId to 12 via Str2Int. Bad JSON or a missing key shows a popup that retries
            // SetServerByGlobalMode.
            var ht = msg.hashtableFromJson();
            if (ht != null && ht.ContainsKey("serverId"))
            {
                string value = ht["serverId"].ToString();
                GamePlayer.CurServerId = XmlHelper.Str2Int(value);
                OnGetUserServerIdFinished();
            }
            else
            {
                GUIManager.Instance.ShowModePopView("GetUserServerFailed", SetServerByGlobalMode);
            }
        }
        else
        {
            GUIManager.Instance.ShowModePopView("GetUserServerFailed", SetServerByGlobalMode);
        }
    }

    private void OnGetUserServerIdFinished()
    {
        // no cached server id from user account, auto server id... or user want to enter random serverIp
        if (GamePlayer.CurServerId == 0)
        {
            Debuger.Log("GamePlayer is not exist server id in accountServerId HTTPServer.");
            AutoSelectServer();
        }
        else
        {
            // A known id may be absent from the current list; found, it is used without sending it
            // back; absent, auto-selection runs with false so OnSetGlobalServerSucc uses
            // OnlySetServerId instead of SendSetAccountServer.
            ServerDesc serverDesc = ServerSelector.Instance.GetServerDesc(GamePlayer.CurServerId);
            if (serverDesc != null)
            {
                OnSetGlobalServerSucc(serverDesc, false);
            }
            else
            {
                Debuger.LogWarning("User server is not exist in server list: serverId@" + GamePlayer.CurServerId);
                Debuger.Log("User will auto select server from server list. But don't clear old server id cache.");
                AutoSelectServer(false);
            }
        }
    }

    /// <summary>
    /// The parameterless form reports the chosen server back to the account server.
    /// </summary>
    private void AutoSelectServer()
    {
        AutoSelectServer(true);
    }

    private void AutoSelectServer(bool needSendServer)
    {
        // With SuperEnter the super server wins when it is in the list and is never sent back; if
        // it is missing the method falls through to LastServer.
        if (CommonDefine.SuperEnter)
        {
            ServerDesc serverDesc = ServerSelector.Instance.GetServerDesc(CommonDefine.SURPER_SERVER_ID);
            if (serverDesc != null)
            {
                OnSetGlobalServerSucc(serverDesc, false);
                return;
            }
        }

        ServerDesc lastServer = ServerSelector.Instance.LastServer;
        if (lastServer != null)
        {
            OnSetGlobalServerSucc(lastServer, needSendServer);
        }
        else
        {
            // With no last server either, the popup's callback only asks ServerSelector to
            // refresh.
            GUIManager.Instance.ShowModePopView("PleaseSelectServer", OnTryRefreshServer);
        }
    }

    /// <summary>
    /// Writes the choice into this view, CommonDefine and GamePlayer, then calls OnEnterGameHandler
    /// directly, so AsyncLoginCer needs no click. sendServer chooses between assigning CurServerId
    /// and sending SetAccountServer, or calling OnlySetServerId.
    /// </summary>
    private void OnSetGlobalServerSucc(ServerDesc serverDesc, bool sendServer)
    {
        if (serverDesc == null) return;
        Debuger.Log("OnSetGlobalServerSucc: serverId@" + serverDesc.m_id);

        m_CurSelectId = serverDesc.m_id;
        CommonDefine.Server_IP = serverDesc.m_ip;
        CommonDefine.Server_Port = serverDesc.m_port;

        if (sendServer)
        {
            GamePlayer.CurServerId = serverDesc.m_id;
            HttpServer.Instance.SendSetAccountServer();

        }
        else
        {
            GamePlayer.OnlySetServerId(serverDesc.m_id);
        }
        GamePlayer.CurServerName = serverDesc.m_name;

        OnEnterGameHandler();
    }

    private void OnTryRefreshServer(params object[] args)
    {
        ServerSelector.Instance.RefreshNow();
    }

    /// <summary>
    /// Fills the list panel, then preselects: the super server if SuperEnter and present,
    /// LastServer when nothing is selected, otherwise the current id. InitServerSelector resets
    /// m_CurSelectId to 0 before each fetch.
    /// </summary>
    private void SetServerBySingleMode()
    {
        m_ServerSelectPanel.InitServerList();

        if (CommonDefine.SuperEnter)
        {
            ServerDesc serverDesc = ServerSelector.Instance.GetServerDesc(CommonDefine.SURPER_SERVER_ID);
            if (serverDesc != null)
            {
                UpdateCurSingleServer(serverDesc);
                return;
            }
        }
        if (m_CurSelectId == 0)
        {
            // default first select
            UpdateCurSingleServer(ServerSelector.Instance.LastServer);
        }
        else
        {
            ServerDesc selectServer = ServerSelector.Instance.GetServerDesc(m_CurSelectId);
            UpdateCurSingleServer(selectServer);
        }
    }

    /// <summary>
    /// Server status: 1.green 2.yellow 3.red 4.gray
    /// </summary>
    /// <param name="serverDesc"></param>
    private void UpdateCurSingleServer(ServerDesc serverDesc)
    {
        // A null server, such as no LastServer or an id gone from the list, clears the selection
        // everywhere, so a later ConnectToGameServer shows PleaseSelectServer.
        if (serverDesc == null)
        {
            m_CurSelectId = 0;
            m_LabServerName.text = string.Empty;
            m_SpriteState.spriteName = "icon_fuwuqi_1";
            CommonDefine.Server_IP = string.Empty;
            CommonDefine.Server_Port = 0;
            GamePlayer.CurServerId = 0;
            GamePlayer.CurServerName = string.Empty;
        }
        else
        {
            Debuger.Log("SelectServer: " + serverDesc.m_ip + ":" + serverDesc.m_port);
            m_CurSelectId = serverDesc.m_id;
            m_LabServerName.text = serverDesc.m_name;
            // The icon name comes from the state, so state 2 gives "icon_fuwuqi_2"; if no sprite
            // of that name is valid, the icon falls back to "icon_fuwuqi_4".
            m_SpriteState.spriteName = "icon_fuwuqi_" + serverDesc.m_state;
            if (!m_SpriteState.isValid)
            {
                m_SpriteState.spriteName = "icon_fuwuqi_4";
            }
            CommonDefine.Server_IP = serverDesc.m_ip;
            CommonDefine.Server_Port = serverDesc.m_port;
            GamePlayer.CurServerId = serverDesc.m_id;
            GamePlayer.CurServerName = serverDesc.m_name;
        }
    }

    /// <summary>
    /// Public route into UpdateCurSingleServer, which updates the label, icon and global connection
    /// fields together.
    /// </summary>
    public void SelectServer(ServerDesc serverDesc)
    {
        UpdateCurSingleServer(serverDesc);
    }

    /// <summary>
    /// play login sdk when button pressed
    /// </summary>
    private void OnEnterGameHandler()
    {
        // Each environment may stop early by handing control elsewhere (SDK login, provider panel,
        // account panel); otherwise it falls through to CheckUserActivate.
        AudioManager.Instance.Play2DSound("Sound_130029");

        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.SyncLoginCer)
        {
            if (string.IsNullOrEmpty(GamePlayer.Token))
            {
                QTGameSdk.Login();
                return;
            }
            if (QTGameSdk.IsNeedLogin())
            {
                QTGameSdk.Login();
                return;
            }
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer)
        {
            // ComplexSyncLoginCer always stops here; for this environment OnPspLoginCallBack and
            // OnLoginByGuest call CheckUserActivate.
            m_LoginPspPanel.Show();
            return;
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.Default)
        {
            // A client unique id skips the account checks entirely. Otherwise an empty account
            // opens the panel in account mode and an empty password shows the length popup; only
            // emptiness is tested here.
            if (string.IsNullOrEmpty(GamePlayer.ClientUniqueUserId))
            {
                string account = m_AccountPanel.GetAccount();
                string password = m_AccountPanel.GetPassword();
                if (string.IsNullOrEmpty(account))
                {
                    m_AccountPanel.Show();
                    m_AccountPanel.SetAccountMode(true);
                    return;
                }
                if (string.IsNullOrEmpty(password))
                {
                    GUIManager.Instance.ShowPopView("PasswordLengthNotEnough");
                    m_AccountPanel.Show();
                    return;
                }
                GamePlayer.UserId = account;
                GamePlayer.SetQutangAccountInfo(account, password);
            }
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // 1st. 用户登录时，会选择分服.
            // 2nd. 当用户手动点击退出账号，返回选服界面，此时需要客户端存储玩家的ID与平台属性，以便玩家自己输入账户登录 
            // 或 在此重新选择第三方登录平台进行游戏。
            if (GamePlayer.PspLoginType != LOGIN_TYPE.None)
            {
                // Fetches a fresh token for the stored login type before continuing; with None the
                // token is left as it was.
                GamePlayer.Token = QTGameSdk.GetToken(GamePlayer.PspLoginType);
            }
        }

        CheckUserActivate();
    }

    /// <summary>
    /// With IsNeedCDKey the server must confirm activation before any connect; otherwise it
    /// connects at once.
    /// </summary>
    public void CheckUserActivate()
    {
        if (CommonDefine.IsNeedCDKey)
        {
            HttpServer.Instance.SendVerifyCDKey(OnCheckActivateCallBack);
        }
        else
        {
            ConnectToGameServer();
        }
    }

    private void OnCheckActivateCallBack(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            var ht = msg.hashtableFromJson();
            // The reply's "result" is read as a number: 1 connects, and any other value, such as
            // 0, hides the account panel and shows the CD-key panel, as an empty reply does.
            if (ht != null && (double)ht["result"] == 1)
            {
                ConnectToGameServer();
            }
            else
            {
                m_AccountPanel.Hide();
                m_CDKeyPanel.Show();
            }
        }
        else
        {
            m_AccountPanel.Hide();
            m_CDKeyPanel.Show();
        }
    }

    /// <summary>
    /// An empty Server_IP, left by InitServerSelector or a null selection, blocks the connect. A
    /// selected server in state 5 is in maintenance and shows its tips instead of connecting.
    /// </summary>
    private void ConnectToGameServer()
    {
        if (string.IsNullOrEmpty(CommonDefine.Server_IP))
        {
            GUIManager.Instance.ShowPopView("PleaseSelectServer");
            UnityEngine.Debug.Log("Login: server ip is null...");
            return;
        }

        ServerDesc serverDesc = ServerSelector.Instance.GetServerDesc(m_CurSelectId);
        if (serverDesc != null && serverDesc.m_state == 5)
        {
            //服务器停止维护定义   5.2.5	服务器列表数据为5时 红色 维护模式下，点击进入游戏，也需要有不同的方式提示维护信息  msg 是
            //tips描述
            if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
            {
                // AsyncLoginCer has no server button, so the modal popup's callback triggers
                // RefreshNow; the other environments refresh and show a plain popup.
                GUIManager.Instance.ShowModePopView(serverDesc.m_tips, OnTryRefreshServer);
            }
            else
            {
                ServerSelector.Instance.Refresh();
                GUIManager.Instance.ShowPopView(serverDesc.m_tips);
            }
        }
        else
        {
            if (m_CurSelectId != CommonDefine.SURPER_SERVER_ID)
            {
                // The super server id is never saved to the cache.
                ServerSelector.Instance.SaveCache(m_CurSelectId);
            }
            GUIManager.Instance.ShowView<WaitingView>();
            NetworkManager.Instance.ConnectToServer(CommonDefine.Server_IP, CommonDefine.Server_Port);
            // Update sends the login request once NetworkManager reports the connection.
            m_CanLogin = true;
        }
    }

    private void LoginServer()
    {
        LoginNetLogic loginNetLogic = NetLogicManager.Instance.GetNetLogic<LoginNetLogic>();
        loginNetLogic.ReqLoginServer();
    }

    public override void Update()
    {
        // The waiting view is hidden and the flag cleared before LoginServer, so only one request
        // goes out per connect.
        if (m_CanLogin)
        {
            if (NetworkManager.Instance.IsConnected)
            {
                GUIManager.Instance.HideView<WaitingView>();
                m_CanLogin = false;
                LoginServer();
            }
        }
    }

    private void OpenServerPanel()
    {
        AudioManager.Instance.Play2DSound("Sound_130029");
        m_ServerSelectPanel.Show();
        // The server list is refreshed each time the panel opens.
        ServerSelector.Instance.Refresh();
    }

    private void OpenAccountPanel()
    {
        AudioManager.Instance.Play2DSound("Sound_130029");
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.Default)
        {
            m_AccountPanel.Show();
        }
        else
        {
            // Outside the Default environment the SDK's user center opens instead of the account
            // panel.
            QTGameSdk.ShowUserCenter();
        }
    }

    private void OpenNoticePanel()
    {
        AudioManager.Instance.Play2DSound("Sound_130029");
        if (!string.IsNullOrEmpty(CommonDefine.NoticeWebUrl))
        {
            GUIManager.Instance.ShowView<NoticeWebView>();
        }
        else if (!string.IsNullOrEmpty(CommonDefine.NoticeUrl))
        {
            GUIManager.Instance.ShowView<NoticeView>();
        }
    }

    /// <summary>
    /// Only sets the flag, opening no new connection; Update sends a login request as soon as
    /// NetworkManager reports a connection.
    /// </summary>
    public void AutoLoginOnQueue()
    {
        m_CanLogin = true;
    }

    public void LoginByPspType(LOGIN_TYPE loginType)
    {
        // LOGIN_TYPE.None means guest login: no SDK call is made and the client unique id becomes
        // the user id.
        GamePlayer.SetLoginType(loginType);

        if (loginType != LOGIN_TYPE.None)
        {
            Debuger.Log("LoginByPspType: " + loginType);
            QTGameSdk.LoginByPspType(loginType, OnPspLoginCallBack);
        }
        else
        {
            Debuger.Log("Login with guest");
            OnLoginByGuest();
        }
    }

    private void OnPspLoginCallBack(bool succ)
    {
        // Success requires a non-empty token. ComplexSyncLoginCer then goes to the activation
        // check; KakaoSyncLoginCer remembers auto-login and restores the normal buttons, so the
        // player presses login and OnEnterGameHandler refetches the token.
        if (succ)
        {
            GamePlayer.UserId = QTGameSdk.GetUserId(GamePlayer.PspLoginType);
            GamePlayer.Token = QTGameSdk.GetToken(GamePlayer.PspLoginType);

            if (string.IsNullOrEmpty(GamePlayer.Token))
            {
                Debug.LogWarning("Error: why psp login succ but token is null!");
                GUIManager.Instance.ShowPopView("PleaseLogin");
                return;
            }

            PlayerPrefsManager.Instance.AgreeTerms();
            if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer)
            {
                CheckUserActivate();
            }
            else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
            {
                GamePlayer.IsAutoLogin = true;
                SetKakaoLogin(false);
            }
        }
        else
        {
            // On failure KakaoSyncLoginCer clears auto-login and shows the platform panel again
            // before the retry popup.
            if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
            {
                GamePlayer.IsAutoLogin = false;
                SetKakaoLogin(true);
            }
            GUIManager.Instance.ShowPopView("PspLoginFailedAndRetry");
        }
    }

    private void OnLoginByGuest()
    {
        // Guest login sets the client unique id as the user id and clears the token, then
        // continues like a successful platform login minus the auto-login flag.
        GamePlayer.UserId = GamePlayer.ClientUniqueUserId;
        GamePlayer.Token = null;
        PlayerPrefsManager.Instance.AgreeTerms();
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer)
        {
            CheckUserActivate();
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            SetKakaoLogin(false);
        }
    }

    public override EscapeState OnEscape()
    {
        // The back key opens the exit-game dialog and returns Wait.
        GUIManager.Instance.PopExitGameView();
        return EscapeState.Wait;
    }
}
