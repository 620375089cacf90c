/*
 * Window that lists active operational activities as tabs and shows the page for the selected one.
 * OnShow registers four logic events and requests the activity list. If the request is not sent,
 * it builds tabs from the cached list; otherwise the OpActivityListUpdate event triggers the
 * rebuild. Tabs are pooled TabGroup objects reused by index, and pages are OpActivityTemplate
 * objects created once per template id and cached. Turning a tab's toggle on calls
 * SelectOpActivity, which swaps and binds the visible page. A repeating timer registered under
 * "OpActivityTimer" rechecks every activity's state and ticks the visible page until OnHide
 * removes it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OpActivityView : IView
{
    /// <summary>
    /// Pixel size requested for downloaded tab images.
    /// </summary>
    const int TAB_IMAGE_WIDTH = 239;
    const int TAB_IMAGE_HEITH = 92;

    UIScrollView m_ScrollTab;
    UIGrid m_GridTab;
    GameObject m_TabTemplate;

    /// <summary>
    /// Page currently shown; null means none, which lets RestTabGroups auto-select the first tab.
    /// </summary>
    OpActivityTemplate m_OpActivityTemplate;
    /// <summary>
    /// Last tab passed to SelectOpActivity; only used to untoggle it on hide.
    /// </summary>
    TabGroup m_CurSelectTab;

    /// <summary>
    /// Tab pool; entries are never removed, unused ones are just hidden.
    /// </summary>
    List<TabGroup> m_TabList = new List<TabGroup>();
    /// <summary>
    /// Cache holding one page per template id, searched by GetOpActivityTemp.
    /// </summary>
    List<OpActivityTemplate> m_OpActivityTempList = new List<OpActivityTemplate>();

    protected override void Init()
    {
        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, OnCloseView);

        m_ScrollTab = GetChild<UIScrollView>("TabPanel");
        m_GridTab = GetChild<UIGrid>("TabPanel/TabGrid");
        m_TabTemplate = GetChild("TabPanel/TabGrid/TabImage");
    }

    void OnCloseView()
    {
        if (m_OpActivityTemplate != null)
        {
            m_OpActivityTemplate.Hide();
            // Clearing the page makes the next list rebuild select the first tab again on reopen.
            m_OpActivityTemplate = null;
        }

        m_ScrollTab.ResetPosition();
        Hide();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();


        // Each cached page gets its Destory hook when the view is destroyed.
        for (int i = 0; i < m_OpActivityTempList.Count; ++i)
        {
            m_OpActivityTempList[i].Destory();
        }
    }

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.OpActivityListUpdate);
        AddLogicEventListener(LogicEventType.OpCharDataUpdate);
        AddLogicEventListener(LogicEventType.OpActivityAwardUpdate);
        AddLogicEventListener(LogicEventType.OpActivityTipsUpdate);

        // 初始化
        bool requestSucess = GamePlayer.Instance.GetOpActivityManager().ReqOpActivityList();
        // A failed request means no list update event will drive the rebuild, so tabs are built
        // from the activities already held.
        if (!requestSucess)
        {
            RestTabGroups();
        }

        // 创建推送
        TimerManager.Instance.AddRealTimerRepeat("OpActivityTimer", 1, OpActivityTimer);
    }

    public override EscapeState OnEscape()
    {
        OnCloseView();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.OpActivityListUpdate);
        RemoveLogicEventListener(LogicEventType.OpCharDataUpdate);
        RemoveLogicEventListener(LogicEventType.OpActivityAwardUpdate);
        RemoveLogicEventListener(LogicEventType.OpActivityTipsUpdate);

        if (m_CurSelectTab != null)
        {
            // Untoggling lets the same tab fire onChange again when it is selected after the
            // window reopens.
            m_CurSelectTab.UnSelect();
        }

        // 销毁推送
        TimerManager.Instance.Destroy("OpActivityTimer");
    }


    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.OpActivityListUpdate)
        {
            RestTabGroups();
        }
        else if (package.EventType == LogicEventType.OpCharDataUpdate)
        {
            if (m_OpActivityTemplate != null)
            {
                m_OpActivityTemplate.RefreshView();
            }
        }
        else if (package.EventType == LogicEventType.OpActivityAwardUpdate)
        {
            if (m_OpActivityTemplate != null)
            {
               m_OpActivityTemplate.RefreshView();
            }
        }
        else if (package.EventType == LogicEventType.OpActivityTipsUpdate)
        {
            // The tips event carries the activity as its first object; anything else is ignored.
            OpActivity opActivity = package.EventObject[0] as OpActivity;
            if (opActivity != null)
            {
                TabGroup tabGroup = GetTabGroup(opActivity);
                if (tabGroup != null)
                {
                    tabGroup.RefreshTips();
                }
            }
        }
    }

    void RestTabGroups()
    {
        // 更新标签
        UpdateTabGroups();

        // Auto-selection only happens when no page is shown, so a list update keeps the current
        // page. Select sets the toggle, whose onChange reaches SelectOpActivity.
        if (m_OpActivityTemplate == null && m_TabList.Count > 0)
        {
            m_TabList[0].Select();
        }
    }



    void OpActivityTimer()
    {
        List<OpActivity> opList = GamePlayer.Instance.GetOpActivityManager().OpActivityList;
        for(int i = 0; i < opList.Count; ++i)
        {
            // Every activity rechecks its state on each timer call, not just the shown one.
            opList[i].CheckState(true);
        }

        if (m_OpActivityTemplate != null)
        {
            m_OpActivityTemplate.UpdateTicks();
        }
    }

    public void SelectOpActivity(TabGroup tabGroup,int id)
    {
        m_CurSelectTab = tabGroup;

        OpActivity opActivity = GamePlayer.Instance.GetOpActivityManager().GetOpActivity(id);
        if (opActivity != null)
        {
            // Pages are shared by template id, so two activities with the same id reuse one page
            // with new data.
            OpActivityTemplate temp = GetOpActivityTemp(opActivity.BaseData.tempId);

            // With no current page the new one is adopted. A different page hides the old one
            // first. If no page exists for this id, the old one is hidden and the field becomes
            // null.
            if (m_OpActivityTemplate == null)
            {
                m_OpActivityTemplate = temp;
            }
            else if (temp != m_OpActivityTemplate)
            {
                m_OpActivityTemplate.Hide();
                m_OpActivityTemplate = temp;
            }

            if (m_OpActivityTemplate != null)
            {
                m_OpActivityTemplate.SetData(opActivity);
                m_OpActivityTemplate.Show();
                // Ticks once immediately so the page shows current state without waiting for the
                // timer.
                OpActivityTimer();
            }
        }
        else
        {
            Debuger.LogError("OpActivity is not exist: " + id);
        }
    }

    void UpdateTabGroups()
    {
        // 清除
        HideTabGroups();

        // 创建标签
        List<OpActivity> opList = GamePlayer.Instance.GetOpActivityManager().OpActivityList;
        // Counts visible tabs separately from i, because activities in None or Close state are
        // skipped and must not leave gaps in the pool.
        int tabIndex = 0;
        for (int i = 0; i < opList.Count; ++i)
        {
            OpActivity opActivity = opList[i];
            if (opActivity.State == OP_STATE.None || opActivity.State == OP_STATE.Close)
            {
                continue;
            }

            // 创建
            if (GetOpActivityTemp(opActivity.BaseData.tempId) == null)
            {
                CreateOpActivityTemp(opActivity);
            }

            //  创建标签
            if (tabIndex >= m_TabList.Count)
            {
                GameObject objClone = CloneTemplate(m_TabTemplate);
                TabGroup tapGroup = new TabGroup(objClone, this);
                m_TabList.Add(tapGroup);
            }

            // 设置数据
            m_TabList[tabIndex].SetData(i, opActivity);
            // Only OTA tab images are downloaded here; default ones are loaded directly in
            // TabGroup.SetData.
            if (!string.IsNullOrEmpty(opActivity.BaseData.tabImg) && opActivity.OpType == OP_TYPE.OTA)
            {
                // 加载资源
                DownloadManager.Instance.LoadOTATexture(opActivity.BaseData.tabImg, TAB_IMAGE_WIDTH, TAB_IMAGE_HEITH, LoadTabImageFinish, opActivity);
            }
            m_TabList[tabIndex].Show();

            // 下一个
            tabIndex++;
        }

        // Called after all tabs are shown so the grid lays out only active entries.
        m_GridTab.Reposition();

    }

    void LoadTabImageFinish(object[] ars)
    {
        if (ars != null && ars.Length > 0)
        {
            OpActivity opActivity = ars[0] as OpActivity;
            if (opActivity == null)
            {
                return;
            }
            // If the tab has since been rebound to another activity, no tab matches and the image
            // is ignored.
            TabGroup tabGroup = GetTabGroup(opActivity);
            if (tabGroup != null)
            {
                tabGroup.RefreshTab();
            }
        }
    }

    void HideTabGroups()
    {
        for (int i = 0; i < m_TabList.Count; ++i)
        {
            m_TabList[i].Hide();
        }
    }

    /// <summary>
    /// Linear search by reference; returns the first matching tab, or null.
    /// </summary>
    public TabGroup GetTabGroup(OpActivity opActivity)
    {
        for (int i = 0; i < m_TabList.Count; ++i)
        {
            if (m_TabList[i].OpActivityObj == opActivity)
            {
                return m_TabList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first cached page with this template id, or null.
    /// </summary>
    OpActivityTemplate GetOpActivityTemp(int tempId)
    {
        for (int i = 0; i < m_OpActivityTempList.Count; ++i)
        {
            if (m_OpActivityTempList[i].TempId == tempId)
            {
                return m_OpActivityTempList[i];
            }
        }
        return null;
    }

    void CreateOpActivityTemp(OpActivity opActivity)
    {
        if (opActivity == null)
        {
            return;
        }
        if (opActivity.OpType == OP_TYPE.OTA)
        {
            int tempId = opActivity.BaseData.tempId;

            // OTA pages are found by a child named after the numeric template id, default pages by
            // the activity name. The child must already exist in the window.
            GameObject objTemplate = GetChild(tempId.ToString());
            if (objTemplate == null)
            {
                Debuger.LogError("OpActivityTemplate is not exist. It must add in advance: " + tempId);
                return;
            }

            // Only ids 1, 2, 3, 4, 6 and 8 create a page; any other id creates nothing, so its tab
            // shows no page.
            if (tempId == 1)
            {
                OpGetAward1 opActivity_1 = new OpGetAward1(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_1);
            }
            else if (tempId == 2)
            {
                OpGetAward2 opActivity_2 = new OpGetAward2(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_2);
            }
            else if (tempId == 3)
            {
                OpInvite opActivity_3 = new OpInvite(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_3);
            }
            else if (tempId == 4)
            {
                OpCultivate opActivity_4= new OpCultivate(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_4);
            }
            else if (tempId == 6)
            {
                OpSocial opActivity_6 = new OpSocial(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_6);
            }
            else if (tempId == 8)
            {
                OpActivate opActivity_8 = new OpActivate(objTemplate, this, tempId);
                m_OpActivityTempList.Add(opActivity_8);
            }

        }
        else if (opActivity.OpType == OP_TYPE.Default)
        {
            string name = opActivity.BaseData.name;
            int tempId = opActivity.BaseData.tempId;
            GameObject objTemplate = GetChild(name);
            if (objTemplate == null)
            {
                Debuger.LogError("OpActivityTemplate is not exist. It must add in advance: " + name);
                return;
            }
            // Among default activities only the name "OpGift" creates a page.
            if (name == "OpGift")
            {
                OpGift gift = new OpGift(objTemplate, this, tempId);
                m_OpActivityTempList.Add(gift);
            }
        }
    }

    /// <summary>
    /// One tab button bound to an activity; its toggle, label, image and badge sprites are children
    /// of the cloned tab object.
    /// </summary>
    public class TabGroup
    {
        GameObject m_GroupObj;
        OpActivityView m_View;

        UITexture m_ImageTab;
        UIToggle m_TogTab;
        UILabel m_LabelTab;

        GameObject m_SpriteHot;
        GameObject m_SpriteTip;

        OpActivity m_OpActivity;

        GameObject m_SpEnd;
        GameObject m_SpNew;
        public TabGroup(GameObject obj, OpActivityView view)
        {
            m_GroupObj = obj;
            m_View = view;

            // The tab image and toggle are components on the tab object itself.
            m_ImageTab = obj.GetComponent<UITexture>();
            
            m_TogTab = obj.GetComponent<UIToggle>();
            // onChange fires on both on and off; OnSelect acts only on on.
            EventDelegate.Add(m_TogTab.onChange, OnSelect);

            m_LabelTab = UIHelper.GetChild<UILabel>(obj, "TabLabel");
            m_SpriteHot = UIHelper.GetChild(obj, "SpriteHot");
            m_SpriteTip = UIHelper.GetChild(obj, "SpriteTip");

            m_SpEnd = UIHelper.GetChild(obj, "SpriteEnd");
            m_SpNew = UIHelper.GetChild(obj, "SpriteNew");
        }

        public OpActivity OpActivityObj { get { return m_OpActivity; } }

        public void Select()
        {
            m_TogTab.value = true;
        }

        public void UnSelect()
        {
            // Allows the toggle to turn off even when no other option in its group would be on,
            // then restores the rule.
            m_TogTab.optionCanBeNone = true;
            m_TogTab.value = false;
            m_TogTab.optionCanBeNone = false;
        }

        public void SetData(int order,OpActivity opActivity)
        {
            if (opActivity == null)
            {
                return;
            }
            m_OpActivity = opActivity;

            // The object name starts with the list index padded to three digits, e.g. index 5 and
            // id 1203 give "0051203", so names compare in list order for indices below 1000.
            m_GroupObj.name = order.ToString("000") + opActivity.BaseData.id.ToString();

            m_LabelTab.text = opActivity.BaseData.tab;

            // The tip sprite follows the activity's dirty flag.
            m_SpriteTip.SetActive(opActivity.IsDirty);

            // An OTA tab with an image keeps its current texture until RefreshTab runs after the
            // download. An empty image name clears the texture for either type.
            if (!string.IsNullOrEmpty(m_OpActivity.BaseData.tabImg))
            {
                if (opActivity.OpType == OP_TYPE.Default)
                {
                    m_ImageTab.mainTexture = ResourcesManager.Instance.LoadUITexture(m_OpActivity.BaseData.tabImg);
                }
            }
            else
            {
                m_ImageTab.mainTexture = null;
            }
            // An ended activity shows only the end badge. Otherwise hot wins over new, and new
            // needs sign equal to 1.
            if (opActivity.State == OP_STATE.End)
            {
                m_SpEnd.SetActive(true);
                m_SpriteHot.SetActive(false);
                m_SpNew.SetActive(false);
            }
            else
            {
                if (opActivity.BaseData.hot == true)
                {
                    m_SpriteHot.SetActive(true);
                    m_SpNew.SetActive(false);
                }
                else
                {
                    m_SpriteHot.SetActive(false);
                    m_SpNew.SetActive(opActivity.BaseData.sign== 1);
                }
            
                m_SpEnd.SetActive(false);
            }
          
        }

        public void RefreshTips()
        {
            if (m_OpActivity != null)
            {
                m_SpriteTip.SetActive(m_OpActivity.IsDirty);
            }
        }

        public void RefreshTab()
        {
            if (m_OpActivity != null && m_ImageTab != null)
            {
                if (m_OpActivity.OpType == OP_TYPE.OTA)
                {
                    // Loads the downloaded asset by file name without its suffix, as the page
                    // images do.
                    string fileName = CommonHelper.GetFileNameWithoutSuffix(m_OpActivity.BaseData.tabImg);
                    m_ImageTab.mainTexture = ResourcesManager.Instance.LoadAssetOTA<Texture2D>(fileName);
                }
            }
        }

        void OnSelect(){
            // UIToggle.current is the toggle that raised the event; only switching on selects the
            // activity.
            if (UIToggle.current.value == true)
            {
                m_View.SelectOpActivity(this,m_OpActivity.BaseData.id);
            }
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }

        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }
}
