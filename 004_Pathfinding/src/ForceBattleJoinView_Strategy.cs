/*
 * Provides the strategy picker shown before joining or adjusting a force battle. Three fixed
 * option buttons, named "0" to "2", select a strategy. Selecting one stores its type and gold
 * cost, updates the description and moves the selection mask. Pressing join opens a confirmation
 * popup; its callback checks gold and may ask a second time before sending either a join or an
 * adjust request, depending on whether the force has already joined.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceBattleJoinView_Strategy
{
    #region member
    private GameObject m_objWgt;
    private ForceBattleJoinView m_parent;

    private UILabel m_lblDesc;
    private List<UILabel> m_lblName = new List<UILabel>();
    private List<UILabel> m_lblCost = new List<UILabel>();
    private List<GameObject> m_objSelect = new List<GameObject>();
    private ForceBattleManager m_ForceBattleManager;
    #endregion
    #region function
    public ForceBattleJoinView_Strategy(GameObject obj, ForceBattleJoinView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceBattleManager = GamePlayer.Instance.GetForceManager().ForceBattleManager;
        WidgetInit();
    }

    private void WidgetInit()
    {
        // Builds three parallel lists indexed 0 to 2, one entry per option child. Each child's
        // name is its index, which OnBtnStrategyClick parses back.
        for (int i = 0; i < 3; i++)
        {
            m_lblName.Add(UIHelper.GetChild<UILabel>(m_objWgt, i + "/lblName"));
            m_lblCost.Add(UIHelper.GetChild<UILabel>(m_objWgt, i + "/lblCost"));
            GameObject objButton = UIHelper.GetChild(m_objWgt, i.ToString());
            UIEventListener.Get(objButton).onClick = OnBtnStrategyClick;
            m_objSelect.Add(UIHelper.GetChild(m_objWgt, i + "/SelctMask"));
        }
        m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Desc");
        UIButton btnJoin = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Join");
        EventDelegate.Add(btnJoin.onClick, OnBtnJoinClick);
        UIButton btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(btnHide.onClick, OnBtnHideClick);

        // The strategy enum values are used as indexes into the three lists built above. The
        // balanced option shows no cost.
        m_lblName[(int)UnionWarDef.STRATEGY_TYPE.BALENCE].text = UIHelper.GetReplaceText("ForceBattleStrategy0");
        m_lblCost[(int)UnionWarDef.STRATEGY_TYPE.BALENCE].text = string.Empty;

        m_lblName[(int)UnionWarDef.STRATEGY_TYPE.FOCUS].text = UIHelper.GetReplaceText("ForceBattleStrategy1");
        m_lblCost[(int)UnionWarDef.STRATEGY_TYPE.FOCUS].text = string.Format("({0}{1})", VersionDifferenceConstantManager.Instance.GetUnionWarFocusCost(), UIHelper.GetReplaceText("Gold"));

        m_lblName[(int)UnionWarDef.STRATEGY_TYPE.ENTIRE].text = UIHelper.GetReplaceText("ForceBattleStrategy2");
        m_lblCost[(int)UnionWarDef.STRATEGY_TYPE.ENTIRE].text = string.Format("({0}{1})", VersionDifferenceConstantManager.Instance.GetUnionWarEntireCost(), UIHelper.GetReplaceText("Gold"));
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);
        // Opens with the strategy currently saved on the local team already selected.
        ChangeStategy(m_ForceBattleManager.LocalTeam.curSrategy);
    }

    private void OnBtnJoinClick()
    {
        // The balanced option uses a popup without cost arguments, while the paid options pass
        // their gold cost and name into the popup text. ConfirmJoinGold is the confirm callback in
        // every case.
        if (m_nType == (int)UnionWarDef.STRATEGY_TYPE.BALENCE)
        {
            GUIManager.Instance.ShowPopView("ForceBattleStrategyPop3", ConfirmJoinGold);
        }
        else if (m_nType == (int)UnionWarDef.STRATEGY_TYPE.FOCUS)
        {
            GUIManager.Instance.ShowPopView("ForceBattleStrategyPop2", ConfirmJoinGold, null, VersionDifferenceConstantManager.Instance.GetUnionWarFocusCost(), UIHelper.GetReplaceText("ForceBattleStrategy1"));
        }
        else if (m_nType == (int)UnionWarDef.STRATEGY_TYPE.ENTIRE)
        {
            GUIManager.Instance.ShowPopView("ForceBattleStrategyPop2", ConfirmJoinGold, null, VersionDifferenceConstantManager.Instance.GetUnionWarEntireCost(), UIHelper.GetReplaceText("ForceBattleStrategy2"));
        }
    }
    private void ConfirmJoinGold(params object[] objects)
    {
        // m_nCost was set by the last ChangeStategy. If gold is short, nothing is sent.
        if (GamePlayer.Instance.Gold >= m_nCost)
        {
            // A second confirmation is shown only when the force has already joined and its
            // current strategy is not the balanced one. Otherwise the request is sent at once.
            if (m_ForceBattleManager.IfJoin && m_ForceBattleManager.AllTeam != null && m_ForceBattleManager.AllTeam.type != (int)UnionWarDef.STRATEGY_TYPE.BALENCE)
            {
                GUIManager.Instance.ShowPopView("ForceBattleStrategyPop", ConfirmJoinStretegy);
            }
            else
            {
                ConfirmJoinStretegy();
            }
        }
        else
        {            
            UIHelper.ShowNoEnoughGold();
        }
    }

    private void ConfirmJoinStretegy(params object[] objects)
    {
        // The same strategy type goes into either request: a join the first time, and an
        // adjustment after that.
        if (!m_ForceBattleManager.IfJoin)
        {
            m_ForceBattleManager.SendJoinBattle(m_nType);
        }
        else
        {
            m_ForceBattleManager.SendAdjustTeam(m_nType);
        }
    }

    private void OnBtnStrategyClick(GameObject obj)
    {
        // The clicked GameObject's name is the option index given in WidgetInit, for example "1"
        // becomes 1.
        int n = int.Parse(obj.name);
        ChangeStategy(n);
    }
    private int m_nType;
    private int m_nCost;
    private void ChangeStategy(int index)
    {
        // For an index outside the three types, only m_nType changes, the cost and description
        // keep their old values, and the loop below hides every mask.
        m_nType = index;
        if (index == (int)UnionWarDef.STRATEGY_TYPE.BALENCE)
        {
            m_nCost = 0;
            m_lblDesc.text = UIHelper.GetReplaceText("ForceBattleStrategy0Desc");

        }
        else if (index == (int)UnionWarDef.STRATEGY_TYPE.FOCUS)
        {
            m_nCost = VersionDifferenceConstantManager.Instance.GetUnionWarFocusCost();
            m_lblDesc.text = UIHelper.GetReplaceText("ForceBattleStrategy1Desc");
        }
        else if (index == (int)UnionWarDef.STRATEGY_TYPE.ENTIRE)
        {
            m_nCost = VersionDifferenceConstantManager.Instance.GetUnionWarEntireCost();
            m_lblDesc.text = UIHelper.GetReplaceText("ForceBattleStrategy2Desc");
        }
        for (int i = 0; i < 3; i++)
        {
            m_objSelect[i].SetActive(i == index);
        }
    }

    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnStrategyHide();
    }
    #endregion
}
