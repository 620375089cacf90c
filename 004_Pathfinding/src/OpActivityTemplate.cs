/*
 * Base page for one activity template. The constructor stores the page object, the owning view and
 * the template id, then calls the virtual Init to find the title, background and help-panel
 * widgets. SetData binds an activity, sets the title label, and fills the title and background
 * textures. Those textures come either from local resources or from a download whose callback
 * loads the downloaded asset. UpdateTicks, RefreshView and Destory are empty virtual hooks, and
 * the view calls Show and Hide.
 */
using UnityEngine;

public class OpActivityTemplate
{
    /// <summary>
    /// Pixel sizes passed to LoadOTATexture for downloaded title and background images.
    /// </summary>
    const int TITLE_IMAGE_WIDTH = 700;
    const int TITLE_IMAGE_HEIGH = 200;
    const int BG_IMAGE_WIDTH = 700;
    const int BG_IMAGE_HEIGHT = 420;

    protected UITexture m_ImageTitle;
    protected UILabel m_LabelTitle;
    protected UITexture m_ImageBg;
    protected GameObject m_HelpPanel;
    protected UILabel m_LblHelp;

    protected int m_TempId;
    protected GameObject m_Obj;
    protected OpActivityView m_View;
    protected OpActivity m_OpActivity;

    public OpActivityTemplate(GameObject tempObj, OpActivityView view, int tempId)
    {
        m_Obj = tempObj;
        m_View = view;
        m_TempId = tempId;

        Init();
    }

    public int TempId { get { return m_TempId; } }
    public OpActivity OpActivity { get { return m_OpActivity; } }

    /// <summary>
    /// Runs from the base constructor, so an override executes before any derived constructor body
    /// has run.
    /// </summary>
    protected virtual void Init()
    {
        m_ImageTitle = UIHelper.GetChild<UITexture>(m_Obj, "TitleImage");
        m_LabelTitle = UIHelper.GetChild<UILabel>(m_Obj, "LabelTitle");
        m_ImageBg = UIHelper.GetChild<UITexture>(m_Obj, "BgImage");
        // The help panel is looked up under the page's parent, so the page object must have a
        // parent holding a "HelpPanel" child with "lblContent" and "mask".
        m_HelpPanel = UIHelper.GetChild(m_Obj.transform.parent.gameObject, "HelpPanel");
        m_LblHelp = UIHelper.GetChild<UILabel>(m_Obj.transform.parent.gameObject, "HelpPanel/lblContent");
        UIEventListener.Get(UIHelper.GetChild(m_Obj.transform.parent.gameObject, "HelpPanel/mask")).onClick = OnClickHelpPanel;
    }

    public void SetData(OpActivity opActivity)
    {
        // Kept so the download callbacks can tell whether their result still belongs to the bound
        // activity.
        m_OpActivity = opActivity;

        m_LabelTitle.text = opActivity.BaseData.title;

        // 还原图片
        m_ImageTitle.mainTexture = null;
        m_ImageBg.mainTexture = null;

        // 标题图片
        if (!string.IsNullOrEmpty(m_OpActivity.BaseData.titleImg))
        {
            // For OTA activities the activity itself is passed as the callback argument and comes
            // back as ars[0].
            if (opActivity.OpType == OP_TYPE.OTA)
            {
                DownloadManager.Instance.LoadOTATexture(m_OpActivity.BaseData.titleImg, TITLE_IMAGE_WIDTH, TITLE_IMAGE_HEIGH, LoadTitleImageFinish, opActivity);
            }
            else
            {
                m_ImageTitle.mainTexture = ResourcesManager.Instance.LoadUITexture(m_OpActivity.BaseData.titleImg);
            }
        }
        // 背景图片
        if (!string.IsNullOrEmpty(m_OpActivity.BaseData.descImg))
        {
            if (opActivity.OpType == OP_TYPE.OTA)
            {
                DownloadManager.Instance.LoadOTATexture(m_OpActivity.BaseData.descImg, BG_IMAGE_WIDTH, BG_IMAGE_HEIGHT, LoadBgImageFinish, opActivity);
            }
            else
            {
                m_ImageBg.mainTexture = ResourcesManager.Instance.LoadUITexture(m_OpActivity.BaseData.descImg);
            }
        }

    }

    private void LoadTitleImageFinish(object[] ars)
    {
        if (ars != null && ars.Length > 0 )
        {
            // Reference check drops a finished download if SetData has bound another activity
            // meanwhile, so a late title image cannot overwrite the current one.
            if (m_OpActivity != null && m_ImageTitle != null && ars[0] == m_OpActivity)
            {
                // The downloaded asset is loaded by file name with the suffix removed.
                string fileName = CommonHelper.GetFileNameWithoutSuffix(m_OpActivity.BaseData.titleImg);
                m_ImageTitle.mainTexture = ResourcesManager.Instance.LoadAssetOTA<Texture2D>(fileName);
            }
        }
    }

    private void LoadBgImageFinish(object[] ars)
    {
        if (ars != null && ars.Length > 0)
        {
            // Same staleness check as the title callback, applied to the background image.
            if (m_OpActivity != null && m_ImageBg != null && ars[0] == m_OpActivity)
            {
                string fileName = CommonHelper.GetFileNameWithoutSuffix(m_OpActivity.BaseData.descImg);
                m_ImageBg.mainTexture = ResourcesManager.Instance.LoadAssetOTA<Texture2D>(fileName);
            }
        }
    }

    public virtual void UpdateTicks()
    {

    }

    public virtual void RefreshView()
    {

    }

    void OnClickHelpPanel(GameObject go)
    {
        // Clicking the help mask only hides the panel; nothing here shows it.
        m_HelpPanel.SetActive(false);
    }

    public virtual void Show()
    {
        m_Obj.SetActive(true);
    }

    public virtual void Hide()
    {
        m_Obj.SetActive(false);
    }

    public virtual void Destory()
    {

    }
}
