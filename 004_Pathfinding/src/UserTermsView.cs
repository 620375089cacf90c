/*
 * Blocks login until the player ticks two agreement toggles, one for user terms and one for
 * privacy terms. Clicking a link in either toggle's label opens a TermsContentGroup. That group
 * loads the matching text from config and splits it into fixed-length character pages. Agreeing in
 * the group ticks the toggle that matches the index it was opened with. Once both toggles are on,
 * the view hides and asks for a final confirmation, which starts the login notice and automatic
 * login.
 */
using UnityEngine;

public class UserTermsView : IView
{
    private UIToggle m_TogTerms1;
    private UILabel m_LabTerms1;
    private UIToggle m_TogTerms2;
    private UILabel m_LabTerms2;
    private TermsContentGroup m_TermConentGroup;
    public UserTermsView()
	{
		
	}
	
	protected override void Init()
	{
		m_Layer = UILayer.Layer1;
		m_IsStack = false;
        m_TogTerms1 = GetChild<UIToggle>("TogTerms1");
        EventDelegate.Add(m_TogTerms1.onChange,OnToggleTerms);
        m_LabTerms1 = GetChild<UILabel>("TogTerms1/Label");
        // The label click opens the terms text; toggling is handled separately through onChange.
        UIEventListener.Get(m_LabTerms1.gameObject).onClick = OnClickTerms1;

        m_TogTerms2 = GetChild<UIToggle>("TogTerms2");
        EventDelegate.Add(m_TogTerms2.onChange, OnToggleTerms);
        m_LabTerms2 = GetChild<UILabel>("TogTerms2/Label");
        UIEventListener.Get(m_LabTerms2.gameObject).onClick = OnClickTerms2;
        
        m_TermConentGroup = new TermsContentGroup();
        GameObject goTermsContent = GetChild("TermContent");
        m_TermConentGroup.InitGroup(this, goTermsContent);

        m_LabTerms1.text = UIHelper.GetReplaceText("AgreeTerms1");
        m_LabTerms2.text = UIHelper.GetReplaceText("AgreeTerms2");
    }

    /// <summary>
    /// Index 1 ticks the user terms toggle and 2 the privacy toggle; other values do nothing.
    /// Setting the value runs OnToggleTerms through onChange.
    /// </summary>
    public void AgreeTermsByIndex(int index)
    {
        if (index == 1)
        {
            m_TogTerms1.value = true;
        }
        else if (index ==2)
        {
            m_TogTerms2.value = true;
        }
    }



    private void OnToggleTerms()
    {
        // Runs on every change of either toggle; only when both are on does the view hide and the
        // confirm pop-up appear.
        if (m_TogTerms1.value && m_TogTerms2.value)
        {
            Hide();
            GUIManager.Instance.ShowPopView("AgreeTermsSure", OnSureAgreeTerms);
        }
    }

    private void OnSureAgreeTerms(params object[] args)
    {
        GameMain.Instance.GetGameState<GameLogin>().ShowNoticeAndAutoLogin();
    }

    private void OnClickTerms1(GameObject obj)
    {
        // Only a click that lands on a link in the label text opens the content; the link value
        // itself is not used.
        string url = m_LabTerms1.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        m_TermConentGroup.ShowTermsContent(1);//用户协议
    }


    private void OnClickTerms2(GameObject obj)
    {
        string url = m_LabTerms2.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        m_TermConentGroup.ShowTermsContent(2);//隐私协议
    }
}

/// <summary>
/// 条款按钮内容容器
/// </summary>
public class TermsContentGroup : IGroup
{
    /// <summary>
    /// Height passed to Wrap when measuring how much text fits on one page.
    /// </summary>
    private const int MAX_CONTENT_HEIGHT = 530;

    private UILabel m_LabContent;
    private  UIScrollView m_ScrollContent;
    private UserTermsView m_UserTermsView;
    private int m_TermsIndex; //条款类型 1 为用户条款内容 2为隐私条款内容
    //分页组件
    private int m_OnePageCharLength = -1; //一页要容纳的字符数量
    private  int m_PageIndex = 1;
    private  int m_PageMaxIndex = 1;
    private UILabel m_LabPage;
    private UIButton m_BtnLeftPage;
    private UIButton m_BtnRightPage;
    private string m_TermsContent;


    public TermsContentGroup() { }

    /// <summary>
    /// The owner must be a UserTermsView, since agreeing calls back into it with the stored index.
    /// </summary>
    protected override void Init(IControlContiner ownerContainer)
    {
        m_UserTermsView = ownerContainer as UserTermsView;
        m_LabContent = GetChild<UILabel>("Scroll View/Label");
        m_ScrollContent = GetChild<UIScrollView>("Scroll View");
        UIButton btnSure = GetChild<UIButton>("BtnSure");
        EventDelegate.Add(btnSure.onClick, OnBtnAgreeTerms);
        UIButton btnCancel = GetChild<UIButton>("BtnCancel");
        EventDelegate.Add(btnCancel.onClick, Hide);
        m_LabPage = GetChild<UILabel>("LabPage");
        m_BtnLeftPage = GetChild<UIButton>("BtnLeftPage");
        EventDelegate.Add(m_BtnLeftPage.onClick, OnBtnLeftPageHandler);
        m_BtnRightPage = GetChild<UIButton>("BtnRightPage");
        EventDelegate.Add(m_BtnRightPage.onClick, OnBtnRightPageHandler);
    }

    //响应分页的按钮
    void OnBtnRightPageHandler()
    {
        // Bounds checks keep the page between 1 and m_PageMaxIndex even if a disabled button still
        // fires.
        if (m_PageIndex == m_PageMaxIndex)
        {
            return;
        }
        m_PageIndex++;
        UpdatePageShow();
    }

    void OnBtnLeftPageHandler()
    {
        if (m_PageIndex == 1)
        {
            return;
        }
        m_PageIndex--;
        UpdatePageShow();
    }

    //点击按钮后的弹框条款页，整体的页码显示
    void UpdatePageShow()
    {
        m_LabPage.text = m_PageIndex + "/" + m_PageMaxIndex;

        // Each button is disabled at its end, so a single page disables both.
        if (m_PageIndex == m_PageMaxIndex){
            m_BtnRightPage.isEnabled = false;
        }else{
            m_BtnRightPage.isEnabled = true;
        }

        if (m_PageIndex == 1){
            m_BtnLeftPage.isEnabled = false;
        }else{
            m_BtnLeftPage.isEnabled = true;
        }
        // Scrolls back to the top so a new page starts at its first line.
        m_ScrollContent.ResetPosition();

        if (!string.IsNullOrEmpty(m_TermsContent)&&m_OnePageCharLength > 0)
        {
            // Pages are plain character slices: with 2000 characters and 450 per page, page 3
            // covers 900 to 1349 and page 5 the last 200.
            int startIndex = (m_PageIndex - 1) * m_OnePageCharLength;
            m_LabContent.text = m_TermsContent.Substring(startIndex, Mathf.Min(m_OnePageCharLength, m_TermsContent.Length - startIndex));
        }
        else
        {
            // Unmeasured or empty text is shown whole, with null shown as empty.
            m_LabContent.text = m_TermsContent ?? string.Empty;
        }
    }

    /// <summary>
    /// 打开界面前，要传入条款索引类型 1为用户协议 2为隐私协议
    /// </summary>
    /// <param name="index"></param>
    public void ShowTermsContent(int index)
    {
        Show();
        m_TermsIndex = index;
        // Any index other than 1 or 2 shows the group and records the index, but leaves the loaded
        // text unchanged.
        if (index == 1)
        {
            m_TermsContent = ResourcesManager.Instance.LoadXMLAsset("UserTerms1", "Config");
            ProcessTermsText();
        }
        else if (index == 2)
        {
             m_TermsContent = ResourcesManager.Instance.LoadXMLAsset("UserTerms2", "Config");
            ProcessTermsText();
        }
    }

    //格式化与排版条款文字
    private void ProcessTermsText()
    {
        // Each newly loaded document opens on page 1.
        m_PageIndex = 1; //分页页码显示
        
        if (string.IsNullOrEmpty(m_TermsContent))
        {
            m_PageMaxIndex = 1;
        }
        else if (m_OnePageCharLength > 0) //每页多少个字符
        {
            // After the first measurement, page count is just the length divided by the page size,
            // rounded up.
            m_PageMaxIndex = Mathf.CeilToInt(m_TermsContent.Length * 1f / m_OnePageCharLength);
        }
        else
        {
            string pageTestText = string.Empty;
            //只排版一页
            bool result = m_LabContent.Wrap(m_TermsContent, out pageTestText, MAX_CONTENT_HEIGHT); //排版
            // Wrap returns false when the text overflows one page; the part that fits sets the
            // page size, so 2000 characters with 450 fitting give 5 pages.
            if (!result)  //确定一页容纳的字数，如果大于1页， 根据第1页的字数确定多少页 大于一页为false
            {
                Debuger.Log("PageLength: " + pageTestText.Length + " totalLength: " + m_TermsContent.Length);
                m_OnePageCharLength = pageTestText.Length; //每一页显示的字数就是pageTestText的字数
                if (m_OnePageCharLength > 0)
                {
                    m_PageMaxIndex = Mathf.CeilToInt(m_TermsContent.Length * 1f / m_OnePageCharLength);
                }
            }
            else
            {
                // Text that fits on one page leaves the page size unmeasured, so the next document
                // is measured again.
                m_PageMaxIndex = 1;
            }
        }
        UpdatePageShow();
    }

    private void OnBtnAgreeTerms()
    {
        Hide();
        // Hides first, then ticks the matching toggle, which may complete both agreements and hide
        // the owner view.
        m_UserTermsView.AgreeTermsByIndex(m_TermsIndex);
    }
}
