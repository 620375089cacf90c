/*
 * Manages one row of treasure-target icons for a single category inside the snatch main view.
 * UpdateData fills a reusable pool of SpecItem wrappers cloned from a template. It also records
 * whether any item is visible and whether any can be fused; the parent reads both flags. Clicking
 * an item reports its id to the parent and moves the selection mask onto that item alone.
 * ShowItem(true) auto-selects the current snatch target if it is visible here, otherwise the first
 * visible item.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnatchMainView_DuoBaoType
{
    /// <summary>
    /// Wraps one cloned icon. m_bIsShow holds the snatch manager's visibility rule, and selection
    /// reuses it so hidden items are not auto-selected.
    /// </summary>
    private class SpecItem
    {
        private GameObject m_objItem;
        private SnatchMainView_DuoBaoType m_parent;
        public int m_nId;
        public ItemIcon m_nItemIcon;
        private GameObject m_objSelectMask;
        private GameObject m_objTip;
        public bool m_bIsShow;
        public SpecItem(GameObject obj,SnatchMainView_DuoBaoType parnet)
        {
            m_objItem = obj;
            m_parent = parnet;
            m_nItemIcon= new ItemIcon(m_objItem,OnBtnItemClick);
            m_objSelectMask = UIHelper.GetChild(m_objItem, "SelsetMask");
            m_objTip = UIHelper.GetChild(m_objItem, "Tip");
        }
        public void UpdateData(DuobaoDesc desc)
        {
            m_objItem.name = desc.m_id.ToString();
            m_nId = desc.m_id;
            m_objItem.SetActive(true);          
            m_nItemIcon.RefreshIcon(desc.m_targetType, desc.m_itemId, desc.m_num, OnBtnItemClick);
            m_bIsShow = GamePlayer.Instance.GetSnatchManager().CheckTargetNeedShow(desc);
            // Only the icon's cached object is toggled. The item object itself stays active even
            // when its icon is hidden.
            m_nItemIcon.cacheObj.SetActive(m_bIsShow);
            // The tip marker shows when the snatch manager reports this target can be fused.
            m_objTip.SetActive(GamePlayer.Instance.GetSnatchManager().CheckItemCanFusion(desc));
        }
        public void HideItem()
        {
            m_objItem.SetActive(false);
            // Clearing m_bIsShow keeps a hidden pooled item out of SelectFirstEnableSelectItem and
            // out of the mask.
            m_bIsShow = false;
            m_objSelectMask.SetActive(false);
        }
        private void OnBtnItemClick(GameObject obj)
        {
            Select();
        }
        /// <summary>
        /// Notifies the parent row of the id first, then moves the mask onto this item.
        /// </summary>
        public void Select()
        {
            m_parent.OnBtnItemClick(m_nId);
            m_parent.ShowSelectMask(this);
        }
        public void ShowSelectMask(bool bShow)
        {
            m_objSelectMask.SetActive(bShow);
        }
    }

    private GameObject m_objWgt;
    private SnatchMainView m_parent;
    private UIGrid m_gridItem;
    private GameObject m_objItemTemplate;

    private DuoBaoDescContainer m_DuoBaoDescContainer;
    private SnatchManager m_SnatchManager;

    /// <summary>
    /// The pool is kept across UpdateData calls and is indexed by the position in idList.
    /// </summary>
    private List<SpecItem> m_nItemList = new List<SpecItem>();
    public bool m_bIsShow;
    public bool m_bIsShowTip;

    public SnatchMainView_DuoBaoType(GameObject obj, SnatchMainView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_gridItem = m_objWgt.GetComponent<UIGrid>();
        m_objItemTemplate = UIHelper.GetChild(m_objWgt, "ItemIcon");
        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
        m_DuoBaoDescContainer = DataManager.Instance.DuoBaoDescContainer;
    }

    public void UpdateData(int type,List<int> idList)
    {
        m_objWgt.name = type.ToString();
        int len = idList.Count;
        // Both flags are reset here and then OR-ed across every valid item below.
        m_bIsShow = false;
        m_bIsShowTip = false;
        for(int i=0;i<len;++i)
        {
            // An id missing from the container is skipped without touching slot i.
            if (!m_DuoBaoDescContainer.IsExist(idList[i]))
            {
                continue;
            }           
            // This is a while loop rather than an if because skipped ids can leave several indices
            // missing. For example, if ids at 0 and 1 are skipped, reaching i = 2 with an empty
            // pool creates three items.
            while (m_nItemList.Count <= i)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objItemTemplate);
                SpecItem item = new SpecItem(obj,this);
                m_nItemList.Add(item);
            }
            DuobaoDesc data = m_DuoBaoDescContainer.GetDuoBaoData(idList[i]);
            m_nItemList[i].UpdateData(data);
            m_bIsShow |= m_nItemList[i].m_bIsShow;
            m_bIsShowTip |= m_SnatchManager.CheckItemCanFusion(data);
        }
        // Pooled items beyond idList.Count are hidden.
        for (int i = len; i < m_nItemList.Count; ++i)
        {
            m_nItemList[i].HideItem();
        }
        // The whole row is hidden when none of its items is visible.
        m_objWgt.SetActive(m_bIsShow);
        m_gridItem.Reposition();
    }

    public void ShowItem(bool bShow)
    {
        m_objWgt.SetActive(bShow);
        if (bShow)
        {
            SelectFirstEnableSelectItem();
        }          
    }
    private void OnBtnItemClick(int id)
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_parent.UpdateSelectData(id);
    }

    /// <summary>
    /// With a nonzero current target that is visible in this row, that item is selected; otherwise
    /// the first visible item is. For example, with visible ids 5 and 7, target 7 selects 7 and
    /// target 9 selects 5. Nothing is selected if no item is visible.
    /// </summary>
    private void SelectFirstEnableSelectItem()
    {
        bool isExist = false;
        int curSnatchTargetId = m_SnatchManager.CurSnatchTargetId;
        if (curSnatchTargetId != 0)
        {
            for (int i = 0;i < m_nItemList.Count;i++)
            {
                if(m_nItemList[i].m_bIsShow && m_nItemList[i].m_nId == curSnatchTargetId)
                {
                    isExist = true;
                }               
            }
        }
        for (int i = 0; i < m_nItemList.Count; i++)
        {
            if (m_nItemList[i].m_bIsShow )              
            {
                if( (!isExist) || 
                    (isExist && m_nItemList[i].m_nId == curSnatchTargetId))
                {
                    m_nItemList[i].Select();
                    break;
                }
            }
        }
    }
    private void ShowSelectMask(SpecItem item)
    {
        int len = m_nItemList.Count;
        for (int i = 0; i < len; ++i)
        {
            m_nItemList[i].ShowSelectMask(m_nItemList[i] == item);
        }
    }
   
}
