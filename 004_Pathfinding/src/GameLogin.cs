/*
 * Runs the login game state. It sets the scene name, loads the "GameLogin" scene additively and,
 * once loading finishes, plays the login music and shows the login view. It then either asks for
 * user-terms consent or shows a notice and starts an SDK login, and finally reports the login
 * entry to the SDK.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameLogin : GameState
{
    public GameLogin()
    {

    }

    protected override void PreLoad()
    {
        base.PreLoad();
        m_SceneName = "GameLogin";
    }
    protected override void CollectAndLoadResources()
    {
        List<string> l_Scenes = new List<string>();
        l_Scenes.Add("GameLogin");

        // OnLogicStart is passed as the load callback, so the views open only after the scene has
        // loaded.
        DownloadManager.Instance.LoadModulesAssetAdditive(
                l_Scenes.ToArray(),
               new LoadCallBack(OnLogicStart));
    }

    protected override void OnLogicStart(params object[] args)
    {
        base.OnLogicStart(args);

        AudioManager.Instance.PlayMusic("Music_Login");
        GUIManager.Instance.ShowView<LoginView>();

       // If terms are required but not yet agreed, the notice and auto-login are not started from
       // here.
       if(CommonDefine.NeedUserTermsAuth && !PlayerPrefsManager.Instance.GetIsAgreeTerms())
        {
            GUIManager.Instance.ShowView<UserTermsView>();
        }
        else
        {
            ShowNoticeAndAutoLogin();          
        }

        QTIGAWGameSdk.LogEnterLogin();
        QTIGAWGameSdk.WhenEnterLogin();

    }


    public void ShowNoticeAndAutoLogin()
    {
        if (CommonDefine.ShowNotice && CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.AsyncLoginCer)
        {
            // The web notice URL takes priority over the plain notice URL; if both are empty, no
            // notice is shown.
            if (!string.IsNullOrEmpty(CommonDefine.NoticeWebUrl))
            {
                GUIManager.Instance.ShowView<NoticeWebView>();
            }
            else if (!string.IsNullOrEmpty(CommonDefine.NoticeUrl))
            {
                GUIManager.Instance.ShowView<NoticeView>();
            }
        }

        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.SyncLoginCer
            || CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // The SDK login waits 0.5 seconds of real time before it starts.
            TimerManager.Instance.AddRealTimer("OnStartSDKLogin", 0.5f, new TimerManager.TimerManagerHandler(OnStartSDKLogin));
        }
    }

    void OnStartSDKLogin()
    {
        if(CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.SyncLoginCer)
        {
            QTGameSdk.Login();
        }else if (GamePlayer.IsAutoLogin)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OnSDKAutoLogin);
        }
    }

    public override void Exit()
    {
        base.Exit();
    }
}
