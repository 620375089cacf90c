/*
 * Runs the material fusion panel: it builds one collapsible kind widget for each fusion kind below
 * the material bound, keeps a target slot, and plays the success or failure effect. PlayEffect
 * sets m_IsTween, turns the collider on and starts two timers: the target animation at 1.5 s and
 * InitCurData at 2.5 s. InitCurData refreshes the kind widgets, clears the effects and the
 * collider, and lowers both flags. ShowWgt sets m_bNeedReset, so the next InitCurData also resets
 * each kind widget it fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaterialCompoundWgt : CompoundView
{
    private GameObject m_objWgt;

    private UITable m_Grid;
    private GameObject m_objTemplate;
    /// <summary>
    /// Maps each cloned kind GameObject to its controller; entries are only ever added, so widgets
    /// built for a longer list stay and are reused.
    /// </summary>
    private Dictionary<GameObject, SpecMaterialKind> m_kindList;

    public SpecMaterilTarget m_Target;
    private GameObject m_objTarget;

    /// <summary>
    /// Switched on by PlayEffect and off by InitCurData, so it stays active for the 2.5 seconds
    /// between them.
    /// </summary>
    private GameObject m_objCollider;
    private GameObject m_objEffect_Succeess; //融合成功特效
    private GameObject m_objEffect_Fail; //融合失败特效

    /// <summary>
    /// Set by ShowWgt and read once by the next InitCurData, which then clears it.
    /// </summary>
    private bool m_bNeedReset = false;

    public bool m_IsTween = false;

    public MaterialCompoundWgt(GameObject obj)
    {
        m_objWgt = obj;

        WidgetInitWgt();
    }
    //初始化控件
    private void WidgetInitWgt()
    {
        m_kindList = new Dictionary<GameObject, SpecMaterialKind>();
        m_Grid = UIHelper.GetChild<UITable>(m_objWgt, "ItemPanel/All");
        m_objTemplate = UIHelper.GetChild(m_objWgt, "ItemPanel/Column");
        m_objTarget = UIHelper.GetChild(m_objWgt, "Target");
        m_Target = new SpecMaterilTarget(m_objTarget);
        m_objCollider = UIHelper.GetChild(m_objWgt, "Pnl_Collider");
        m_objEffect_Succeess = UIHelper.GetChild(m_objWgt, "Target/effect_chenggong");
        m_objEffect_Fail = UIHelper.GetChild(m_objWgt, "Target/effect_shibai");
        NsEffectManager.SetReplayEffect(m_objEffect_Succeess);
        NsEffectManager.SetReplayEffect(m_objEffect_Fail);

    }

    /// <summary>
    /// 播放融合特效
    /// </summary>
    /// <param name="bIfSucceed">成功还是失败</param>
    public void PlayEffect(bool bIfSucceed)
    {
        m_IsTween = true;

        m_Target.PlayEffect(bIfSucceed);

        //播放融合成功特效.
        if (bIfSucceed)
            NsEffectManager.RunReplayEffect(m_objEffect_Succeess, true);
        else
            NsEffectManager.RunReplayEffect(m_objEffect_Fail, true);
        // The order matters: InitCurData at 2.5 s hides the animation object and re-inits the
        // target, which leaves the animation started at 1.5 s about one second on screen.
        TimerManager.Instance.AddTimer("CompoundMatAni", 1.5f, m_Target.PlayAnimation);      
        TimerManager.Instance.AddTimer("UpdateGemWgt", 2.5f, InitCurData);

        m_objCollider.SetActive(true);
    }

    /// <summary>
    /// 隐藏动画fake对象
    /// </summary>
    public void HideAniObj()
    {
        m_Target.HideAnimtion();
    }

    public void ShowWgt()
    {
        m_objWgt.SetActive(true);
        m_bNeedReset = true;
    }

    //初始化面板数据
    public void InitCurData()
    {
        int nItemCount = DataManager.Instance.FusionTypeDescContainer.FusionTypeDescDic.Count;
        int nCurItemIndex = 0;
        foreach (KeyValuePair<int, FusionTypeDesc> fusionTypeDic in DataManager.Instance.FusionTypeDescContainer.FusionTypeDescDic)
        {
            FusionTypeDesc curFusionTypeDesc = fusionTypeDic.Value;

            // Skipped kinds do not advance nCurItemIndex, so they take no grid slot.
            if (curFusionTypeDesc.m_kindId >= CommonDefine.FusionDefine.m_MaterialBound)
                continue;

            //不够的地方需要先克隆一个
            if (nCurItemIndex >= m_kindList.Count)
            {
                // A clone is made only when the index passes the widgets already built; with 3
                // built and 5 kinds to show, clones are added at indexes 3 and 4.
                GameObject newObj = CloneTemplate(m_objTemplate);
                newObj.name = curFusionTypeDesc.m_kindId.ToString();
                newObj.transform.parent = m_Grid.transform;
                SpecMaterialKind newKind = new SpecMaterialKind(newObj, this);
                m_kindList.Add(newObj, newKind);
            }

            // The widget is found by child order under the grid, so the grid must hold only the
            // cloned kind widgets, in creation order.
            m_kindList[m_Grid.transform.GetChild(nCurItemIndex).gameObject].UpdateData(curFusionTypeDesc);
            if (m_bNeedReset)
            {
                m_kindList[m_Grid.transform.GetChild(nCurItemIndex).gameObject].Reset();
            }
            nCurItemIndex++;
        }

        for (int i = nItemCount; i < m_kindList.Count; i++)
        {
            m_kindList[m_Grid.transform.GetChild(i).gameObject].HideWgt();
        }

        m_Grid.repositionNow = true;

        HideAniObj();

        m_Target.Init();

        m_objCollider.SetActive(false);
        m_objEffect_Succeess.SetActive(false);
        m_objEffect_Fail.SetActive(false);
        m_bNeedReset = false;
        m_IsTween = false;
    }



    /// <summary>
    /// If no kind has this id, nothing is expanded and the target is not changed, but the table is
    /// still repositioned.
    /// </summary>
    public void ShowInitTarget(int kindID, int itemID)
    {
        //首先控制开启菜单
        foreach (SpecMaterialKind kind in m_kindList.Values)
        {
            if (kind.m_nKindName == kindID)
            {
                kind.Play();
                //然后显示当前选择材料
                ShowTarget(kindID, itemID);
            }
        }

        m_Grid.repositionNow = true;
    }

    public void ResetTable()
    {

        foreach(SpecMaterialKind kind in m_kindList.Values)
        {
            kind.Reset();
        }
        m_Grid.repositionNow = true;
    }
    public void ShowTarget(int kindId, int tempId)
    {
        m_Target.ShowTargetData(kindId, tempId);
    }
}
