/*
 * Lets the player pick equipment colors and one kind, then turns on automatic equipment fusion
 * through the fusion manager. The auto button may first show a material-cost popup, then writes
 * the colors, the kind and the on flag to the manager. When Fusion_Auto_Equip arrives, the view
 * swaps to the Cancel panel if auto mode is on, or hides itself if it is off. Equip_Save and
 * Equip_Save_End turn the collider object off and back on, and OnHide clears the color toggles and
 * drops all three listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompoundAutoView : IView
{
    private GameObject m_pnlSelect;
    private UIToggle m_togWhite;
    private UIToggle m_togGreen;
    private UIToggle m_togBlue;
    private List<UIToggle> m_togKind = new List<UIToggle>();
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
        m_togWhite = this.GetChild<UIToggle>("Select/TogWhite");
        m_togGreen = this.GetChild<UIToggle>("Select/TogGreen");
        m_togBlue = this.GetChild<UIToggle>("Select/TogBlue");
        // Seven kind toggles named Tog_0 to Tog_6 are expected, and a toggle's list index later
        // becomes the kind number.
        for (int i = 0; i < 7; i++)
        {
            m_togKind.Add(this.GetChild<UIToggle>("Select/Grid/Tog_" + i));
        }
        m_btnAuto = this.GetChild<UIButton>("Select/Btn_Auto");
        EventDelegate.Add(m_btnAuto.onClick, OnBtnAutoClick);
        m_btnHide = this.GetChild<UIButton>("Select");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_pnlCancel = GetChild("Cancel");
        m_btnCancel = this.GetChild<UIButton>("Cancel/Btn_Cancel");
        m_objCollider = GetChild("Cancel/Collider");
        EventDelegate.Add(m_btnCancel.onClick, OnBtnCancelClick);
    }

    protected override void OnShow()
    {
        m_pnlSelect.SetActive(true);
        m_pnlCancel.SetActive(false);

        // Listeners are added on each show and removed in OnHide, so the view reacts only while it
        // is visible.
        AddLogicEventListener(LogicEventType.Fusion_Auto_Equip);
        AddLogicEventListener(LogicEventType.Equip_Save);
        AddLogicEventListener(LogicEventType.Equip_Save_End);
    }

    protected override void OnHide()
    {
        m_togWhite.value = false;
        m_togGreen.value = false;
        m_togBlue.value = false;

        RemoveLogicEventListener(LogicEventType.Fusion_Auto_Equip);
        RemoveLogicEventListener(LogicEventType.Equip_Save);
        RemoveLogicEventListener(LogicEventType.Equip_Save_End);

        base.OnHide();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Fusion_Auto_Equip)
        {
            // The manager's flag decides the panel: while auto fusion is on, the selection panel
            // gives way to the cancel panel with its collider shown.
            if (GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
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
        else if (package.EventType == LogicEventType.Equip_Save)
        {
            m_objCollider.SetActive(false);
        }
        else if (package.EventType == LogicEventType.Equip_Save_End)
        {
            m_objCollider.SetActive(true);
        }
    }

    // 中止自动融合
    private void OnBtnCancelClick()
    {
        // The auto flag is cleared before hiding, because the compound view's auto loop returns
        // early once the flag is off.
        GamePlayer.Instance.GetFusionManager().SetAutoFusionEquip(false);
        Hide();
    }

    /// <summary>
    /// Runs either as the popup's confirm callback or directly with null, and it never reads args.
    /// </summary>
    private void EnsureMaterialCost(params object[] args)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        List<int> listColor = new List<int>();
        // Color codes are 0 white, 1 green and 2 blue, so white and blue checked gives [0, 2].
        if (m_togWhite.value) listColor.Add(0);
        if (m_togGreen.value) listColor.Add(1);
        if (m_togBlue.value) listColor.Add(2);

        int nKind = 0;
        // If several kind toggles are on, the highest index wins because later matches overwrite
        // nKind; with none checked the kind stays 0.
        for (int i = 0; i < 7; i++)
        {
            if (m_togKind[i].value)
            {
                nKind = i;
            }
        }

        // At least one color is required, and with none only the warning popup shows. Color and
        // kind are set before the on flag, so both are in place when auto mode starts.
        if (listColor.Count > 0)
        {
            GamePlayer.Instance.GetFusionManager().SetAutoFusionEquipColor(listColor);
            GamePlayer.Instance.GetFusionManager().SetAutoFusionEquipKind(nKind);
            GamePlayer.Instance.GetFusionManager().SetAutoFusionEquip(true);
        }
        else
        {
            GUIManager.Instance.ShowPopView("FusionSelectLeastOneType");
        }
    }

    private void OnBtnAutoClick()
    {
        // With the cost-tip version switch open, the player confirms the cost in a popup whose
        // callback is EnsureMaterialCost; otherwise it runs at once.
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
        Hide();
    }
}
