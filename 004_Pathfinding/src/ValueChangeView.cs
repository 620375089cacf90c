/*
 * Shows floating value-change readouts on the tip layer by keeping a pool of FightValueChange
 * entries. A ValueChangeView_Req event carries a label, an actual number, an expected number and
 * an HP flag. It is handed to the first entry whose m_bIsUsed is false, or to a new entry cloned
 * from the "SpecItem" template when none is free. OnChildFinish hides the view once no entry is in
 * use, and hiding the view ends the animation of every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValueChangeView : IView 
{
    /// <summary>
    /// Static, so one setting is shared by every instance; starts as true and is only changed
    /// through SetIfPlaySound.
    /// </summary>
    private static bool m_bNeedPlaySound = true;
    private GameObject m_objTemplate;
    /// <summary>
    /// Pool of readouts that grows when all entries are busy and is never shrunk here; free entries
    /// are reused first.
    /// </summary>
    private List<FightValueChange> m_changeList = new List<FightValueChange>();
    private bool m_bFinishShow = false;
    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        NeedUpdate = false;
        m_IsStack = false;
        m_objTemplate = GetChild("SpecItem");
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        //播放动画的时候让面板关掉了，播放动画的数字的显示直接结束了
        for (int i = 0; i < m_changeList.Count; i++)
        {
            m_changeList[i].ChangeValueFinish();
        }
    }

    /// <summary>
    /// Hides the view only when the count of in-use entries reaches zero; while any entry is still
    /// playing, the view stays up.
    /// </summary>
    public void OnChildFinish()
    {
        int UsedCount = 0;
        for (int i = 0; i < m_changeList.Count; i++)
        {
            if (m_changeList[i].m_bIsUsed)
                UsedCount++;
        }

        if (UsedCount <= 0)
        {
            GUIManager.Instance.HideView<ValueChangeView>();
        }
    }

    public static bool GetIfPlaySound()
    {
        return m_bNeedPlaySound;
    }
    public static void SetIfPlaySound(bool bNeed)
    {
        m_bNeedPlaySound = bNeed;
    }

    /// <summary>
    /// The payload order is fixed: [0] the target UILabel, [1] the actual float, [2] the expected
    /// float, [3] the HP flag. A different type at any slot makes the cast throw.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ValueChangeView_Req)
        {
            UILabel lab = (UILabel)package.EventObject[0];
            float actualNum = (float)package.EventObject[1];
            float expectNum = (float)package.EventObject[2];
            bool IfHp = (bool)package.EventObject[3];

            // Exact float equality: when nothing changed, no entry is taken and nothing is shown.
            if (actualNum == expectNum)
                return;

            m_bFinishShow = false;
            for (int i = 0; i < m_changeList.Count; i++)
            {
                // Stops after the first free entry, so a single request starts exactly one
                // readout.
                if (m_bFinishShow)
                    break;

                if (m_changeList[i].m_bIsUsed == false)
                {
                    m_changeList[i].ShowValueChange(lab, actualNum, expectNum, IfHp);
                    m_bFinishShow = true;
                }
            }

            if (m_bFinishShow == false)
            {
                // Reached only when every pooled entry is in use. For example, with three busy
                // entries a fourth is cloned, added to the pool and shown.
                GameObject oneChange = CloneTemplate(m_objTemplate);
                FightValueChange newValueView = new FightValueChange(oneChange, this);
                m_changeList.Add(newValueView);
                newValueView.ShowValueChange(lab, actualNum, expectNum, IfHp);
            }
        }
    }
}
