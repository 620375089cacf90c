/*
 * Shows text notices as a tab list. Init wires the close button and the link-clickable content
 * label, then requests the notice config over HTTP. The response is parsed into NoticeDesc
 * entries, and each entry becomes a PageItem cloned from a template tab. OnPageTog keeps exactly
 * one tab highlighted and copies that tab's text into the content label. Escape and the close
 * button both hide the view.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public class NoticeView : IView
{
    UILabel _contentLabel;
    GameObject _contentObj;
    GameObject _pageItemObj;
    UIGrid _grid;
    UIScrollView m_ScrollView;

    /// <summary>
    /// Holds the tabs built from the notice response. Each tab keeps its own cloned GameObject and
    /// content text.
    /// </summary>
    List<PageItem> _pageItemList = new List<PageItem>();

    public NoticeView()
    {

    }

    protected override void Init()
    {
        // Outside the AsyncLoginCer environment, the view goes on Layer1 and is not stacked.
        if (CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.AsyncLoginCer)
        {
            m_Layer = UILayer.Layer1;
            m_IsStack = false;
        }

        _contentLabel = GetChild<UILabel>("Content/Scroll View/LabelContent");
        UIEventListener.Get(_contentLabel.gameObject).onClick = OnClickContentLabel;
        m_ScrollView = GetChild<UIScrollView>("Content/Scroll View");

        UIButton CloseButton = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(CloseButton.onClick, Hide);
        _pageItemObj = GetChild("Scroll View/UIGrid/PageItem");
        _grid = GetChild<UIGrid>("Scroll View/UIGrid");

        // The request starts from Init, so the tabs appear only when the HTTP callback arrives.
        RequestNotice();
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    void RequestNotice()
    {
        // With no notice URL there is nothing to load, so the view closes immediately.
        if (string.IsNullOrEmpty(CommonDefine.NoticeUrl))
        {
            Hide();
            return;
        }
        HttpServer.Instance.LoadHttpConfig(CommonDefine.NoticeUrl, OnNoticeInfoResp);
    }

    void OnNoticeInfoResp(object[] args)
    {
        // An empty or failed response only logs a warning and leaves the view as it is.
        if (args == null || args.Length == 0 || string.IsNullOrEmpty(args[0].ToString()))
        {
            Debuger.LogWarning("Request Notice failed...");
            return;
        }

        // Without the tab template, no tabs can be cloned, so the response is dropped.
        if (_pageItemObj == null)
        {
            return;
        }

        NoticeDesc[] noticeDescList = NoticeDesc.Parse(args[0].ToString());

        if (noticeDescList == null || noticeDescList.Length == 0)
        {
            return;
        }

        for (int i = 0; i < noticeDescList.Length; i++)
        {
            // Each parsed entry gets its own clone of the tab template, wired to OnPageTog.
            PageItem pageItem = new PageItem(_pageItemObj, noticeDescList[i], OnPageTog);
            _pageItemList.Add(pageItem);
        }

        // The first tab is selected right away so the content label is not left blank.
        if (_pageItemList.Count > 0)
        {
            OnPageTog(_pageItemList[0]._obj);
        }

        // The grid is repositioned after all clones are added so the new tabs are laid out.
        _grid.Reposition();
    }

    //打开超链接
    void OnClickContentLabel(GameObject go)
    {
        if (_contentLabel != null)
        {
            // Hit-tests the label at the last touch position. Only text that carries a URL opens
            // the browser.
            string tempUrl = _contentLabel.GetUrlAtPosition(UICamera.lastWorldPosition);
            if (!string.IsNullOrEmpty(tempUrl))
            {
                Application.OpenURL(tempUrl);
            }
        }
    }

    void OnPageTog(GameObject go)
    {
        // The scroll resets to its start before the text changes. The clicked tab is found by
        // GameObject reference; it turns white and takes over the label, and every other tab turns
        // black.
        m_ScrollView.ResetPosition();
        for (int i = 0; i < _pageItemList.Count; i++)
        {
            if (_pageItemList[i]._obj == go)
            {
                _pageItemList[i].OnTog(true);
                _contentLabel.text = _pageItemList[i]._content;
            }
            else
            {
                _pageItemList[i].OnTog(false);
            }
        }
    }

    class PageItem
    {

        public GameObject _obj;
        UISprite _tog;
        UILabel _titalLabel;

        private GameObject m_SignObj;
        private UILabel m_LabSign;

        public string _content;

        public PageItem(GameObject obj, NoticeDesc noticeDesc, UIEventListener.VoidDelegate onClick)
        {
            // The clone is placed under the template's parent and its local scale is reset to one,
            // so it sits in the same grid at normal size.
            _obj = GameObject.Instantiate(obj) as GameObject;
            _obj.transform.parent = obj.transform.parent;
            _obj.transform.localScale = Vector3.one;
            _obj.SetActive(true);
            _titalLabel = _obj.transform.Find("Label").GetComponent<UILabel>();
            _titalLabel.text = noticeDesc.m_Tab;
            _tog = _obj.transform.Find("Sprite").GetComponent<UISprite>();

            m_SignObj = UIHelper.GetChild(_obj, "SpriteSign");
            m_LabSign = UIHelper.GetChild<UILabel>(_obj, "SpriteSign/TabLabel");

            // A sign of 0 hides the badge, 1 shows "Hot", and any other value shows "New".
            if (noticeDesc.m_Sign == 0)
            {
                m_SignObj.SetActive(false);
            }
            else
            {
                m_SignObj.SetActive(true);
                m_LabSign.text = noticeDesc.m_Sign == 1 ? "Hot" : "New";
            }
            
            // The click reports the clone's GameObject, which OnPageTog matches against each tab's
            // _obj.
            UIEventListener.Get(_obj).onClick += onClick;
            _content = noticeDesc.m_Content;
        }

        public void OnTog(bool isTog)
        {
            if (isTog)
            {
                _tog.color = Color.white;
            }
            else
            {
                _tog.color = Color.black;
            }
        }
    }
}
