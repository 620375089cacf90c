using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the game, on the one object of the boot scene. It hosts the managers that live for
/// the whole run, runs the boot path (client config, SDK, channel and version config, resource
/// check, config tables, net logic, then GameLogin), drives the network each frame and switches
/// the GameStates.
/// </summary>
public class GameMain : MonoBehaviour
{
    private static GameMain m_Instance = null;
    public static GameMain Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// The asset list of the bundles; its Config module holds the config tables.
    /// </summary>
    private const string ASSET_CONFIG = "LoadAsset";

    private ResourcesUpdater m_ResUpdater;

    /// <summary>
    /// Version config of a developer build, used when the client config names no channel config.
    /// </summary>
    private string m_DevConfigUrl = string.Empty;

    /// <summary>
    /// Every state is made once, on first use, so GetGameState hands out a state before it is
    /// entered (e.g. GameFight.SetLevelId before EnterGameState of GameFight).
    /// </summary>
    private Dictionary<Type, GameState> m_GameStateDic = new Dictionary<Type, GameState>();
    private GameState m_CurState = null;

    public ResourcesUpdater ResUpdater
    {
        get { return m_ResUpdater; }
    }

    void Awake()
    {
        m_Instance = this;
        DontDestroyOnLoad(gameObject);

        gameObject.AddComponent<GUIManager>();
        gameObject.AddComponent<DataManager>();
        gameObject.AddComponent<DownloadManager>();
        gameObject.AddComponent<HttpServer>();
        m_ResUpdater = gameObject.AddComponent<ResourcesUpdater>();
        m_ResUpdater.MoveResFinishedEvent += OnMoveResFinished;
        m_ResUpdater.CheckUpdateEvent += OnCheckUpdateResult;
        m_ResUpdater.UpdateErrorEvent += OnResUpdateError;
    }

    void Start()
    {
        string xmlText = ResourcesManager.Instance.GetClientConfig();
        ClientDesc[] clientDescs = string.IsNullOrEmpty(xmlText) ? null : ClientDesc.Parse(xmlText);
        if (clientDescs == null || clientDescs.Length == 0)
        {
            Debuger.LogError("ClientConfig is missing, the game cannot start.");
            return;
        }
        ClientDesc clientDesc = clientDescs[0];
        CommonDefine.SDKEnvironment = (SDK_ENVIRONMENT)Enum.Parse(typeof(SDK_ENVIRONMENT), clientDesc.m_SdkEnvironment);
        CommonDefine.LocalVersion = clientDesc.m_LocalVersion;
        CommonDefine.ProtoVersion = clientDesc.m_ProtoVersion;
        CommonDefine.ServerKey = clientDesc.m_ServerKey;
        CommonDefine.ClientSkey = clientDesc.m_ClientSkey;
        CommonDefine.ChannelConfigUrl = clientDesc.m_ChannelConfigUrl;
        CommonDefine.BackChannelUrl1 = clientDesc.m_BackChannelUrl1;
        CommonDefine.BackChannelUrl2 = clientDesc.m_BackChannelUrl2;
#if UNITY_ANDROID
        CommonDefine.Psp = clientDesc.m_DevAndroidPsp;
        m_DevConfigUrl = clientDesc.m_DevAndroidConfigUrl;
#else
        CommonDefine.Psp = clientDesc.m_DevIPhonePsp;
        m_DevConfigUrl = clientDesc.m_DevIPhoneConfigUrl;
#endif

        GUIManager.Instance.ShowView<PreUpdateView>();
        InitSDK();
    }

    void Update()
    {
        if (NetworkManager.Instance.IsInit)
        {
            NetworkManager.Instance.Update();
        }
        NetLogicManager.Instance.Update();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            NetworkManager.Instance.OnPauseBackground();
        }
        else
        {
            NetworkManager.Instance.OnResumeBackground();
        }
    }

    #region boot

    private void InitSDK(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.InitSDK, true);
        QTN3KakaoSdk.Init();
    }

    /// <summary>
    /// Called by the SDK once it is ready (or has failed).
    /// </summary>
    public void OnInitSDKFinish(bool succ)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.InitSDK, false);
        if (!succ)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.InitSDKFailed, new CommonObjectDelegate(InitSDK));
            return;
        }

        if (string.IsNullOrEmpty(CommonDefine.ChannelConfigUrl))
        {
            CommonDefine.VersionConfigUrl = m_DevConfigUrl;
            LoadVersionConfig();
        }
        else
        {
            LoadChannelConfig();
        }
    }

    private void LoadChannelConfig(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetChannelConfig, true);
        HttpServer.Instance.LoadHttpConfigMore(CommonDefine.ChannelConfigUrl, CommonDefine.BackChannelUrl1, CommonDefine.BackChannelUrl2, OnChannelConfigLoaded);
    }

    private void OnChannelConfigLoaded(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetChannelConfig, false);
        string xmlText = args[0] as string;
        ChannelDesc[] channels = string.IsNullOrEmpty(xmlText) ? null : ChannelDesc.Parse(xmlText);
        if (channels == null)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.ChannelGetFailed, new CommonObjectDelegate(LoadChannelConfig));
            return;
        }

        ChannelDesc channel = Array.Find(channels, c => c.m_Id == CommonDefine.Psp);
        if (channel == null)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.ChannelNotDefine, new CommonObjectDelegate(QuitGame), CommonDefine.Psp);
            return;
        }
#if UNITY_ANDROID
        CommonDefine.VersionConfigUrl = channel.m_AndroidConfigUrl;
#else
        CommonDefine.VersionConfigUrl = channel.m_IPhoneConfigUrl;
#endif
        LoadVersionConfig();
    }

    private void LoadVersionConfig(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetVersionConfig, true);
        HttpServer.Instance.LoadHttpConfig(CommonDefine.VersionConfigUrl, OnVersionConfigLoaded);
    }

    private void OnVersionConfigLoaded(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetVersionConfig, false);
        string xmlText = args[0] as string;
        VersionDesc[] versions = string.IsNullOrEmpty(xmlText) ? null : VersionDesc.Parse(xmlText);
        if (versions == null || versions.Length == 0)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetVersionConfigFailed, new CommonObjectDelegate(LoadVersionConfig));
            return;
        }

        VersionDesc desc = versions[0];
        CommonDefine.AppUrl = desc.m_AppUrl;
        // A newer app version must be installed from the store before the game goes on.
        if (!string.IsNullOrEmpty(desc.m_Version) && new Version(desc.m_Version) > new Version(CommonDefine.LocalVersion))
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetNewVersion, new CommonObjectDelegate(OpenAppUrl), desc.m_AppUrl);
            return;
        }

        CommonDefine.ResUrl = desc.m_ResUrl;
        CommonDefine.ServerListUrl = desc.m_ServerListUrl;
        CommonDefine.BugReportUrl = desc.m_BugReportUrl;
        CommonDefine.SugReportUrl = desc.m_SugReportUrl;
        CommonDefine.SdkLoginUrl = desc.m_SdkLoginUrl;
        CommonDefine.GiftUrl = desc.m_GiftUrl;
        CommonDefine.NoticeWebUrl = desc.m_NoticeWebUrl;
        CommonDefine.NoticeUrl = desc.m_NoticeUrl;
        CommonDefine.ActivateUrl = desc.m_ActivateUrl;
        CommonDefine.RegisterUrl = desc.m_RegisterUrl;
        CommonDefine.ScreenTimeOut = desc.m_ScreenTimeOut;
        CommonDefine.IsNeedCDKey = desc.m_NeedCDKey;
        CommonDefine.AdMobUnitId = desc.m_AdsUnitId;
        CommonDefine.ShowNotice = desc.m_ShowNotice;
        CommonDefine.AccountServerUrl = desc.m_AccountServerUrl;
        CommonDefine.AppInviteDeepLink = desc.m_AppInviteDeepLink;
        CommonDefine.AppCommentUrl = desc.m_AppCommentUrl;
        CommonDefine.UserTermsUrl = desc.m_UseTermsUrl;
        CommonDefine.UserInfoRuleUrl = desc.m_UserInfoRuleUrl;
        CommonDefine.ForumUrl = desc.m_ForumUrl;
        CommonDefine.GMEmial = desc.m_GMEmail;

        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.ResourcesPrepare);
        m_ResUpdater.SetResServerUrl(CommonDefine.ResUrl);
        m_ResUpdater.PrepareResource();
    }

    /// <summary>
    /// The bundles of the app are in place; the server's version list comes next.
    /// </summary>
    private void OnMoveResFinished()
    {
        CheckResUpdate();
    }

    private void CheckResUpdate(params object[] args)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetResVersionConfig, true);
        m_ResUpdater.CheckUpdater();
    }

    /// <summary>
    /// None: the resources are up to date. NeedUpdate waits for the player to confirm the download
    /// in PreUpdateView, which then ends with None as well.
    /// </summary>
    private void OnCheckUpdateResult(ResourcesUpdater.ResState state)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.GetResVersionConfig, false);
        if (state == ResourcesUpdater.ResState.None)
        {
            DownloadManager.Instance.LoadAssetConfig(ASSET_CONFIG, OnAssetConfigLoaded);
        }
    }

    private void OnResUpdateError(ResourcesUpdater.ErrorState errorState)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<PreUpdateView>(LogicEventType.ResUpdateError, new CommonObjectDelegate(CheckResUpdate), errorState);
    }

    private void OnAssetConfigLoaded(params object[] args)
    {
        DownloadManager.Instance.LoadMoudleAsset(RES_DEF.RESPATH_CONFIG_DATA, OnConfigAssetLoaded);
    }

    private void OnConfigAssetLoaded(params object[] args)
    {
        DataManager.Instance.InitConfig(OnInitConfigFinished);
    }

    private void OnInitConfigFinished()
    {
        // Google billing lists the Recharge table's products, so it starts once the tables are loaded.
        QTGoogleBillingSdk.InitSDK();
        NetworkManager.Instance.Init();
        LoadNetLogic();
        GUIManager.Instance.HideView<PreUpdateView>();
        EnterGameState<GameLogin>();
    }

    /// <summary>
    /// Loads the net logics; a logic that was unloaded registers its handlers again.
    /// </summary>
    private void LoadNetLogic()
    {
        NetLogicManager.Instance.LoadNetLogic<LoginNetLogic>();
        NetLogicManager.Instance.LoadNetLogic<CommonNetLogic>();
        NetLogicManager.Instance.LoadNetLogic<PlayerNetLogic>();
        NetLogicManager.Instance.LoadNetLogic<FightNetLogic>();
    }

    private void OpenAppUrl(params object[] args)
    {
        Application.OpenURL(CommonDefine.AppUrl);
        Application.Quit();
    }

    private void QuitGame(params object[] args)
    {
        Application.Quit();
    }

    #endregion

    #region game state

    public T GetGameState<T>() where T : GameState, new()
    {
        GameState state = null;
        if (!m_GameStateDic.TryGetValue(typeof(T), out state))
        {
            state = new T();
            m_GameStateDic.Add(typeof(T), state);
        }
        return (T)state;
    }

    public bool IsGameState<T>() where T : GameState
    {
        return m_CurState is T;
    }

    public void EnterGameState<T>() where T : GameState, new()
    {
        T state = GetGameState<T>();
        Debuger.Log("EnterGameState: " + typeof(T));
        if (m_CurState != null)
        {
            m_CurState.Exit();
        }
        m_CurState = state;
        state.Enter();
    }

    /// <summary>
    /// Back to the login: the connection, the views, the player, the loaded tables and the net
    /// handlers are dropped; the tables load again before GameLogin starts.
    /// </summary>
    public void ResetGame()
    {
        Debuger.Log("ResetGame...");
        NetworkManager.Instance.Disconnect();
        if (m_CurState != null)
        {
            m_CurState.Exit();
            m_CurState = null;
        }
        GUIManager.Instance.Release();
        GamePlayer.DestroyInstance();
        DataManager.Instance.Reset();

        NetMessageDispatcher.Instance.Clear();
        NetLogicManager.Instance.UnloadNetLogic<LoginNetLogic>();
        NetLogicManager.Instance.UnloadNetLogic<CommonNetLogic>();
        NetLogicManager.Instance.UnloadNetLogic<PlayerNetLogic>();
        NetLogicManager.Instance.UnloadNetLogic<FightNetLogic>();
        LoadNetLogic();

        DataManager.Instance.InitConfig(OnResetConfigFinished);
    }

    private void OnResetConfigFinished()
    {
        EnterGameState<GameLogin>();
    }

    public void ExitGame()
    {
        NetworkManager.Instance.ExitGame();
        Application.Quit();
    }

    #endregion
}
