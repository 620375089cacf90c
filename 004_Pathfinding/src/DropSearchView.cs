/*
 * Shows where an item or a piece of equipment can be obtained. While the view is shown it listens
 * for DropSourece_Show, whose payload is a search type and an id, and the matching update method
 * fills the header from that object's data. It then lays out one SpecLevelItem row per source.
 * Rows are cloned from a template when needed, kept in m_nLevelList for reuse, and rows the
 * current search does not use are hidden.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 物品掉落组件
/// </summary>
public class DropSearchView : IView
{

    //物品属性
    UISprite m_sprIcon;
    UILabel m_lblName;
    UISprite m_sprRank;
    UISprite m_sprEffect;
    UILabel m_lblReqvLv;
    //物品归属关卡
    UIScrollView m_scLevel;
    UIGrid m_gridLevel;
    UnityEngine.GameObject m_objLevelTemplate;

    //基础操作
    UIButton m_btnHide;

    /// <summary>
    /// Row pool: it only grows, and rows past those in use are hidden rather than destroyed.
    /// </summary>
    List<SpecLevelItem> m_nLevelList = new List<SpecLevelItem>();
   
    public DropSearchView()
    {

    }

    #region 基础框架函数
    protected override void Init()
    {
        // Shown on layer 2, outside the view stack, with no per-frame update.
        m_Layer = UILayer.Layer2;
        m_IsStack = false;
        NeedUpdate = false;

        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();

        // The listener exists only between OnShow and OnHide, so events sent while the view is
        // hidden are not received.
        AddLogicEventListener(LogicEventType.DropSourece_Show);

    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.DropSourece_Show);

        base.OnHide();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.DropSourece_Show && package.EventObject != null)
        {
            // EventObject[0] is the search type as an int and [1] is the item or equipment id;
            // other search types are ignored.
            DropSearchType searchType = (DropSearchType)(int)package.EventObject[0];
            int id = (int)package.EventObject[1];

            if (searchType == DropSearchType.Equip)
            {
                UpdateEquipDrop(id);
            }
            else if (searchType == DropSearchType.Item)
            {
                UpdateItemDrop(id);
            }
        }
    }
    void WidgetInit()
    {
        m_sprIcon = GetChild<UISprite>("Wgt_Info/Item/Item_Bg/Spr_Image");
        m_sprRank = GetChild<UISprite>("Wgt_Info/Item/Item_Bg/Spr_Image/Spr_Rank");
        m_sprEffect = GetChild<UISprite>("Wgt_Info/Item/Item_Bg/Spr_Image/sprEffect");
        m_lblName = GetChild<UILabel>("Wgt_Info/Item/Lbl_Name");
        m_lblReqvLv = GetChild<UILabel>("Wgt_Info/Item/Lbl_ReqvLv");

        m_scLevel = GetChild<UIScrollView>("Wgt_Info/Scroll View");
        m_gridLevel = GetChild<UIGrid>("Wgt_Info/Scroll View/Grid");
        m_objLevelTemplate = GetChild("Wgt_Info/Scroll View/Grid/SpecLevelItem");

        // The hide button is the Wgt_Info container itself, so a click on it closes the view.
        m_btnHide = GetChild<UIButton>("Wgt_Info");

        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    void OnBtnHideClick()
    {
        Hide();
    }


    #endregion

    void UpdateItemDrop(int itemId)
    {
        // An unknown item id closes the view instead of filling it.
        if (!(DataManager.Instance.ItemDescContainer.ItemDescDic.ContainsKey(itemId)))
        {
            Hide();
            return;
        }

        ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);

        m_lblName.text = itemDesc.m_name;
        m_lblName.color = UIHelper.GetQualityColor(itemDesc.m_color);
        UIHelper.SetItemIcon(m_sprIcon, itemDesc.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(itemDesc.m_color);
        UIHelper.SetItemEffect(m_sprEffect, itemDesc.m_color);
        // Items have no level requirement, so that label is hidden; UpdateEquipDrop shows it
        // again.
        m_lblReqvLv.gameObject.SetActive(false);

        int levelCount = itemDesc.m_dropSource.Length;
        for (int i = 0; i < levelCount; i++)
        {
            // The pool grows by at most one row per pass, which is enough because row i is read
            // only in pass i. With three sources and one pooled row, passes 0 and 1 each add a row
            // and pass 2 adds none. An entry of "0" hides its row; other entries give the source
            // type in field 0 and the level in field 1.
            if (m_nLevelList.Count < levelCount)
            {
                UnityEngine.GameObject obj = CloneTemplate(m_objLevelTemplate);
                SpecLevelItem levelItem = new SpecLevelItem(obj);
                m_nLevelList.Add(levelItem);
            }
            if (itemDesc.m_dropSource[i] != "0")
            {

                int type = XmlHelper.GetIntValue(itemDesc.m_dropSource[i], 0);
                int level = XmlHelper.GetIntValue(itemDesc.m_dropSource[i], 1);
                m_nLevelList[i].LevelItemUpdate((DropSourceType)type, level);
                m_nLevelList[i].Show();
            }
            else
            {
                m_nLevelList[i].Hide();
            }
        }
        // Rows left over from a longer earlier list are hidden.
        for (int i = levelCount; i < m_nLevelList.Count; i++)
        {
            if (m_nLevelList[i] != null)
            {
                m_nLevelList[i].Hide();
            }
        }
        m_gridLevel.Reposition();
        m_scLevel.ResetPosition();

    }

    void UpdateEquipDrop(int equipId)
    {
        if (!(DataManager.Instance.EquipmentsDescContainer.IsExist(equipId)))
        {
            Hide();
            return;
        }
        EquipmentsDesc equipData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);

        m_lblName.text = equipData.m_name;
        m_lblName.color = UIHelper.GetQualityColor(equipData.m_color);
        UIHelper.SetEquipIcon(m_sprIcon, equipData.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(equipData.m_color);
        UIHelper.SetItemEffect(m_sprEffect, equipData.m_color);

        m_lblReqvLv.gameObject.SetActive(true);
        m_lblReqvLv.text = equipData.m_reqLv + DataManager.Instance.LanguageContainer.GetText("Rank");


        List<int> levelList = UIHelper.GetRecentLevel(equipData.m_obtain);
        // levelCount is read again after the -1 is appended, so the loop below reaches that
        // extra entry.
        int levelCount = levelList.Count;
        //装备强化关卡
        if (equipData.m_color >= 2)
        {
            // Equipment of colour 2 or above gets an extra -1 entry, which is shown as the
            // equipment level-up fusion row.
            levelList.Add(-1);
            levelCount = levelList.Count;
        }

        // levelIndex counts only the rows actually shown, so zero entries leave no gap. Example:
        // [0, 100005, -1] fills row 0 as an elite level (100001 or above) and row 1 as the fusion
        // row, and hides every later row.
        int levelIndex = 0;
        for (int i = 0; i < levelCount; i++)
        {
            int level = levelList[i];
            if (level == 0)
            {
                continue;
            }

            if (m_nLevelList.Count < levelCount)
            {
                UnityEngine.GameObject obj = CloneTemplate(m_objLevelTemplate);
                SpecLevelItem levelItem = new SpecLevelItem(obj);
                m_nLevelList.Add(levelItem);
            }

            m_nLevelList[levelIndex].Show();
            if (level < 0)
            {
                m_nLevelList[levelIndex].LevelItemUpdate(DropSourceType.Fusion, (int)FusionType.EquipLvUp);
            }
            else if (level < 100001)
            {
                m_nLevelList[levelIndex].LevelItemUpdate(DropSourceType.NormalLevels, level);
            }
            else
            {
                m_nLevelList[levelIndex].LevelItemUpdate(DropSourceType.EliteLevel, level);
            }
            levelIndex++;
        }
        

        for (int i = levelIndex; i < m_nLevelList.Count; i++)
        {
            if (m_nLevelList[i] != null)
            {
                m_nLevelList[i].Hide();
            }
        }

        m_gridLevel.Reposition();
        m_scLevel.ResetPosition();

    }

}
