/*
 * Settings window that ties NGUI toggles, a slider and buttons to stored preferences, quality
 * levels and account or SDK actions. Init finds every widget once and wires its handler;
 * InitPlatformUI then shows or moves groups according to CommonDefine.Platform and
 * CommonDefine.SDKEnvironment. Each OnShow copies the current stored values into the widgets and
 * subscribes to account and connection events, which OnHide unsubscribes again, so
 * OnReceiveLogicEvent only reacts while the window is visible. The nested GroupAccount panel
 * collects an account and password, sends the bind request, and keeps the values until the bind
 * success event calls SetBindInfo.
 */
using UnityEngine;

public class SettingView : IView
{
    private UIToggle m_ToggleMusic;
    private UIToggle m_ToggleSound;
    private UIToggle m_ToggleFog;
    private UIToggle m_ToggleBloom;
    private UIToggle m_ToggleBlackScreen;
    private UIToggle m_TogglePushNotice;
    /// <summary>
    /// Four quality toggles whose GameObject names "0" to "3" are also the QUALITY_LEVEL values
    /// they select.
    /// </summary>
    private UIToggle[] m_ToggleQualityList;
    private UIButton m_BtnAccountBind;
    private GroupAccount m_AccountPanel;
    private UIToggle m_ToggleAutoFollow;
    private UIToggle m_ToggleDoubleFocus;
    private UIToggle m_ToggleQizi;
    private UISlider m_SliderViewZoom;
    /// <summary>
    /// Four toggles whose GameObject names "0" to "3" are the CityPlayersShowLevel values they
    /// select.
    /// </summary>
    private UIToggle[] m_ToggleShowPlayers;

    private GameObject m_GooglePlayInviteObj;
    private UILabel m_GooglePlayState;
    private GameObject m_FaceBookInvite;
    private UILabel m_FaceBookState;

    private UIToggle m_ToggleDClick;
    private UIGrid m_GridControl;
    private UIButton m_BtnShare;
    private UILabel m_LabelAccountTip2;
    private UIGrid m_GridPspControl;
    private UIButton m_BtnGoogle;
    private UIButton m_BtnFacebook;
    private UIButton m_BtnAfreeca;

    protected override void Init()
    {
        InitNGUI();
    }

    private void InitNGUI()
    {
        m_ToggleMusic = GetChild<UIToggle>("Content/SoundGroup/ToggleMusic");
        m_ToggleSound = GetChild<UIToggle>("Content/SoundGroup/ToggleSound");
        m_ToggleFog = GetChild<UIToggle>("Content/VideoGroup/ToggleFog");
        m_ToggleBloom = GetChild<UIToggle>("Content/VideoGroup/ToggleBloom");

        EventDelegate.Add(m_ToggleMusic.onChange, OnMusicToggleChange);
        EventDelegate.Add(m_ToggleSound.onChange, OnSoundToggleChange);
        EventDelegate.Add(m_ToggleFog.onChange, OnFogToogleChange);
        EventDelegate.Add(m_ToggleBloom.onChange, OnBloomToogleChange);

        UIButton btn_colse = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btn_colse.onClick, Hide);

        // 按钮控制
        m_GridControl = GetChild<UIGrid>("Content/OtherGroup/Control");
        m_BtnAccountBind = GetChild<UIButton>("Content/OtherGroup/Control/BtnAccountBind");
        EventDelegate.Add(m_BtnAccountBind.onClick, OnBindAccount);

        UIButton btn_reset = GetChild<UIButton>("Content/OtherGroup/Control/BtnReset");
        EventDelegate.Add(btn_reset.onClick, ResetPlayer);
        m_BtnShare = GetChild<UIButton>("Content/OtherGroup/Control/BtnShare");
        EventDelegate.Add(m_BtnShare.onClick, OnShowShare);

        // BackLoginBtn
        UIButton btn_backLogin = GetChild<UIButton>("Content/OtherGroup/Control/BtnBackLogin");
        EventDelegate.Add(btn_backLogin.onClick, OnBackLogin);
        // AsyncLoginCer only hides the back-to-login button; KakaoSyncLoginCer also hides it and
        // shows a separate logout button that asks for confirmation first.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            // 关闭登出 卡通的账号是退出游戏 在游戏里不显示
            btn_backLogin.gameObject.SetActive(false);
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // 关闭账号切换按钮  卡通的账号是退出游戏
            btn_backLogin.gameObject.SetActive(false);

            // 显示出退出按钮
            UIButton kakaoLogoutBtn = GetChild<UIButton>("Content/OtherGroup/Control/BtnKakaoOut");
            kakaoLogoutBtn.gameObject.SetActive(true);
            EventDelegate.Add(kakaoLogoutBtn.onClick, OnKakaoLoginout);
        }

        UIButton btn_loginout = GetChild<UIButton>("Content/OtherGroup/Control/BtnLoginout");
        EventDelegate.Add(btn_loginout.onClick, OnLoginout);

        // Runs after the Control buttons have been shown or hidden, so the grid lays out only the
        // buttons that are active.
        m_GridControl.Reposition();


        m_ToggleBlackScreen = GetChild<UIToggle>("Content/CustomGroup/BlackScreen");
        EventDelegate.Add(m_ToggleBlackScreen.onChange, OnBlackScreenToogleChange);

        m_TogglePushNotice = GetChild<UIToggle>("Content/CustomGroup/PushNotice");
        EventDelegate.Add(m_TogglePushNotice.onChange, OnPushNoticeToggleChange);

        m_ToggleQualityList = new UIToggle[4];
        // Children are looked up by index, so child i is stored at m_ToggleQualityList[i]; OnShow
        // relies on this when it switches on the toggle at the current quality level.
        for (int i = 0; i <= 3; i++)
        {
            UIToggle t = GetChild<UIToggle>("Content/VideoGroup/QualityGrid/" + i);
            EventDelegate.Add(t.onChange, OnQualityChange);
            m_ToggleQualityList[i] = t;
        }

        GameObject go_account = GetChild("AccountPanel");
        // The account panel is built here but stays hidden until OnBindAccount shows it.
        m_AccountPanel = new GroupAccount();
        m_AccountPanel.InitContainer(go_account);

        // 操作按钮
        m_ToggleAutoFollow = GetChild<UIToggle>("Content/OperateGroup/TogAutoFollow");
        EventDelegate.Add(m_ToggleAutoFollow.onChange, OnAutoFollow);
        m_ToggleDoubleFocus = GetChild<UIToggle>("Content/OperateGroup/TogDoubleFocus");
        EventDelegate.Add(m_ToggleDoubleFocus.onChange, OnDoubleFocus);
        m_ToggleQizi = GetChild<UIToggle>("Content/OperateGroup/TogQiZi");
        EventDelegate.Add(m_ToggleQizi.onChange, OnFocusEffect);

        m_SliderViewZoom = GetChild<UISlider>("Content/OperateGroup/ViewZoom/Container");
        EventDelegate.Add(m_SliderViewZoom.onChange, OnViewZoom);

        m_ToggleShowPlayers = new UIToggle[4];
        for (int i = 0; i <= 3; i++)
        {
            UIToggle t = GetChild<UIToggle>("Content/CustomGroup/PlayerGrid/" + i);
            EventDelegate.Add(t.onChange, OnShowPlayerChange);
            m_ToggleShowPlayers[i] = t;
        }

        UIButton btn_user_terms = GetChild<UIButton>("Content/CustomGroup/BtnUserTerms");
        EventDelegate.Add(btn_user_terms.onClick, OnBtnUserTermsHandler);
        UIButton btn_user_info = GetChild<UIButton>("Content/CustomGroup/BtnUserInfoRule");
        EventDelegate.Add(btn_user_info.onClick, OnBtnUserInfoRuleHandler);
        UIButton btn_forum = GetChild<UIButton>("Content/CustomGroup/BtnForum");
        EventDelegate.Add(btn_forum.onClick, OnBtnForumHandler);
        UIButton btn_unlink = GetChild<UIButton>("Content/CustomGroup/BtnUnlink");
        EventDelegate.Add(btn_unlink.onClick, OnBtnUnlinkHandler);
        // The unlink button is turned on only in the KakaoSyncLoginCer environment.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            btn_unlink.gameObject.SetActive(true);
        }
        // 控制按钮显示
        btn_user_terms.gameObject.SetActive(true);
        btn_user_info.gameObject.SetActive(true);
        btn_forum.gameObject.SetActive(true);
        InitPlatformUI();
    }

    private void OnBtnUserInfoRuleHandler()
    {
        Application.OpenURL(CommonDefine.UserInfoRuleUrl);
    }

    private void OnBtnUserTermsHandler()
    {
        Application.OpenURL(CommonDefine.UserTermsUrl);
    }

    private void OnBtnForumHandler() {
        Application.OpenURL(CommonDefine.ForumUrl);
    }

    private void OnBtnUnlinkHandler()
    {
        // A confirmation dialog comes first; the unlink itself starts only in OnSureUnlikGame.
        GUIManager.Instance.ShowDialogView("UnlinkGameTips", OnSureUnlikGame);
    }

    private void OnSureUnlikGame(params object[] args)
    {
        // Sends the unlink through the SDK for the login type in use; UnlinkGameCallback receives
        // the uid.
        QTGameSdk.UnlinkGame(GamePlayer.PspLoginType, UnlinkGameCallback);
    }

    private void UnlinkGameCallback(long uid)
    {
        // The uid from the SDK is compared as a string with the stored UserId. Only on a match
        // does the client send the server unlink request, then clear the player data and all saved
        // prefs, and finally reset the game. The request is sent before the local data is cleared.
        if (GamePlayer.UserId == uid.ToString())
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqUnlinkGame();
            GamePlayer.ClearUserData();
            PlayerPrefsManager.Instance.ClearAll();
            GameMain.Instance.ResetGame();
        }
        else
        {
            Debug.LogWarning("Unlink uid is not cur uid.");
        }        
    }

    private void InitPlatformUI()
    {
        // Platform Ui
        m_BtnShare.gameObject.SetActive(QTGameSdk.NeedShowShare());

        // Both Google and GameCenter show the account group. The connect and invite widgets are
        // always wired here, but only Google turns on its title, button and description, while
        // GameCenter shows just its own description. m_FaceBookState, m_FaceBookInvite,
        // m_GooglePlayState and m_GooglePlayInviteObj are assigned only in this branch.
        if (CommonDefine.Platform == PLATFORM_TYPE.Google || 
            CommonDefine.Platform == PLATFORM_TYPE.GameCenter)
        {
            AdjustGroupPos();
            GameObject go_account = GetChild("Content/AcountGroup");
            go_account.SetActive(true);

            UIButton btn_facebook = GetChild<UIButton>("Content/AcountGroup/BtnFaceBook");
            EventDelegate.Add(btn_facebook.onClick, OnFaceBookConnect);
            m_FaceBookState = GetChild<UILabel>("Content/AcountGroup/BtnFaceBook/Label");
            m_FaceBookInvite = GetChild("Content/AcountGroup/BtnFaceBookInvite");
            UIEventListener.Get(m_FaceBookInvite).onClick = OnFaceBookInvite;

            GameObject title_google = GetChild("Content/AcountGroup/GooglePlayTitle");                   
            UIButton btn_google = GetChild<UIButton>("Content/AcountGroup/BtnGoogle");
            EventDelegate.Add(btn_google.onClick, OnGoogleConnect);           
            m_GooglePlayState = GetChild<UILabel>("Content/AcountGroup/BtnGoogle/Label");
            m_GooglePlayInviteObj = GetChild("Content/AcountGroup/BtnGoogleInvite");
            UIEventListener.Get(m_GooglePlayInviteObj).onClick = OnGoogleInvite;
            GameObject go_googleDesc = GetChild("Content/AcountGroup/GoogleDesc");

            if (CommonDefine.Platform == PLATFORM_TYPE.Google)
            {
                title_google.SetActive(true);
                btn_google.gameObject.SetActive(true);
                go_googleDesc.SetActive(true);
            }
            else if (CommonDefine.Platform == PLATFORM_TYPE.GameCenter)
            {
                GameObject go_gameCenterDesc = GetChild("Content/AcountGroup/GameCenterDesc");
                go_gameCenterDesc.SetActive(true);
            }
        }
        
        // In KakaoSyncLoginCer, unless the player logged in with the Afreeca type, an info group
        // shows the user id and the GM email through text templates.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer && GamePlayer.PspLoginType != LOGIN_TYPE.Afreeca)
        {
            // AdjustGroupPos sets fixed positions, so if both branches run it, the second call
            // leaves the same layout.
            AdjustGroupPos();
            GameObject kakaoAcounInfo = GetChild("Content/KakaoAcountGroup");
            kakaoAcounInfo.SetActive(true);
            UILabel kakaoUserId = GetChild<UILabel>("Content/KakaoAcountGroup/LabelUserId");
            kakaoUserId.text = UIHelper.GetReplaceText("GameUserIdDesc", GamePlayer.UserId);

            UILabel emailText = GetChild<UILabel>("Content/KakaoAcountGroup/LabelGMEmail");
            emailText.text = UIHelper.GetReplaceText("GameGMEmailDesc", CommonDefine.GMEmial);
        }
    }

    private void OnBtnAfreecaBind()
    {
        // 登录afreeca
        QTGameSdk.LoginByPspType(LOGIN_TYPE.Afreeca, OnLoginAfreecaSuc);
    }

    /// <summary>
    /// On success the SDK's user id and token for this login type are sent to the server as a bind
    /// request; on failure a retry prompt is shown instead.
    /// </summary>
    private void OnLoginAfreecaSuc(bool succ)
    {
        // 登录成功绑定账
        if (succ)
        {
            string psp_id = QTGameSdk.GetUserId(LOGIN_TYPE.Afreeca);
            string token = QTGameSdk.GetToken(LOGIN_TYPE.Afreeca);
            NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqBindAccountByPspType(LOGIN_TYPE.Afreeca, psp_id, token);
        }
        else { // 登录失败弹出重试提示
            GUIManager.Instance.ShowPopView("PspLoginFailedAndRetry");
        }
    }

    private void OnBtnFacebookBind()
    {
        // 登录facebook        
        QTGameSdk.LoginByPspType(LOGIN_TYPE.Facebook, OnLoginFacebookSuc);
    }

    private void OnLoginFacebookSuc(bool succ)
    {
        // 登录成功绑定账
        if (succ)
        {
            string fb_id = QTGameSdk.GetUserId(LOGIN_TYPE.Facebook);
            string token = QTGameSdk.GetToken(LOGIN_TYPE.Facebook);
            NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqBindAccountByPspType(LOGIN_TYPE.Facebook, fb_id, token);
        }
        else { // 登录失败弹出重试提示
            GUIManager.Instance.ShowPopView("PspLoginFailedAndRetry");
        }
    }

    private void OnBtnGoogleBind()
    {
        // 登录google
        QTGameSdk.LoginByPspType(LOGIN_TYPE.Google, OnLoginGoogleSuc);
    }

    private void OnLoginGoogleSuc(bool succ)
    {
        // 登录成功绑定账
        if (succ)
        {
            string google_id = QTGameSdk.GetUserId(LOGIN_TYPE.Google);
            string token = QTGameSdk.GetToken(LOGIN_TYPE.Google);
            NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqBindAccountByPspType(LOGIN_TYPE.Google, google_id, token);
        }
        else { // 登录失败弹出重试提示
            GUIManager.Instance.ShowPopView("PspLoginFailedAndRetry");
        }
    }

    /// <summary>
    /// Moves the operate, sound, video and custom groups to fixed local positions, which leaves
    /// room for the account group that is shown above them.
    /// </summary>
    private void AdjustGroupPos()
    {
        GameObject go_OperateGroup = GetChild("Content/OperateGroup");       
        go_OperateGroup.transform.localPosition = new Vector3(-302, -238, 0);

        GameObject go_Sound = GetChild("Content/SoundGroup");
        go_Sound.transform.localPosition = new Vector3(-109, -566, 0);

        GameObject go_Video = GetChild("Content/VideoGroup");
        go_Video.transform.localPosition = new Vector3(-302, -804, 0);

        GameObject go_Custom = GetChild("Content/CustomGroup");
        go_Custom.transform.localPosition = new Vector3(-302, -1034, 0);
    }

    protected override void OnShow()
    {
        // 声音和视频
        m_ToggleMusic.value = PlayerPrefsManager.Instance.GetMusic() == 1 ? true : false;
        m_ToggleSound.value = PlayerPrefsManager.Instance.GetSound() == 1 ? true : false;
        m_ToggleFog.value = QualityManager.Instance.IsFogEffect;
        m_ToggleBloom.value = QualityManager.Instance.IsBloomEffect;

        // 操作
        m_ToggleAutoFollow.value = PlayerPrefsManager.Instance.GetAutoFollow();
        m_ToggleDoubleFocus.value = PlayerPrefsManager.Instance.GetDoubleFocus();
        m_ToggleQizi.value = PlayerPrefsManager.Instance.GetFocusEffect();
        m_SliderViewZoom.value = PlayerPrefsManager.Instance.GetViewZoomPer();

        // Only a level in the range 0 to 3 selects a toggle. For example, level 2 switches on
        // m_ToggleQualityList[2], while -1 or 4 leaves every quality toggle as it is.
        int qualityKey = (int)QualityManager.Instance.QualityLevel;
        if (qualityKey >= 0 && qualityKey < m_ToggleQualityList.Length)
        {
            m_ToggleQualityList[qualityKey].value = true;
        }

        int playerShow = QualityManager.Instance.CityPlayersShowLevel;
        if (playerShow >= 0 && playerShow < m_ToggleShowPlayers.Length)
        {
            m_ToggleShowPlayers[playerShow].value = true;
        }

        m_ToggleBlackScreen.value = CommonDefine.ScreenTimeOut;
        m_TogglePushNotice.value = CommonDefine.IsPushNotification;

        InitPlatformSettings();
        RefreshAccountInfo();
        // Each listener added here is removed again in OnHide, so account and connection events
        // reach the window only while it is shown.
        AddLogicEventListener(LogicEventType.AccountBind_Succuss);
        AddLogicEventListener(LogicEventType.GoogleLogout);
        AddLogicEventListener(LogicEventType.GoogleLogin);
        AddLogicEventListener(LogicEventType.FaceBookLogout);
        AddLogicEventListener(LogicEventType.FaceBookLogin);
    }

    private void InitPlatformSettings()
    {
        
    }

    /// <summary>
    /// 处理ESC页面关闭
    /// </summary>
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.AccountBind_Succuss);
        RemoveLogicEventListener(LogicEventType.GoogleLogout);
        RemoveLogicEventListener(LogicEventType.GoogleLogin);
        RemoveLogicEventListener(LogicEventType.FaceBookLogout);
        RemoveLogicEventListener(LogicEventType.FaceBookLogin);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if(package.EventType == LogicEventType.AccountBind_Succuss)
        {
            // 全Sdk模式无需请求绑定账号(Sdk帮我们做了)
            if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer)
            {
                InitPlatformSettings();
            }
            // 账号密码模式请求绑定账号接口
            else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
            {
                if (CommonDefine.IsNeedCDKey)
                {
                    // This call reads GamePlayer.UserId before SetBindInfo overwrites it with the
                    // bound account, so it receives the previous id.
                    HttpServer.Instance.RestBindCDKey(GamePlayer.UserId, m_AccountPanel.m_BindAccount);
                }
                // SetBindInfo must run before RefreshAccountInfo, because the bind button is
                // hidden only once QuaberexAccountPwd is no longer empty.
                m_AccountPanel.SetBindInfo();
                RefreshAccountInfo();
                m_AccountPanel.Hide();
            }
        }
        else if (package.EventType == LogicEventType.GoogleLogin)
        {            
            // Connection state only changes the label text and whether the matching invite button
            // is visible.
            m_GooglePlayState.text = DataManager.Instance.LanguageContainer.GetText("Connected");
            m_GooglePlayInviteObj.SetActive(true);
        }
        else if (package.EventType == LogicEventType.GoogleLogout)
        {            
            m_GooglePlayState.text = DataManager.Instance.LanguageContainer.GetText("UnConnected");
            m_GooglePlayInviteObj.SetActive(false);
        }
        // facebook 连接事件
        else if (package.EventType == LogicEventType.FaceBookLogin)
        {
            m_FaceBookState.text = DataManager.Instance.LanguageContainer.GetText("Connected");
            m_FaceBookInvite.SetActive(true);
        }
        // facebook 断开连接事件
        else if (package.EventType == LogicEventType.FaceBookLogout)
        {
            m_FaceBookState.text = DataManager.Instance.LanguageContainer.GetText("UnConnected");
            m_FaceBookInvite.SetActive(false);
        }
    }

    private void OnFogToogleChange()
    {
        // The null check skips calls that do not come from a toggle.
        if (UIToggle.current != null)
        {
            QualityManager.Instance.IsFogEffect = UIToggle.current.value;
        }
    }

    private void OnBloomToogleChange()
    {
        if (UIToggle.current != null)
        {
            QualityManager.Instance.IsBloomEffect = UIToggle.current.value;
        }
    }

    private void ResetPlayer()
    {
        GamePlayer.Instance.GetSceneManager().ResetPlayer();
        GUIManager.Instance.ShowView<MainUI>();
    }

    private void OnShowShare()
    {
        ShareManager.Instance.SettingHeroShare(GamePlayer.Instance.Cid, ShareType.SettingShare);
    }

    private void OnLoginout()
    {
        QTGameSdk.Loginout();
    }

    private void OnMusicToggleChange()
    {
        // When switched on, the music setting is saved and the current scene's music restarts only
        // if the stored value was not already 1. Syncing an enabled toggle in OnShow therefore
        // does not restart music that is already playing.
        if (UIToggle.current.value)
        {
            if (PlayerPrefsManager.Instance.GetMusic() != 1)
            {
                PlayerPrefsManager.Instance.SetMusic(1);
                // 重新请求播放背景音乐
                CitySceneDesc sceneDesc = DataManager.Instance.CitySceneDescContainer.GetData(GamePlayer.Instance.SceneId);
                AudioManager.Instance.PlayMusic(sceneDesc.m_audioRes, 0.4f);
            }
        }
        else
        {
            PlayerPrefsManager.Instance.SetMusic(0);
            // 停止播放背景音乐
            AudioManager.Instance.StopMusic();
        }
    }

    private void OnSoundToggleChange()
    {
        if (UIToggle.current.value)
        {
            PlayerPrefsManager.Instance.SetSound(1);
        }
        else
        {
            PlayerPrefsManager.Instance.SetSound(0);
        }
    }

    private void OnBlackScreenToogleChange()
    {
        // Returning early when the toggle already matches the stored value avoids saving again
        // during OnShow.
        if (CommonDefine.ScreenTimeOut == UIToggle.current.value)
            return;

        // On means the device may sleep per the system setting; off sets NeverSleep. Either choice
        // is both applied and saved.
        if (UIToggle.current.value)
        {
            CommonDefine.ScreenTimeOut = true;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            PlayerPrefsManager.Instance.SaveAutoBlackScreen(true);
        }
        else
        {
            CommonDefine.ScreenTimeOut = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            PlayerPrefsManager.Instance.SaveAutoBlackScreen(false);
        }
    }

    private void OnPushNoticeToggleChange()
    {
        if (CommonDefine.IsPushNotification == UIToggle.current.value)
            return;

        CommonDefine.IsPushNotification = UIToggle.current.value;
        PlayerPrefsManager.Instance.SavePushNotification(UIToggle.current.value);
    }

    private void OnQualityChange()
    {
        // Only the toggle that becomes checked is acted on. Its name is parsed as the level, so a
        // toggle named "3" sets QUALITY_LEVEL 3.
        if (UIToggle.current != null && UIToggle.current.value)
        {
            int key = XmlHelper.Str2Int(UIToggle.current.name);
            QualityManager.Instance.QualityLevel = (QUALITY_LEVEL)key;
        }
    }

    private void RefreshAccountInfo()
    {
        // The bind button shows only in AsyncLoginCer while no account password is stored.
        if (string.IsNullOrEmpty(GamePlayer.QutangAccountPwd) && CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer) {
            m_BtnAccountBind.gameObject.SetActive(true);            
        }
        else {
            m_BtnAccountBind.gameObject.SetActive(false);           
        }
    }

    /// <summary>
    /// 绑定账号事件
    /// </summary>
    private void OnBindAccount()
    {
        m_AccountPanel.Show();
    }

    private void OnBackLogin()
    {
        // FB和Google登录退出登录状态
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer)
        {
            QTGameSdk.LoginoutByPspType(GamePlayer.PspLoginType);
        }

        GameMain.Instance.ResetGame();
    }

    private void OnKakaoLoginout()
    {
        GUIManager.Instance.ShowDialogView("LoginoutTips", OnSureLoginout);
    }

    private void OnSureLoginout(params object[] args) {

        // Turns off auto login and clears the saved terms before the SDK logout and game reset, so
        // the next start does not sign in silently.
        GamePlayer.IsAutoLogin = false;
        PlayerPrefsManager.Instance.ClearTerms();
        QTGameSdk.LoginoutByPspType(GamePlayer.PspLoginType);

        GameMain.Instance.ResetGame();
    }

    private void OnAutoFollow()
    {
        if (UIToggle.current.value)
        {
            PlayerPrefsManager.Instance.SetAutoFollow(true);
        }
        else
        {
            PlayerPrefsManager.Instance.SetAutoFollow(false);
        }
    }

    private void OnDoubleFocus()
    {
        if (UIToggle.current.value)
        {
            PlayerPrefsManager.Instance.SetDoubleFocus(true);
        }
        else
        {
            PlayerPrefsManager.Instance.SetDoubleFocus(false);
        }
    }

    private void OnFocusEffect()
    {
        if (UIToggle.current.value)
        {
            PlayerPrefsManager.Instance.SetFocusEffect(true);
        }
        else
        {
            PlayerPrefsManager.Instance.SetFocusEffect(false);
        }
    }

    private void OnViewZoom()
    {
        // The slider raises onChange as a progress bar, so its value is read from
        // UIProgressBar.current and saved as the zoom setting.
        PlayerPrefsManager.Instance.SetViewZoom(UIProgressBar.current.value);
    }

    private void OnShowPlayerChange() {
        if (UIToggle.current != null && UIToggle.current.value)
        {
            // As with quality, the toggle's name is the level; "0" to "3" map to levels 0 to 3.
            int level = XmlHelper.Str2Int(UIToggle.current.name);
            QualityManager.Instance.CityPlayersShowLevel = level;
        }
    }

    private void OnGoogleConnect()
    {
        // Pressing the button logs out of the SDK if a login is active and logs in otherwise; the
        // GoogleLogin and GoogleLogout events then update the label.
        if (QTGameSdk.IsLogined())
        {
            QTGameSdk.Loginout();
        }
        else
        {
            QTGameSdk.Login();
        }
    }

    private void OnFaceBookConnect() {
        
    }

    private void OnFaceBookInvite(GameObject go)
    {
        QTGameSdk.SendInvite(PLATFORM_TYPE.Facebook);
    }

    private void OnGoogleInvite(GameObject go)
    {
        QTGameSdk.SendInvite(PLATFORM_TYPE.Google);
    }

    /// <summary>
    /// Sub-panel for binding a username and password. m_BindAccount is public because SettingView
    /// passes it to the CDKey binding after success.
    /// </summary>
    public class GroupAccount : IGroup
    {
        private UIInput m_InputAccount;
        private UIInput m_InputPwd;
        public string m_BindAccount;
        string m_BindPwd;

        protected override void Init()
        {
            m_InputAccount = GetChild<UIInput>("InputAccount");
            m_InputPwd = GetChild<UIInput>("InputPwd");

            UIButton btn_close = GetChild<UIButton>("BtnClose");
            EventDelegate.Add(btn_close.onClick, Hide);
            UIButton btn_bind = GetChild<UIButton>("BtnBind");
            EventDelegate.Add(btn_bind.onClick, OnBtnBind);
        }

        // 发送绑定账号包
        private void OnBtnBind()
        {
            // Both fields must be at least 6 characters. For example, "abc12" (5 characters) shows
            // UserNameShort and sends nothing. An account that passes with a 5-character password
            // shows PasswordLengthNotEnough instead.
            if (string.IsNullOrEmpty(m_InputAccount.value) || m_InputAccount.value.Length < 6)
            {
                GUIManager.Instance.ShowPopView("UserNameShort");
                return;
            }
            if (string.IsNullOrEmpty(m_InputPwd.value) || m_InputPwd.value.Length < 6)
            {
                GUIManager.Instance.ShowPopView("PasswordLengthNotEnough");
                return;
            }
            // The values are kept so SetBindInfo can apply them once the server confirms the bind.
            m_BindAccount = m_InputAccount.value;
            m_BindPwd = m_InputPwd.value;
            NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqBindAccount(m_InputAccount.value, m_InputPwd.value);
        }

        /// <summary>
        /// Called from the AccountBind_Succuss handler. It drops the client unique id and makes the
        /// bound account the player's UserId and stored account info.
        /// </summary>
        public void SetBindInfo()
        {
            GamePlayer.ClientUniqueUserId = null;
            GamePlayer.UserId = m_BindAccount;
            GamePlayer.SetQutangAccountInfo(m_BindAccount, m_BindPwd);
        }
    }
}
