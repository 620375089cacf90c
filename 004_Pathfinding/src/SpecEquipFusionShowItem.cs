/*
 * Shows one equipment entry of the material grid and turns clicks on its toggle into select or
 * deselect calls on the SpecEquipFusionItem it displays. UpdateData must run before the first
 * click, because the click handler uses the bound item. Every label, sprite and the toggle state
 * come from that item and its Equip.
 */
using UnityEngine;

/// <summary>
/// 材料矩阵里的item
/// </summary>
public class SpecEquipFusionShowItem
{
    public GameObject m_obj;
    private SpecEquipFusionItem m_curItem;
    private UIToggle m_togEquip;
    private UISprite m_sprEquip;
    private UISprite m_sprRank;
    private UISprite m_sprEffect;
    private UILabel m_lblItenLv;
    private UILabel m_lblReqvLv;
    private UILabel m_lblName;
    private UILabel m_lblFightValue;

    public SpecEquipFusionShowItem(GameObject obj)
    {
        m_obj = obj;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_togEquip = m_obj.GetComponent<UIToggle>();
        // The handler passes the toggle's current value on as the new selection state.
        UIEventListener.Get(m_obj).onClick = OnBtnItemClick;
        m_sprEquip = UIHelper.GetChild<UISprite>(m_obj, "Equip/Spr_Equip");
        m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Equip/Spr_Rank");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Equip/Spr_Effect");
        m_lblItenLv = UIHelper.GetChild<UILabel>(m_obj, "Wgt_Info/Lbl_IntenLv");
        m_lblReqvLv = UIHelper.GetChild<UILabel>(m_obj, "Wgt_Info/Lbl_ReqvLv");
        m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Wgt_Info/Lbl_Name");
        m_lblFightValue = UIHelper.GetChild<UILabel>(m_obj, "Wgt_Info/Lbl_FightValue");
    }

    public void UpdateData(SpecEquipFusionItem item)
    {
        m_curItem = item;
        // m_curEquip is used without a null check, so only filled items may be passed.
        Equip newEquip = item.m_curEquip;
        m_obj.SetActive(true);
        UIHelper.SetEquipIcon(m_sprEquip, newEquip.BaseData.m_resCode);
        UIHelper.SetItemEffect(m_sprEffect, newEquip.BaseData.m_color);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(newEquip.BaseData.m_color);
        UIHelper.GetEquipPrefixName(m_lblName, newEquip);
        m_lblReqvLv.text = string.Format("{0}{1}", newEquip.BaseData.m_reqLv, DataManager.Instance.LanguageContainer.GetText("Rank"));
        // A positive level shows as "+N": IntenLv 3 gives "+3", and 0 gives an empty label.
        if(newEquip.IntenLv>0)
            m_lblItenLv.text = string.Format("+{0}", newEquip.IntenLv);
        else
            m_lblItenLv.text = string.Empty;
        m_lblFightValue.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("FightValue"), newEquip.FightValue);
        m_lblItenLv.UpdateAnchors();

        // Setting the toggle from the item keeps a reused cell from showing the previous item's
        // checked state.
        m_togEquip.value = item.m_bIsSelected;
    }

    private void ShowWgt()
    {
        m_obj.SetActive(true);
    }
    public void HideWgt()
    {
        m_obj.SetActive(false);
    }
    private void OnBtnItemClick(GameObject obj)
    {
        m_curItem.OnBtnItemClick(m_togEquip.value);
    }
}
