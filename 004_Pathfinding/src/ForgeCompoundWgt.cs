/*
 * Builds and refreshes the forge compound panel: one cloned row per fusion kind, plus a target
 * slot with success and failure effects. ShowWgt marks the next refresh as a reset. PlayEffect
 * starts a result sequence whose timers later call InitCurData, which rebuilds the rows and
 * returns the panel to idle.
 */
using System.Collections.Generic;
using UnityEngine;
public class ForgeCompoundWgt
{
    //内嵌界面
    private GameObject m_objWgt;
    private UITable m_Grid;         //格子
    private GameObject m_objTemplate;
    /// <summary>
    /// Keys are the cloned row objects. The count is how many rows exist, which InitCurData
    /// compares with its running index to decide when to clone another.
    /// </summary>
    private Dictionary<GameObject, SpecForgeKind> m_kindList;

    public SpecForgeTarget m_Target;//合成目标Obj
    private GameObject m_objTarget;

    private UIButton m_btnRule;
    //碰撞盒
    private GameObject m_objCollider;

    //特效obj
    private GameObject m_objEffect_Succeess;
    private GameObject m_objEffect_Fail;

    /// <summary>
    /// Set by ShowWgt so the next InitCurData resets every row it updates. InitCurData clears it
    /// afterwards.
    /// </summary>
    bool m_bNeedReset;
    /// <summary>
    /// True from PlayEffect until InitCurData finishes, about 2.5 seconds later through its timer.
    /// </summary>
    public bool m_IsTween;

    //Init
    public ForgeCompoundWgt(GameObject obj)
	{
		m_objWgt = obj;
        WidgetInitWgt();
	}

    private void WidgetInitWgt()
    {
        m_kindList = new Dictionary<GameObject, SpecForgeKind>();
        m_Grid = UIHelper.GetChild<UITable>(m_objWgt, "ItemPanel/All");
        m_objTemplate = UIHelper.GetChild(m_objWgt, "ItemPanel/Column");
        m_objTarget = UIHelper.GetChild(m_objWgt, "Target");
        m_Target = new SpecForgeTarget(m_objTarget);
        m_objCollider = UIHelper.GetChild(m_objWgt, "Pnl_Collider");
        m_objEffect_Succeess = UIHelper.GetChild(m_objWgt, "Target/effect_chenggong");
        m_objEffect_Fail = UIHelper.GetChild(m_objWgt, "Target/effect_shibai");
        // Registering both effects for replay lets RunReplayEffect restart them on every
        // PlayEffect call.
        NsEffectManager.SetReplayEffect(m_objEffect_Succeess);
        NsEffectManager.SetReplayEffect(m_objEffect_Fail);
        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_RuleShow");
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
    }

    public void PlayEffect(bool bIfSucceed)
    {
        m_IsTween = true;

        m_Target.PlayEffect(bIfSucceed);
        if (bIfSucceed)
        {
            NsEffectManager.RunReplayEffect(m_objEffect_Succeess, true);
        }
        else
        {
            NsEffectManager.RunReplayEffect(m_objEffect_Fail, true);
        }

        // The target animation runs at 1.5 seconds. At 2.5 seconds InitCurData hides the effects
        // and collider and clears m_IsTween, so these delays set the sequence's length.
        TimerManager.Instance.AddTimer("CompoundMatAni", 1.5f,m_Target.PlayAnimation);
        TimerManager.Instance.AddTimer("UpdateGemWgt", 2.5f, InitCurData);

        // The collider stays active until InitCurData switches it off.
        m_objCollider.SetActive(true);
    }

    public void HideAniObj()
    {
        m_Target.HideAnimtion();
    }
    public void ShowWgt()
    {
        m_objWgt.SetActive(true);
        m_bNeedReset = true;
    }

    public void InitCurData()
    {
        int kindCount = DataManager.Instance.FusionTypeDescContainer.FusionTypeDescDic.Count;
        int index = 0;
        foreach (KeyValuePair<int, FusionTypeDesc> pair in DataManager.Instance.FusionTypeDescContainer.FusionTypeDescDic)
        {
            FusionTypeDesc desc = pair.Value;
            // Kinds below the material bound are skipped, so index counts only the kinds that are
            // kept.
            if (desc.m_kindId < CommonDefine.FusionDefine.m_MaterialBound) continue;
                // A new row is cloned only when index reaches the row count. For example, with
                // three rows and a fourth kept kind, the fourth row is cloned.
                if (index >= m_kindList.Count)
                {
                    var currKindObj = UIHelper.CloneTemplate(m_objTemplate);
                    currKindObj.name = desc.m_kindId.ToString();
                    currKindObj.transform.parent = m_Grid.transform;
                    var newKind = new SpecForgeKind(currKindObj,this);
                    m_kindList.Add(currKindObj, newKind);
                }
                // The row is fetched by its position among the grid's children, so that child
                // order must match the order in which rows were cloned.
                m_kindList[m_Grid.transform.GetChild(index).gameObject].UpdateData(desc);

                if (m_bNeedReset)
                {
                    m_kindList[m_Grid.transform.GetChild(index).gameObject].Reset();
                }
                index++;                
        }
            // Rows whose index is kindCount or higher are hidden.
            for (int i = kindCount; i < m_kindList.Count; i++)
            {
                m_kindList[m_Grid.transform.GetChild(i).gameObject].HideWgt();
            }
        // The table is repositioned after rows are updated or hidden.
        m_Grid.repositionNow = true;
        HideAniObj();
        m_Target.Init();
        m_objCollider.SetActive(false);
        m_objEffect_Succeess.SetActive(false);
        m_objEffect_Fail.SetActive(false);

        m_bNeedReset = false;
        m_IsTween = false;
    }

    public void ShowInitTarget(int kindID,int itemID)
    {
       
        // Every kind whose name matches plays and shows the target. If none match, only the
        // reposition happens.
        foreach (SpecForgeKind kind in m_kindList.Values)
        {
            if(kind.m_nKindName == kindID)
            {
                kind.Play();
                ShowTarget(kindID, itemID);
            }
        }
        m_Grid.repositionNow = true;
    }

    //所有表格重置
    public void ResetTable()
    {
        foreach (SpecForgeKind kind in m_kindList.Values)
        {
            kind.Reset();
        }
        m_Grid.repositionNow = true;
    }

    public void ShowTarget(int kindId,int tempId)
    {
        m_Target.ShowTargetData(kindId,tempId);
    }

    private void ShowRuleDesc()
    {
        ///弹出提示框
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, new object[]{
           UIHelper.GetReplaceText("ForgeHelp")
        });
    }
}
