/*
 * Builds one collapsible category of the forge panel: a title button plus a grid of material
 * cells, one cell for each entry of a FusionTypeDesc. UpdateData reuses cells by their child order
 * under the grid and clones the template only when more cells are needed. It hides the extra cells
 * and shows the title tip if any filled cell reports m_bEnableFusion. Expanding and collapsing run
 * the container's scale and alpha tweens, tracked by m_bNeedPlay. Play forces the expanded state,
 * and Reset snaps the container to a collapsed look without tweening. Clicking a cell asks the
 * parent ForgeCompoundWgt to show that kind and item.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecForgeKind
{
    private GameObject m_objItem;
    private ForgeCompoundWgt m_wgtParent;
    private Dictionary<GameObject, SpecMeterialItem> m_materilList;
    private GameObject m_objTemplate;
    private UILabel m_lblKineName;
    public UIButton m_btnTitle;
    private GameObject m_objTip;
    private GameObject m_objSelect;
    private UIGrid m_Grid;
    private GameObject m_objContainer;
    private TweenScale m_TweenScale;
    private TweenAlpha m_TweenAlpha;
    /// <summary>
    /// Treated as "expanded": OnTog collapses when it is true and expands when it is false; Play
    /// sets it true and Reset sets it false.
    /// </summary>
    private bool m_bNeedPlay = true;
    public int m_nKindName;
    public SpecForgeKind(GameObject obj, ForgeCompoundWgt wgt)
    {
        m_objItem = obj;
        m_wgtParent = wgt;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_materilList = new Dictionary<GameObject, SpecMeterialItem>();
        m_objTemplate = UIHelper.GetChild(m_objItem, "Container/Item");
        m_lblKineName = UIHelper.GetChild<UILabel>(m_objItem, "Title/Lbl_KineName");
        m_objTip = UIHelper.GetChild(m_objItem, "Title/Spr_Tip");
        m_objSelect = UIHelper.GetChild(m_objItem, "Title/Spr_Select");
        m_btnTitle = UIHelper.GetChild<UIButton>(m_objItem, "Title");
        EventDelegate.Add(m_btnTitle.onClick, OnTog);
        m_Grid = UIHelper.GetChild<UIGrid>(m_objItem, "Container/Grid");
        m_objContainer = UIHelper.GetChild(m_objItem, "Container");
        m_TweenScale = m_objContainer.GetComponent<TweenScale>();
        // updateTable lets the scale tween keep the enclosing table laid out while the container
        // grows or shrinks.
        m_TweenScale.updateTable = true;
        m_TweenAlpha = m_objContainer.GetComponent<TweenAlpha>();
    }

    public void UpdateData(FusionTypeDesc desc)
    {
        m_nKindName = desc.m_kindId;
        m_lblKineName.text = desc.m_kindName;
        m_objItem.SetActive(true);
        int nItemCount = desc.m_itemId.Length;
        int index = 0;
        bool bEnableFusion = false;
        foreach (KeyValuePair<int, int> pair in desc.m_itemId)
        {

            int nItemKind = desc.m_kindId;
            int nItemID = pair.Key;
            int nItemType = pair.Value;

            //不够的地方需要先克隆一个
            if (index >= m_materilList.Count)
            {
                // The clone first copies the template's local position and scale beside it, then
                // moves under the grid. It is named after the first item id that used it, and the
                // name is not changed when the cell is reused.
                GameObject newObj = Object.Instantiate(m_objTemplate) as GameObject;
                newObj.transform.parent = m_objTemplate.transform.parent;
                newObj.transform.localPosition = m_objTemplate.transform.localPosition;
                newObj.transform.localScale = m_objTemplate.transform.localScale;
                newObj.name = nItemID.ToString();
                newObj.transform.parent = m_Grid.transform;
                SpecMeterialItem newItem = new SpecMeterialItem(newObj, this);
                m_materilList.Add(newObj, newItem);
            }

            // Cells are addressed by child index under the grid. This works because the template
            // sits under Container, not the grid, so the grid holds only clones in creation order.
            SpecMeterialItem seletItem = m_materilList[m_Grid.transform.GetChild(index).gameObject];
            seletItem.UpdateData(nItemKind, nItemID, nItemType);
            // The tip turns on if any cell can fuse; fusion counts 0, 2, 0 give true.
            bEnableFusion = bEnableFusion || seletItem.m_bEnableFusion;
            index++;
        }

        // Cells left over from an earlier, longer kind are hidden, which also clears their fusion
        // flag, so they cannot keep the tip lit.
        for (int i = nItemCount; i < m_materilList.Count; i++ )
        {
            m_materilList[m_Grid.transform.GetChild(i).gameObject].HideWgt();
        }
        m_objTip.SetActive(bEnableFusion);

        m_Grid.repositionNow = true;
    }

    public void OnTog()
    {
        // A click while expanded collapses the list and plays the click sound; the next click
        // expands it again without a sound.
        if (m_bNeedPlay)
        {
            m_TweenScale.PlayReverse();
            m_TweenAlpha.PlayReverse();
            m_objSelect.SetActive(false);
            AudioManager.Instance.Play2DSound("Sound_130026");
            m_bNeedPlay = false;
        }
        else
        {
            m_TweenScale.PlayForward();
            m_TweenAlpha.PlayForward();
            m_objSelect.SetActive(true);
            m_bNeedPlay = true;
        }
    }

    public void Play()
    {
        m_bNeedPlay = true;
        m_TweenScale.PlayForward();
        m_TweenAlpha.PlayForward();
        m_objSelect.SetActive(true);
    }
    public void HideWgt()
    {
        m_objItem.SetActive(false);
    }

    public void Reset()
    {
        m_bNeedPlay = false;
        m_objSelect.SetActive(false);
        // Sets the collapsed look directly, with Y scale 0 and container alpha 0.01, instead of
        // running the tweens.
        m_objContainer.transform.localScale = new Vector3(1, 0, 1);
        m_objContainer.GetComponent<UIWidget>().alpha = 0.01f;
    }

    /// <summary>
    /// Cell for one material in a forge category: it shows the equipment or item data and how many
    /// fusions the data container reports as possible.
    /// </summary>
    public class SpecMeterialItem
    {

        private GameObject m_obj;
        private SpecForgeKind m_MaterilKind;
        private UISprite m_sprGem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblNum;
        private UILabel m_lblName;
        private UIButton m_btnItem;
        private GameObject m_objSoulTip;

        private ItemDesc m_curItem = null;
        private EquipmentsDesc m_curEquip = null;
        public int m_curItemId;
        public int m_curKindId;

        public bool m_bEnableFusion = false;

        public SpecMeterialItem(GameObject obj, SpecForgeKind wgt)
        {
            m_obj = obj;
            m_MaterilKind = wgt;
            WidgetInit();
        }

        private void WidgetInit()
        {
            m_btnItem = m_obj.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
            m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
            m_lblNum = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Num");
            m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
            m_objSoulTip = UIHelper.GetChild(m_obj, "Spr_Gem/Spr_SoulTip");
        }

        public void UpdateData(int kindId, int id, int type)
        {
            m_curItemId = id;
            m_curKindId = kindId;
            ShowWgt();
            // Type 1 reads the equipment table and type 2 the item table. With any other type only
            // the ids change, and the cell keeps its previous icon, name and m_bEnableFusion.
            if (type == 1)
            {
                EquipmentsDesc desc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(id);
                m_curEquip = desc;
                m_curItem = null;
                m_obj.SetActive(true);
                UIHelper.SetEquipIcon(m_sprGem, m_curEquip.m_resCode);
                UIHelper.SetItemEffect(m_sprEffect, m_curEquip.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curEquip.m_color);
                m_lblName.text = m_curEquip.m_name;
                m_lblName.color = UIHelper.GetQualityColor(m_curEquip.m_color);
                m_objSoulTip.SetActive(false);
                // A zero count leaves the label empty and marks the cell as not fusible; a count
                // of 3 shows the EnableFusionNum text with 3 and sets m_bEnableFusion.
                int fusionCount = DataManager.Instance.FusionDescContainer.GetEnableFusionCount(kindId, id);
                if (fusionCount != 0)
                {
                    m_lblNum.text = UIHelper.GetReplaceText("EnableFusionNum", fusionCount);
                }
                else
                    m_lblNum.text = string.Empty;
                m_bEnableFusion = !(fusionCount == 0);
                m_lblNum.color = Color.green;
            }
            else if (type == 2)
            {
                ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(id);
                m_curItem = desc;
                m_curEquip = null;
                m_obj.SetActive(true);
                // Items with main type 2 or id 1 take the soul icon path and show the soul tip;
                // all others use the normal item icon.
                if (m_curItem.m_mainType != 2 && m_curItem.m_id != 1)
                {
                    UIHelper.SetItemIcon(m_sprGem, m_curItem.m_resCode);
                    m_objSoulTip.SetActive(false);
                }
                else
                { //灵魂碎片.
                    UIHelper.SetSoulIcon(m_sprGem, m_curItem.m_resCode);
                    m_objSoulTip.SetActive(true);
                }
                UIHelper.SetItemEffect(m_sprEffect, m_curItem.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curItem.m_color);
                m_lblName.text = m_curItem.m_name;
                m_lblName.color = UIHelper.GetQualityColor(m_curItem.m_color);
                int fusionCount = DataManager.Instance.FusionDescContainer.GetEnableFusionCount(kindId, id);
                if (fusionCount != 0)
                {
                    m_lblNum.text = UIHelper.GetReplaceText("EnableFusionNum", fusionCount);
                }
                else
                    m_lblNum.text = string.Empty;
                m_bEnableFusion = !(fusionCount == 0);
                m_lblNum.color = Color.green;
            }
        }

        private void ShowWgt()
        {
            m_obj.SetActive(true);
        }
        public void HideWgt()
        {
            m_obj.SetActive(false);
            m_bEnableFusion = false;
        }



        private void OnBtnItemClick()
        {
            // The nested class reaches the parent widget through the enclosing category's private
            // field.
            m_MaterilKind.m_wgtParent.ShowTarget(m_curKindId, m_curItemId);
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
    }
}
