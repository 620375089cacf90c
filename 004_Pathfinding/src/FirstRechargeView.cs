/*
 * Shows the first-recharge reward panel: the award item list, a hero card drawn through a masked
 * material, a recharge button that opens the recharge view and a claim button that requests the
 * award. Each show and each recharge or award event runs UpdateInfo, which reuses pooled item
 * icons and enables the claim button only when the player has recharged and not yet claimed.
 * Receiving the award also pops the prize display.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 首充
/// </summary>
public class FirstRechargeView : IView
{
    #region 成员变量
    private GameObject m_objItemTemplate;
    private UIGrid m_gridItem;
    private UIButton m_btnRecharge;
    private UIButton m_btnGet;
    private UIButton m_btnHide;

    private UITexture m_texHero;
    private Material m_matHero;

    /// <summary>
    /// Pool of icons cloned from the template; it grows to the award count and is never shrunk,
    /// extra entries are hidden instead.
    /// </summary>
    private List<ItemIcon> m_nItemList = new List<ItemIcon>();

    private int m_nJiaXvId = 40008;
    #endregion

    #region 界面初始化
    public FirstRechargeView() { }

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        m_IsAudio = true;
        
        WidgetInit();
    }



    private void WidgetInit()
    {
        m_objItemTemplate = GetChild("Wgt_Info/Grid/ItemIcon");

        m_gridItem = GetChild<UIGrid>("Wgt_Info/Grid");

        // One material is made per view and reused; UpdateInfo sets its mask texture each time.
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHero = GetChild<UITexture>("Wgt_Info/Hero");
        m_texHero.material = m_matHero;

        m_btnRecharge = GetChild<UIButton>("Wgt_Info/Btns/Btn_Recharge");
        EventDelegate.Add(m_btnRecharge.onClick, OnBtnRechargeClick);

        m_btnGet = GetChild<UIButton>("Wgt_Info/Btns/Btn_Get");
        EventDelegate.Add(m_btnGet.onClick, OnBtnGetClick);

        // The whole info widget acts as the hide button.
        m_btnHide = GetChild<UIButton>("Wgt_Info");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }
    #endregion

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.GamePlayer_GoldRech);
        AddLogicEventListener(LogicEventType.GamePlayer_GetFirstRechargeAward);
        UpdateInfo();

        // Marks the panel as seen each time it is shown.
        GamePlayer.Instance.SetHasClickFirstRechargeView();
    }

    public override EscapeState OnEscape()
    {
        OnBtnHideClick();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.GamePlayer_GoldRech);
        RemoveLogicEventListener(LogicEventType.GamePlayer_GetFirstRechargeAward);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.GamePlayer_GoldRech)
        {
            UpdateInfo();
        }
        else if(package.EventType == LogicEventType.GamePlayer_GetFirstRechargeAward)
        {
            UpdateInfo();
            RichPopManager.Instance.PopPrizeByAwardStrArray(CommonDefine.FirstRecharge.m_Award);
        }
    }

    private void UpdateInfo()
    {
        int awardCount = CommonDefine.FirstRecharge.m_Award.Length;
        string[] awardList = CommonDefine.FirstRecharge.m_Award;

        // Example: with 3 awards and 5 pooled icons, icons 0 to 2 are refreshed and shown and
        // icons 3 to 4 are hidden; on the first call the pool is empty and 3 icons are cloned.
        for (int i = 0; i < awardCount; ++i)
        {
            if (m_nItemList.Count <= i)
            {
                GameObject itemCell = CloneTemplate(m_objItemTemplate);
                ItemIcon itemIcon = new ItemIcon(itemCell);
                m_nItemList.Add(itemIcon);
            }

            //实例化物品数据
            m_nItemList[i].RefreshIcon(awardList[i]);
            m_nItemList[i].cacheObj.SetActive(true);
        }
        for (int i = awardCount; i < m_nItemList.Count; ++i)
        {
            m_nItemList[i].cacheObj.SetActive(false);
        }

        m_gridItem.Reposition();

        m_texHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(m_nJiaXvId.ToString());
        // The mask is the same hero card loaded with an _alpha suffix.
        m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(m_nJiaXvId.ToString() + "_alpha"));

        // Claim is active only when GoldRech is positive and the award is not yet taken; SetState
        // keeps the button's look in step with its enabled flag.
        if(GamePlayer.Instance.GoldRech > 0 && !GamePlayer.Instance.IfGetFirstRechargeAward)
        {
            m_btnGet.enabled = true;
            m_btnGet.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            m_btnGet.enabled = false;
            m_btnGet.SetState(UIButtonColor.State.Disabled, true);
        }
    }
    private void OnBtnHideClick()
    {
        Hide();
    }

    private void OnBtnGetClick()
    {
        Debug.Log("OnBtnGetClick");
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().GetFirstRechargeAward();
    }

    private void OnBtnRechargeClick()
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }
}
