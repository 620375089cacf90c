/*
 * Shows a quantity picker for decomposing one soul item. UpdateInfo opens the widget with the
 * count set to the item's full Num. The add, subtract and max buttons move that count within 1 to
 * Num, and confirm sends the item Uid and the count in a decompose request. After every change,
 * ChangeBtnState disables add at the upper bound and subtract at 1. While the view is shown,
 * item-list events either refresh the picker from the held item or close the view.
 */
using UnityEngine;

/// <summary>
/// 缘分分解界面
/// </summary>
public class SoulDecomposeView : IView
{
    private GameObject m_objWgt;
    private UIButton m_btnAdd;          // 加号
    private UIButton m_btnSub;          // 减号
    private UIButton m_btnMax;          // 最大
    private UILabel m_lblCurNum;        // 当前分解数量
    private UILabel m_lblMaxNum;        // 最大分解数量
    private UIButton m_btnConfirm;      // 确认
    private UIButton m_btnHide;         // 关闭
    private int m_nDecomposeNum;        // 当前选择分解数量

    /// <summary>
    /// One description per item colour: colour c shows entry c-1, so a colour outside 1–4 shows
    /// none.
    /// </summary>
    private GameObject[] m_objDesc = new GameObject[4];// 描述文本

    /// <summary>
    /// Held item that every button reads; the close handler sets it to null.
    /// </summary>
    public Item m_nCurItem;             // 当前分解物品,避免被服务器改变

	protected override void Init ()
    {
        m_objWgt = m_UIGameObj;
        m_IsStack = false;
        m_IsAudio = false;
        m_Layer = UILayer.Layer2;

        WidgetInit();
	}

    public override EscapeState OnEscape()
    {
        OnBtnHideClick();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.ItemList_Update);
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ItemList_Update)
        {
            // The first event argument carries the list operation as an int; operations other than
            // these two are ignored.
            ItemListOP op = (ItemListOP)(int)package.EventObject[0];
            // An update re-reads Num from the held item and resets the count to that maximum. Any
            // deletion closes the view, whichever item was removed.
            if (op == ItemListOP.UpdateItem)
            {
                // 更新界面
                UpdateInfo(m_nCurItem);
            }
            else if (op == ItemListOP.DelItem)
            {
                // 关闭界面
                GUIManager.Instance.HideView<SoulDecomposeView>();
            } 
        }
        else if (package.EventType == LogicEventType.SoulDecompose_Show && package.EventObject != null)
        {
            // Another way to open the picker, using the item passed in the event.
            Item item = (Item)package.EventObject[0];
            UpdateInfo(item);
        }
    }

    private void WidgetInit()
    {
        m_btnAdd = UIHelper.GetChild<UIButton>(m_objWgt, "CountNums/Add");
        EventDelegate.Add(m_btnAdd.onClick, OnBtnAddClick);

        m_btnSub = UIHelper.GetChild<UIButton>(m_objWgt, "CountNums/Sub");
        EventDelegate.Add(m_btnSub.onClick, OnBtnSubClick);

        m_btnMax = UIHelper.GetChild<UIButton>(m_objWgt, "CountNums/Max");
        EventDelegate.Add(m_btnMax.onClick, OnBtnMaxClick);

        m_btnConfirm = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Confirm");
        EventDelegate.Add(m_btnConfirm.onClick, OnBtnConfirmClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Close");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_lblCurNum = UIHelper.GetChild<UILabel>(m_objWgt, "CountNums/Lbl_CountNums");
        m_lblMaxNum = UIHelper.GetChild<UILabel>(m_objWgt, "CountNums/Lbl_MaxNums");

        for (int i = 0; i < m_objDesc.Length; i++)
        {
            m_objDesc[i] = UIHelper.GetChild(m_objWgt, "Lbl_Desc_" + i);
        }
    }

    /// <summary>
    /// Starts at the maximum. For example, an item with Num 12 shows 12 and /12, with add disabled.
    /// Stores the item so later events and clicks use it.
    /// </summary>
    public void UpdateInfo(Item item)
    {
        m_objWgt.SetActive(true);

        m_nDecomposeNum = item.Num;
        m_nCurItem = item;
        m_lblCurNum.text = m_nDecomposeNum.ToString();
        m_lblMaxNum.text = string.Format("/{0}", item.Num);

        for (int i = 0; i < m_objDesc.Length; i++)
        {
            m_objDesc[i].SetActive(item.BaseData.m_color - 1 == i);
        }

        ChangeBtnState();
    }

    /// <summary>
    /// Add stops at the item's Num and subtract stops at 1, so an item with Num 1 leaves both
    /// buttons disabled.
    /// </summary>
    private void OnBtnAddClick()
    {
        if (m_nDecomposeNum < m_nCurItem.Num)
        {
            m_nDecomposeNum++;
            m_lblCurNum.text = m_nDecomposeNum.ToString();

            ChangeBtnState();
        }
    }

    private void OnBtnSubClick()
    {
        if (m_nDecomposeNum > 1)
        {
            m_nDecomposeNum--;
            m_lblCurNum.text = m_nDecomposeNum.ToString();

            ChangeBtnState();
        }
    }

    /// <summary>
    /// The collider is switched along with the visual state, so a button that looks disabled also
    /// stops receiving clicks.
    /// </summary>
    private void ChangeBtnState()
    {
        if (m_nDecomposeNum < m_nCurItem.Num)
        {
            m_btnAdd.SetState(UIButtonColor.State.Normal, true);
            m_btnAdd.collider.enabled = true;
        }
        else
        {
            m_btnAdd.SetState(UIButtonColor.State.Disabled, true);
            m_btnAdd.collider.enabled = false;
        }

        if (m_nDecomposeNum > 1)
        {
            m_btnSub.SetState(UIButtonColor.State.Normal, true);
            m_btnSub.collider.enabled = true;
        }
        else
        {
            m_btnSub.SetState(UIButtonColor.State.Disabled, true);
            m_btnSub.collider.enabled = false;
        }
    }

    private void OnBtnMaxClick()
    {
        m_nDecomposeNum = m_nCurItem.Num;
        m_lblCurNum.text = m_nDecomposeNum.ToString();
        ChangeBtnState();
    }

    /// <summary>
    /// Sends the current count and leaves the view open; an item-list event then refreshes or
    /// closes it.
    /// </summary>
    private void OnBtnConfirmClick()
    {
        Debug.Log("Confrim Decompose Item: " + m_nCurItem.Uid + "   num " + m_nDecomposeNum);
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqDecomposeSoul(m_nCurItem.Uid, m_nDecomposeNum);
    }

    private void OnBtnHideClick()
    {
        // Used by both the close button and escape, so either one drops the held item before the
        // view hides.
        m_nCurItem = null;
        GUIManager.Instance.HideView<SoulDecomposeView>();
    }
}
