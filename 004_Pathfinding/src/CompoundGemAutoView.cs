/*
 * Lets the player pick gem levels 1 to 9 plus a random option, then turns on automatic gem fusion.
 * When the GemstoneCompose switch is open, EnsureMaterialCost first checks that the player owns
 * enough of the extra item for at least one selected level. Only then does it write the levels,
 * the random flag and the on flag to the fusion manager. A Fusion_Auto_Gem event swaps the view to
 * its Cancel panel while auto mode is on and hides it once auto mode is off. Hiding clears every
 * toggle and removes the listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompoundGemAutoView : IView
{
    private GameObject m_pnlSelect;
    /// <summary>
    /// Index i holds the toggle for level i + 1, found under the name Tog_(i+1).
    /// </summary>
    private UIToggle[] m_togLevel = new UIToggle[9];
    private UIToggle m_togAutoRandom;
    private UIButton m_btnAuto;
    private UIButton m_btnHide;

    private GameObject m_pnlCancel;
    private GameObject m_objCollider;
    private UIButton m_btnCancel;

    protected override void Init()
    {
        m_Layer = UILayer.Top;
        m_IsStack = false;
        m_IsAudio = false;

        WidgetInit();
    }

    private void WidgetInit()
    {
        m_pnlSelect = GetChild("Select");
        for (int i = 0; i < 9; i++)
        {
            m_togLevel[i] = this.GetChild<UIToggle>("Select/Tog_" + (i + 1));
        }
        m_togAutoRandom = this.GetChild<UIToggle>("Select/Tog_Random");
        m_btnAuto = this.GetChild<UIButton>("Select/Btn_Auto");
        EventDelegate.Add(m_btnAuto.onClick, OnBtnAutoClick);
        // The Select root itself is fetched as the hide button.
        m_btnHide = this.GetChild<UIButton>("Select");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_pnlCancel = GetChild("Cancel");
        m_btnCancel = this.GetChild<UIButton>("Cancel/Btn_Cancel");
        m_objCollider = GetChild("Cancel/Collider");
        EventDelegate.Add(m_btnCancel.onClick, OnBtnCancelClick);
    }

    protected override void OnShow()
    {
        Debug.Log("OnShow");
        m_pnlSelect.SetActive(true);
        m_pnlCancel.SetActive(false);

        AddLogicEventListener(LogicEventType.Fusion_Auto_Gem);
    }

    protected override void OnHide()
    {
        // Clearing every level toggle and the random toggle on hide means each show starts with
        // nothing selected.
        for (int i = 0; i < 9; i++)
        {
            m_togLevel[i].value = false;
        }
        m_togAutoRandom.value = false;

        RemoveLogicEventListener(LogicEventType.Fusion_Auto_Gem);

        base.OnHide();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Fusion_Auto_Gem)
        {
            if (GamePlayer.Instance.GetFusionManager().IsAutoFusionGem)
            {
                m_pnlSelect.SetActive(false);
                m_pnlCancel.SetActive(true);
                m_objCollider.SetActive(true);
            }
            else
            {
                Hide();
            }
        }
    }

    // 中止自动融合
    private void OnBtnCancelClick()
    {
        GamePlayer.Instance.GetFusionManager().SetAutoFusionGem(false);
        Hide();
    }

    private void EnsureMaterialCost(params object[] args)
    {
        // Becomes true once any selected level passes its check, so one affordable level is enough
        // to start auto fusion for all selected levels.
        bool bCanCompose = false;
        int level = 0;
        List<int> listLevel = new List<int>();
        for (int i = 0; i < 9; i++)
        {
            if (m_togLevel[i].value)
            {
                listLevel.Add(i + 1);
                // With the GemstoneCompose switch closed, no cost is checked and any selected
                // level allows fusion.
                if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemstoneCompose))
                {
                    bCanCompose = true;
                }
                else
                {
                    // Cost is looked up for the next level up: selecting level 1 checks the level
                    // 2 entry, and level 9 checks the level 10 entry.
                    level = i + 2;
                    string str = GetNeedNum(level);
                    // Fields 0 and 2 of the cost string are read as the item id and the needed
                    // count, and the player's count of that item must reach the needed count.
                    int nMitem = XmlHelper.GetIntValue(str, 0);
                    int need = XmlHelper.GetIntValue(str, 2);
                    int own = GamePlayer.Instance.GetItemManager().GetItemCount(nMitem);
                    if (own >= need)
                    {
                        bCanCompose = true;
                    }
                }
            }
        }
        // With no level selected, the select-one warning shows. With levels selected but none
        // affordable, the not-enough-material popup shows. Only otherwise is the manager changed:
        // levels and random flag first, then the on flag.
        if (listLevel.Count > 0)
        {
            if (bCanCompose)
            {
                GamePlayer.Instance.GetFusionManager().SetAutoFusionGemLevel(listLevel, m_togAutoRandom.value);
                GamePlayer.Instance.GetFusionManager().SetAutoFusionGem(true);
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("FusionSelectLeastOneType");
        }
    }

    /// <summary>
    /// Maps a target level from 2 to 10 to its extra-consumption entry and returns null for any
    /// other level. EnsureMaterialCost only asks for 2 to 10, because it passes toggle index plus
    /// 2.
    /// </summary>
    public string GetNeedNum(int level)
    {
        if (level == 2)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption2;
        }
        else if (level == 3)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption3;
        }
        else if (level == 4)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption4;
        }
        else if (level == 5)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption5;
        }
        else if (level == 6)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption6;
        }
        else if (level == 7)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption7;
        }
        else if (level == 8)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption8;
        }
        else if (level == 9)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption9;
        }
        else if (level == 10)
        {
            return CommonDefine.GemstoneDefine.m_ExtraConsumption10;
        }
        return null;
    }

    private void OnBtnAutoClick()                                                            // 最终融合控制方法
    {
        // A version switch chooses between confirming the cost in a material popup, whose callback
        // is EnsureMaterialCost, and running it directly.
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostMaterial))
        {
            GUIManager.Instance.ShowPopView(POP_TYPE.Materail, "Synthesis", EnsureMaterialCost);
        }
        else
        {
            EnsureMaterialCost(null);
        }
    }

    private void OnBtnHideClick()
    {
        // Hiding from the select panel also clears the gem auto flag before the view closes.
        GamePlayer.Instance.GetFusionManager().SetAutoFusionGem(false);
        Hide();
    }
}
