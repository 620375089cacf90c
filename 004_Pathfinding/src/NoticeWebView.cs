/*
 * Shows the notice as a web page. Init adds a UniWebView to the "Web" child and loads
 * CommonDefine.NoticeWebUrl. OnShow, OnHide and OnDestroy forward show, hide and stop to that web
 * view, and each skips the call if it was never created.
 */
using UnityEngine;

public class NoticeWebView : IView
{
    private UniWebView m_UniWebView = null;

    public NoticeWebView()
    {

    }

    protected override void Init()
    {
        if (CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.AsyncLoginCer)
        {
            m_Layer = UILayer.Layer1;
            m_IsStack = false;
        }

        UIButton CloseButton = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(CloseButton.onClick, Hide);

        GameObject _web = GetChild("Web");
        m_UniWebView = _web.AddComponent<UniWebView>();

        // The margin scales with screen height from 80 px at a 768 px height. Example: at 1536 px
        // high, h = 160 on every edge.
        int h = (int)(Screen.height * 80 / 768f);

        h = (int)(Screen.height * 80 / 768f);
        m_UniWebView.insets = new UniWebViewEdgeInsets(h, h, h, h);
        // The page appears by itself once loaded. Bounce, the back button and zoom are turned off.
        m_UniWebView.autoShowWhenLoadComplete = true;
        m_UniWebView.bouncesEnable = false;
        m_UniWebView.backButtonEnable = false;
        m_UniWebView.zoomEnable = false;
        m_UniWebView.url = CommonDefine.NoticeWebUrl;
        m_UniWebView.Load();
    }

    protected override void OnShow()
    {
        if (m_UniWebView != null)
        {
            m_UniWebView.Show();
        }
    }

    protected override void OnHide()
    {
        if (m_UniWebView != null)
        {
            m_UniWebView.Hide();
        }
    }

    protected override void OnDestroy()
    {
        if (m_UniWebView != null)
        {
            m_UniWebView.Stop();
        }
    }
}
