/*
 * Holds the state of one equipment entry in the fusion material list and reports selection changes
 * to the owning EquipCompoundWgt by the equipment's Uid. UpdateData fills the entry and clears its
 * selection, while Reset empties it.
 */
using UnityEngine;

/// <summary>
/// 材料List里的Item.
/// </summary>
public class SpecEquipFusionItem
{
    private EquipCompoundWgt m_EquipCompoundWgt;
    public Equip m_curEquip = null;
    public int m_curQuality;
    public int m_curKind;
    public long m_curUid;
    public bool m_bIsUsed = false;
    public bool m_bIsSelected = false;
    public SpecEquipFusionItem(EquipCompoundWgt wgt)
    {
        m_EquipCompoundWgt = wgt;
    }

    public void UpdateData(Equip equip)
    {
        m_curEquip = equip;
        m_curQuality = equip.BaseData.m_color;
        m_curKind = equip.BaseData.m_kind;
        m_bIsUsed = true;
        m_bIsSelected = false;
    }

    public void Refresh()
    {
        m_bIsSelected = false;
        ShowWgt();
    }

    public void Select()
    {
        // A second Select, or a Select on an empty entry, does nothing, so OnAddMaterial runs at
        // most once per selection.
        if (m_bIsSelected || m_curEquip == null)
            return;
        m_bIsSelected = true;
        m_EquipCompoundWgt.OnAddMaterial(this.m_curEquip.Uid, this);
    }

    public void RefreshWgt()
    {
        if (m_curEquip == null || !m_bIsUsed)
            return;

        ShowWgt();
    }

    private void ShowWgt()
    {
        m_bIsUsed = true;
    }

    public void HideWgt()
    {
    }

    public void Reset()
    {
        m_curEquip = null;
        // Reset leaves m_curKind, m_curUid and m_bIsSelected unchanged.
        m_curQuality = -1;
        m_bIsUsed = false;
    }

    /// <summary>
    /// m_curEquip must be set here; the new toggle value picks between adding and removing the
    /// material.
    /// </summary>
    public void OnBtnItemClick(bool bSelect)
    {
        if (bSelect)
        {
            m_bIsSelected = bSelect;
            //第一次点击当前材料选择
            m_EquipCompoundWgt.OnAddMaterial(m_curEquip.Uid, this);
        }
        else
        {
            m_bIsSelected = bSelect;
            m_EquipCompoundWgt.OnSubMaterial(m_curEquip.Uid, this);
        }
    }
}
