/*
 * Hosts four share screens (hero obtained, hero share, settings share and PvpKuaFu) plus one
 * platform panel, and sends each ShareShow logic event to the screen that matches its share type.
 * Each screen gets this view as its parent. Its Share button calls OnShowSharePanel, and its close
 * path calls HideShare and then Hide. The platform buttons capture the screen for Facebook, Google
 * or Instagram and then close the panel. HideShare turns off every screen and clears ShareManager,
 * and OnHide ends the share show in ShareManager.
 */
using Quaberex.Tools;
using netData;

public class ShareView : IView {

    private UnityEngine.GameObject m_sharePanel;
    private UIButton m_btnFaceBook;
    private UIButton m_btnGoogle;
    private UIButton m_btnInstagram;
    private UISprite _bk;



    //分享界面Hero
    private ShareView_GetHero m_HeroGet;
    private UnityEngine.GameObject m_objHeroGet;

    //分享界面
    private UnityEngine.GameObject m_objHeroShare;
    private HeroShare m_HeroShare;

    //分享界面
    private UnityEngine.GameObject m_objSettingShare;
    private SettingShare m_SettingShare;

    //分享界面
    private UnityEngine.GameObject m_objPvpKuaFuShare;
    private ShareView_PvpKuaFuShare m_PvpKuaFuShare;

    #region IView overrides
    /// <summary>
    /// Puts the view on the Tip2 layer, keeps it off the view stack and binds every child widget
    /// once; every later method relies on the fields WidgetInit fills.
    /// </summary>
    protected override void Init()
    {
        m_Layer = UILayer.Tip2;
        m_IsStack = false;
        WidgetInit();
    }

    protected override void OnShow()
    {
    }

    /// <summary>
    /// Tells ShareManager that the share show has ended whenever this view's OnHide runs.
    /// </summary>
    protected override void OnHide()
    {
        ShareManager.Instance.EndShareShow();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);

        // Only ShareShow events are handled here. The first payload element is cast to ShareData,
        // and a non-null one is routed by its shareType.
        if (package.EventType == LogicEventType.ShareShow)
        {
            ShareData data = (ShareData)package.EventObject[0];

            if (data != null)
            {
                ShowShare(data);
            }
            else
            {
                ShowHeroShare(data);
            }
        }
    }
    #endregion

    /// <summary>
    /// Turns off the four share screens but leaves the platform panel as it is, then clears
    /// ShareManager; callers follow it with Hide to close the view itself.
    /// </summary>
    public void HideShare()
    {
        m_objHeroGet.SetActive(false);
        m_objHeroShare.SetActive(false);
        m_objSettingShare.SetActive(false);
        m_objPvpKuaFuShare.SetActive(false);

        ShareManager.Instance.Clear();
    }

    void WidgetInit()
    {
        m_objHeroGet = GetChild("HeroGet");
        m_objHeroShare = GetChild("HeroShare");
        m_objSettingShare = GetChild("HeroSettingShare");
        m_objPvpKuaFuShare = GetChild("PvpKuaFuShare");

        m_HeroGet = new ShareView_GetHero(m_objHeroGet, this);
        m_HeroShare = new HeroShare(m_objHeroShare, this);
        m_SettingShare = new SettingShare(m_objSettingShare, this);
        m_PvpKuaFuShare = new ShareView_PvpKuaFuShare(m_objPvpKuaFuShare, this);

        // The platform panel starts hidden and appears only when a screen's Share button calls
        // OnShowSharePanel.
        m_sharePanel = GetChild("SharePanel");
        m_sharePanel.SetActive(false);

        m_btnFaceBook = GetChild<UIButton>("SharePanel/Btn_FaceBook");
        EventDelegate.Add(m_btnFaceBook.onClick, OnShowShareFaceBook);

        m_btnGoogle = GetChild<UIButton>("SharePanel/Btn_Google");
        EventDelegate.Add(m_btnGoogle.onClick, OnShowShareGoogle);

        m_btnInstagram = GetChild<UIButton>("SharePanel/Btn_Instagram");
        EventDelegate.Add(m_btnInstagram.onClick, OnShowShareInstagram);

        // Clicking the panel background closes only the platform panel; the current share screen
        // stays open.
        _bk = GetChild<UISprite>("SharePanel/Bk");
        UIEventListener.Get(_bk.gameObject).onClick += Close;
    }

    /// <summary>
    /// Escape works in two steps. While the platform panel is open, it closes only that panel and
    /// returns Wait, so the view stays. Otherwise it clears the share screens and hides the whole
    /// view.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_sharePanel.activeInHierarchy)
        {
            m_sharePanel.SetActive(false);
            return EscapeState.Wait;
        }
        HideShare();
        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// GetHero and ShareHero read a hero id from shareArgs[0] cast to int, so callers must put it
    /// first. SettingShare and DianFeng take no arguments, and any other type only logs a warning.
    /// </summary>
    void ShowShare(ShareData data)
    {
        switch (data.shareType)
        {
            case ShareType.GetHero:
                m_HeroGet.ShowHeroGet((int)data.shareArgs[0]);
                break;
            case ShareType.ShareHero:
                m_HeroShare.ShowHeroShare((int)data.shareArgs[0]);
                break;
            case ShareType.SettingShare:
                m_SettingShare.ShowSettingShare();
                break;
            case ShareType.DianFeng:
                m_PvpKuaFuShare.PvpKuaFuShare();
                break;
            default:
                Quaberex.Tools.Debuger.LogWarning("The ShareType is error :" + data.shareType);
                break;
        }
    }
    void ShowHeroShare(ShareData hero)
    {
        m_HeroShare.ShowHeroShare((int)hero.shareArgs[0]);
    }

    /// <summary>
    /// 展示分享界面
    /// </summary>
    public void OnShowSharePanel()
    {
        m_sharePanel.SetActive(true);
    }

    /// <summary>
    /// 分享Google
    /// </summary>
    void OnShowShareGoogle()
    {
        // The Google and Instagram handlers capture the screen with localized text and close the
        // panel. Of the three handlers, only the Facebook one also reports the share to the
        // server.
        GUIManager.Instance.ShareCaptureScreen(PLATFORM_TYPE.Google,
                                               UIHelper.GetReplaceText("GameName"),
                                               UIHelper.GetReplaceText("#GameName"));
        m_sharePanel.SetActive(false);
    }

    /// <summary>
    /// 分享FaceBook
    /// </summary>
    void OnShowShareFaceBook()
    {
        GUIManager.Instance.ShareCaptureScreen(PLATFORM_TYPE.Facebook,
                                               UIHelper.GetReplaceText("GameName"),
                                               UIHelper.GetReplaceText("#GameName"));
        m_sharePanel.SetActive(false);

        // The Facebook share is reported through CommonNetLogic right after the capture call
        // returns.
        var commonNetLogic = NetLogicManager.Instance.GetNetLogic<CommonNetLogic>();
        commonNetLogic.ReqFacebookShareSuc();
    }

    /// <summary>
    /// 分享Instagram
    /// </summary>
    void OnShowShareInstagram()
    {
        GUIManager.Instance.ShareCaptureScreen(PLATFORM_TYPE.Instagram,
                                               UIHelper.GetReplaceText("GameName"),
                                               UIHelper.GetReplaceText("Come to play!"));
        m_sharePanel.SetActive(false);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="obj"></param>
    void Close(UnityEngine.GameObject obj)
    {
        m_sharePanel.SetActive(false);
    }
}
