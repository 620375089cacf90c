/*
 * Login-time recharge activity panel with three award slots, a don't-remind checkbox and a help
 * overlay. Update spreads an OpActivity's awards over the fixed slots. Each slot lists reward
 * icons and shows its cost, and its button either spends gold or starts a store purchase,
 * depending on the activity's main condition type. The checkbox stores a day of year in player
 * prefs, and unchecking restores the value read at construction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginRechargeTemplate : BaseLoginAc
{
    private GameObject m_GameObject;
    
    private List<LoginRechargeAwardObj> m_AwardPackageList;

    private UIToggle m_Check;
    private int m_LastDay;

    private GameObject m_BtnHelp;
    private GameObject m_HelpPanel;

    public bool isTodayShow = true;

    public LoginRechargeTemplate(GameObject go,LoginOpActivityView view,OP_TEMPLATE type)
    {
        m_GameObject = go;
        m_Type = type;
        
        m_AwardPackageList = new List<LoginRechargeAwardObj>();
        // The checkbox is only shown when the LoginPopRemind version feature is open; its change
        // handler is attached either way.
        m_Check = UIHelper.GetChild<UIToggle>(go, "Check");
        EventDelegate.Add(m_Check.onChange, ToggleChange);
        m_Check.gameObject.SetActive(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.LoginPopRemind));
        // Slots are children named 1, 2 and 3, so exactly three are created.
        for (int i = 1; i < 4; i++)
        {
            m_AwardPackageList.Add(new LoginRechargeAwardObj(UIHelper.GetChild(go, i.ToString())));
        }
        // Day saved before this panel existed, restored if the box is unchecked.
        m_LastDay = PlayerPrefsManager.Instance.GetLoginRechargeDay();
         
        m_BtnHelp = UIHelper.GetChild(go, "lblHelp");
        m_HelpPanel = UIHelper.GetChild(go, "HelpPanel");
        UIEventListener.Get(m_BtnHelp).onClick = OnOpenHelpPanel;
        UIEventListener.Get(m_HelpPanel).onClick = OnClickHelpPanel;
        
        var content = UIHelper.GetChild<UILabel>(go, "HelpPanel/lblContent");
        content.text = UIHelper.GetReplaceText("RechargeHelp"); 
    }

    void OnOpenHelpPanel(GameObject go)
    {
        m_HelpPanel.SetActive(true);
    }

    void OnClickHelpPanel(GameObject go)
    {
        m_HelpPanel.SetActive(false);
    }

    public void RefreshAwardState()
    {
        for (int i = 0; i < m_AwardPackageList.Count; i++)
        {
            m_AwardPackageList[i].RefreshAwardState();
        }
    }

    void ToggleChange()
    {
        if (m_Check.value)
        {
            // 勾选，存今天到第几天
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros treats the timestamp as seconds and turns it into
            // 100-nanosecond ticks: 86400 seconds becomes 864000000000 ticks, one day. Adding that
            // to the Unix epoch in local time gives the server date, and only its day of year (1
            // to 366) is stored.
            long stamp = long.Parse(CommonHelper.ServerTimestamp + "0000000");
            TimeSpan span = new TimeSpan(stamp);
            DateTime serverTime = startTime.Add(span);
            int day = serverTime.DayOfYear;
            PlayerPrefsManager.Instance.SetLoginRechargeDay(day);
        }
        else
        {
            // 取消勾选，重新存回原本存的
            PlayerPrefsManager.Instance.SetLoginRechargeDay(m_LastDay);
        }
    }

    /// <summary>
    /// Slots beyond the award count are hidden, and awards past the third are not shown.
    /// </summary>
    public void Update(OpActivity data)
    {
        var awardList = data.AwardList;
        for (int i = 0; i < m_AwardPackageList.Count; i++)
        {
            if (i < awardList.Count)
            {
                m_AwardPackageList[i].Show();
                m_AwardPackageList[i].RefreshData(awardList[i],data);
            }
            else
            {
                m_AwardPackageList[i].Hide();
            }
        }
    }

    public override void Show()
    {
        m_GameObject.SetActive(true);
    }
    public override void Hide()
    {
        m_GameObject.SetActive(false);
    }

    /// <summary>
    /// One award slot: a reusable row of reward icons, a claim or buy button with a cost display,
    /// and the award and activity it belongs to.
    /// </summary>
    private class LoginRechargeAwardObj
    {
        private GameObject m_GameObject;

        private List<ItemIcon> m_PrizeList;
        private UIButton m_BtnGet;

        private OpActivityAward m_BaseData;
        private UIRichGrid2 m_Grid;

        private UISprite m_SpEx;
        private UILabel m_LblEx;

        private UIGrid m_PrizeGrid;
        private GameObject m_PrizeTemplate;

        private OpActivity m_Activity;

        public LoginRechargeAwardObj(GameObject go)
        {
            m_GameObject = go;
            m_PrizeList = new List<ItemIcon>();
            m_BtnGet = UIHelper.GetChild<UIButton>(go,"btnGet");
            EventDelegate.Add(m_BtnGet.onClick, OnClickBtn);

            m_SpEx = UIHelper.GetChild<UISprite>(go, "btnGet/Grid/Sprite"); 
            m_LblEx = UIHelper.GetChild<UILabel>(go, "btnGet/Grid/Label");

            m_PrizeGrid = UIHelper.GetChild<UIGrid>(go,"GridAward");
            m_PrizeTemplate = UIHelper.GetChild(go, "GridAward/ItemIcon");

            m_Grid = UIHelper.GetChild<UIRichGrid2>(go, "btnGet/Grid");
        }

        public void RefreshData(OpActivityAward data, OpActivity activity)
        {
            m_BaseData = data;
            m_Activity = activity;

            // Icons are cloned from the template only when the pool is short and are otherwise
            // reused; extras are hidden below. For example, 4 pooled icons and 2 awards leave
            // icons 2 and 3 hidden.
            for (int i = 0; i < data.BaseData.awardList.Count; i++)
            {
                if (i >= m_PrizeList.Count)
                {
                    GameObject go = UIHelper.CloneTemplate(m_PrizeTemplate);
                    ItemIcon icon = new ItemIcon(go);
                    m_PrizeList.Add(icon);
                }
                m_PrizeList[i].RefreshIcon(data.BaseData.awardList[i].type, data.BaseData.awardList[i].tempID, data.BaseData.awardList[i].num);
                m_PrizeList[i].Show();
                m_PrizeList[i].lblName.gameObject.SetActive(false);
            }

            for (int i = data.BaseData.awardList.Count; i < m_PrizeList.Count; i++)
            {
                m_PrizeList[i].Hide();
            }
            m_PrizeGrid.Reposition();

            // State and cost depend on m_BaseData and m_Activity set above, so they run last.
            RefreshAwardState();
            SetAwardCost();
        }

        public void RefreshAwardState()
        {
            // Guards calls from the outer RefreshAwardState made before any RefreshData has set
            // the award.
            if (m_BaseData == null)
            {
                return;
            }
            // State 0 means claimable: normal look and an active collider. Any other state shows
            // the disabled look with a black tint and turns the collider off, so clicks are
            // ignored.
            if (m_BaseData.BaseData.state == 0)
            {
                m_BtnGet.SetState(UIButtonColor.State.Normal, true);
                m_BtnGet.collider.enabled = true;
            }
            else
            {
                m_BtnGet.disabledColor = Color.black;
                m_BtnGet.SetState(UIButtonColor.State.Disabled, true);
                m_BtnGet.collider.enabled = false;
            }
        }

        void SetAwardCost()
        {
            // Recharge shows the currency sprite with the amount reqValueList[0]. Order hides the
            // sprite and shows the localized price looked up with that value as key. Other types
            // leave the label as it was. The grid is repositioned because the sprite's visibility
            // changes the layout.
            if (m_Activity.MainConditionType == OP_CONDITION_TYPE.Recharge)
            {
                m_SpEx.gameObject.SetActive(true);
                m_LblEx.text = m_BaseData.BaseData.reqValueList[0].ToString();
            }
            else if (m_Activity.MainConditionType == OP_CONDITION_TYPE.Order)
            {
                m_SpEx.gameObject.SetActive(false);
                int key = m_BaseData.BaseData.reqValueList[0];
                m_LblEx.text = DataManager.Instance.RechargeDescContainer.GetLocalizationPrice(key);
            }
            m_Grid.Reposition();
        }

        void OnClickBtn()
        {
            if (m_Activity.MainConditionType == OP_CONDITION_TYPE.Recharge)
            {
                var needDiamond = m_BaseData.BaseData.reqValueList[0];
                // Gold must exceed the cost strictly, so gold equal to the cost opens the recharge
                // view instead. When TipShowCostGold is open, a confirmation popup runs first.
                if (GamePlayer.Instance.Gold > needDiamond)
                {
                    //付费直购
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", OnSureCostGold, null, needDiamond);
                    }
                    else
                    {
                        OnSureCostGold();
                    }
                }
                else
                {
                    GUIManager.Instance.ShowView<RechargeView>();
                }
            }
            else if (m_Activity.MainConditionType == OP_CONDITION_TYPE.Order)
            {
                // A store purchase needs a non-Qutang environment with initialized billing; it
                // requests a recharge for the value in reqValueList[0].
                if (CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.Qutang)
                {
                    if (QTGameSdk.IsBillingInit())
                    {
                        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCreateRecharge(m_BaseData.BaseData.reqValueList[0]);
                    }
                    else
                    {
                        GUIManager.Instance.ShowPopView("NotSupportRecharge");
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("NotSupportRecharge");
                }
            }
        }

        /// <summary>
        /// The params signature lets this work both as the popup callback and as a direct call with
        /// no arguments. It claims the award by activity id and award id.
        /// </summary>
        private void OnSureCostGold(params object[] args)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_Activity.BaseData.id, m_BaseData.BaseData.id);
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }
        public void Hide()
        {
            m_GameObject.SetActive(false);
        }
    }
}
