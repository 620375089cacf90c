/*
 * Shows a popup listing award items and delays closing until its opening sequence ends. A
 * PrizePop_View event fills a pool of item icons and repositions the grid. The grid's reposition
 * callback shrinks the panel and, after a short timer, either plays the scale animation or, for
 * Award_Show, restores the scale at once. Back-click and escape closing work only after
 * ClickBackToHide runs, either from the Award_Show path or from a PrizePopView_Finish event.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 奖励弹窗
/// </summary>
public class PrizePopView : IView
{

    private UIGrid showGrid;//奖励展示物品grid
    private UIScrollView scrollView;//滚动视图
    private GameObject template;//奖励模版

    private List<ItemIcon> prizeList = new List<ItemIcon>();
    private List<netData.AwardData> m_AardList;

    private UISprite m_HeadSpr;
    private RichPopShowType m_CurrentRichType;
    private Animation m_ScaleAnimation;
    /// <summary>
    /// Optional tip text set from outside before the popup shows. It is displayed only when not
    /// empty and is reset to empty on hide.
    /// </summary>
    public static string showText = string.Empty;
    private UILabel m_lblTip;

    /// <summary>
    /// While this is false, OnEscape answers Wait instead of hiding, and the Back click is unbound.
    /// </summary>
    private bool m_ShowAniFinished;

    protected override void Init()
    {
        m_IsStack = false;
        m_Layer = UILayer.Pop;
        base.Init();

        InitNGUI();
    }

    protected override void OnHide()
    {
        base.OnHide();

        showText = string.Empty;
        // Tells RichPopManager that the popup of the current show type has ended.
        RichPopManager.Instance.EndPopShow(m_CurrentRichType);

        RemoveLogicEventListener(LogicEventType.PrizePopView_Finish);
    }

    protected override void OnShow()
    {
		m_ShowAniFinished = false;
		// Removes the Back click handler so the popup cannot be dismissed until ClickBackToHide
		// binds it again.
		UIEventListener.Get(GetChild("Back")).onClick = null;
		AddLogicEventListener(LogicEventType.PrizePopView_Finish);
    }

    public override EscapeState OnEscape()
    {
		if(!m_ShowAniFinished)
		{
			return EscapeState.Wait;
		}
        Hide();
        return EscapeState.Hide;
    }

    private void InitNGUI()
    {
        showGrid = GetChild<UIGrid>("showArea/UIpanel/prizeGrid");
        showGrid.onReposition = Repostion;

        scrollView = GetChild<UIScrollView>("showArea/UIpanel");
        template = GetChild("template");

        m_HeadSpr = GetChild<UISprite>("showArea/head");
        m_ScaleAnimation = GetChild("showArea").GetComponent<Animation>();
        m_lblTip = GetChild<UILabel>("showArea/Lbl_Tip");

    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.PrizePop_View)
        {
            RichPopShowData data = package.EventObject[0] as RichPopShowData;
            UpdateUI(data.ObjectDatas[0] as List<netData.AwardData>, data.ShowType);
        }
        else if (package.EventType == LogicEventType.PrizePopView_Finish)
        {
            ClickBackToHide();
        }
    }

    /// <summary>
    /// Reuses pooled icons and creates only the missing ones. For example, with 3 pooled icons and
    /// 5 awards, 3 are refreshed and 2 are cloned from the template. If the next call has 2 awards,
    /// 2 are refreshed and 3 are hidden.
    /// </summary>
    void UpdateUI(List<netData.AwardData> wardList, RichPopShowType type)
    {
        m_CurrentRichType = type;
        m_AardList = wardList;
        for (int index = 0; index < wardList.Count; index++)
        {
            if (index < prizeList.Count)
            {
                // update
                ItemIcon icon = prizeList[index];
                icon.RefreshIcon(wardList[index].type, wardList[index].tempID, wardList[index].num);
                prizeList[index].Show();
            }
            else
            {
                // create
                GameObject go = NGUITools.AddChild(showGrid.gameObject, template);
                ItemIcon icon = new ItemIcon(go);
                icon.RefreshIcon(wardList[index].type, wardList[index].tempID, wardList[index].num);
                prizeList.Add(icon);
            }
            prizeList[index].Show();
        }

        for (int i = wardList.Count; i < prizeList.Count; i++)
        {
            prizeList[i].Hide();
        }

        if (type == RichPopShowType.Award_Get)
        {
            m_HeadSpr.spriteName = "icon_getPrize";
            AudioManager.Instance.Play2DSound("Sound_130020");
        }
        else
        {
            m_HeadSpr.spriteName = "icon_kehuode_text";
        }

        if (showText != string.Empty)
        {
            m_lblTip.gameObject.SetActive(true);
            m_lblTip.text = showText;
        }
        else
        {
            m_lblTip.gameObject.SetActive(false);
        }

        // Reposition triggers the Repostion callback, which starts the shrink-then-animate
        // sequence.
        showGrid.Reposition();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Called by the grid after it repositions. Scaling to 0.01 hides the layout for the first
    /// frames, then a 0.05 s real-time timer continues in OnSetRepos.
    /// </summary>
    void Repostion()
    {
        // 防止grid初始化位置显示错误
        m_ScaleAnimation.gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        TimerManager.Instance.AddRealTimer("RePrizePopView", 0.05f, OnSetRepos);
    }

    private void OnSetRepos()
    {
        if (m_CurrentRichType != RichPopShowType.Award_Show)
        {
            m_ScaleAnimation.Play();

            // 防止横向两侧空白问题
            TimerManager.Instance.AddRealTimer("RePrizePopViewOnResetScrollView", 0.1f, OnResetScrollView);
        }
        else
        {
            m_ScaleAnimation.gameObject.transform.localScale = Vector3.one;
            ClickBackToHide();
        }
    }

    void OnResetScrollView()
    {
        scrollView.ResetPosition();
        // With more than five items, the drag amount is set to (0, 0) so the list starts at its
        // first end.
        if (m_AardList.Count > 5)
        {
            scrollView.SetDragAmount(0, 0, false);
        }
    }

    void OnClickBack(GameObject go)
    {
        Hide();
    }

    void ClickBackToHide()
    {
        m_ShowAniFinished = true;
        UIEventListener.Get(GetChild("Back")).onClick = this.OnClickBack;
    }

    protected override void OnDestroy()
    {
        // Removes the timers targeted at this view so the delayed callbacks do not fire after it
        // is destroyed.
        TimerManager.Instance.DestroyByTarget(this);
        base.OnDestroy();
    }

}
