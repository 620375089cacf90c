/*
 * Builds one collapsible category panel of a material compound screen. A title button toggles
 * scale and alpha tweens on a container, and a grid below it holds item cells cloned from a
 * template. UpdateData fills the cells from a FusionTypeDesc, adding pooled cells when there are
 * too few and hiding any left over. It shows the title tip when a visible cell reports a nonzero
 * fusion count. Each nested SpecMeterialItem looks up its id in equipment, item or hero data by a
 * type code, and when clicked it passes its kind and id to the owning MaterialCompoundWgt.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public class SpecMaterialKind
{
    private GameObject m_objItem;
    private MaterialCompoundWgt m_wgtParent;
    /// <summary>
    /// Pooled cells, keyed by their cloned GameObject. Lookups go through m_Grid child indices, so
    /// the grid's children must be exactly these cells, in the order they were created.
    /// </summary>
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
    /// Holds the kind id from the last UpdateData call, not a name.
    /// </summary>
    public int m_nKindName;
    /// <summary>
    /// Toggle state for OnTog: when true, the next click collapses the container; when false, it
    /// expands it.
    /// </summary>
    private bool m_bNeedPlay = true;
    public SpecMaterialKind(GameObject obj, MaterialCompoundWgt wgt)
    {
        this.m_objItem = obj;
        this.m_wgtParent = wgt;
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
        // Lets NGUI re-lay out an enclosing UITable while the container's scale animates.
        m_TweenScale.updateTable = true;
        m_TweenAlpha = m_objContainer.GetComponent<TweenAlpha>();
    }

    public void UpdateData(FusionTypeDesc desc)
    {
        m_nKindName = desc.m_kindId;
        m_lblKineName.text = desc.m_kindName;
        m_objItem.SetActive(true);
        // The entry count, used after the loop to hide pooled cells beyond the entries actually
        // filled.
        int length = desc.m_itemId.Length;
        int index = 0;
        bool bTip = false;
        foreach (KeyValuePair<int,int> item in desc.m_itemId)
        {
            int kindId = desc.m_kindId;
            int id= item.Key;
            int type= item.Value;

            
            // The pool only grows. For example, with 3 cells and 5 entries, new cells are created
            // at indices 3 and 4. With 5 cells and 3 entries, nothing is created and cells 3 and 4
            // are hidden below.
            if (index >= m_materilList.Count)
            {
                GameObject objInstantiate = UnityEngine.Object.Instantiate(m_objTemplate) as GameObject;
                objInstantiate.transform.parent = m_objTemplate.transform.parent;
                objInstantiate.transform.localPosition = m_objTemplate.transform.localPosition;
                objInstantiate.transform.localScale = m_objTemplate.transform.localScale;
                objInstantiate.name = id.ToString();
                // Reparenting under the grid makes the clone a grid child, so GetChild(index) can
                // find it. The final repositionNow lays it out.
                objInstantiate.transform.parent = m_Grid.transform;
                SpecMeterialItem wgt = new SpecMeterialItem(objInstantiate, this);
                m_materilList.Add(objInstantiate, wgt);
            }

            // Child index and loop index must line up, because the dictionary is reached only
            // through the grid's child order.
            SpecMeterialItem itemWgt = m_materilList[m_Grid.transform.GetChild(index).gameObject];
            itemWgt.UpdateData(kindId,id, type);
            // The OR keeps the tip on once any cell reports that fusion is possible.
            bTip = bTip | itemWgt.m_bEnableFusion;
            index++;
        }

        // Cells past the current entry count are hidden rather than destroyed, so a later, longer
        // list can reuse them.
        for (int i = length; i < m_materilList.Count; ++i)
        {
            SpecMeterialItem everyWgt = m_materilList[m_Grid.transform.GetChild(i).gameObject];
            everyWgt.HideWgt();
        }


        m_objTip.SetActive(bTip);
        // Asks the UIGrid to re-lay out its children on its next update, after cells were shown or
        // hidden.
        m_Grid.repositionNow = true;
    }

   

    /// <summary>
    /// Flips between collapsing the container with reverse tweens (plus the selection sprite off
    /// and a sound) and expanding it with forward tweens (selection on).
    /// </summary>
    public void OnTog()
    {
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

    /// <summary>
    /// Forces the expanded state without a sound, and leaves the toggle so the next click
    /// collapses.
    /// </summary>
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


    /// <summary>
    /// Collapses instantly with no tween by flattening the Y scale and nearly hiding the alpha.
    /// Setting m_bNeedPlay to false makes the next OnTog expand.
    /// </summary>
    public void Reset()
    {
        m_bNeedPlay = false;
        m_objSelect.SetActive(false);
        m_objContainer.transform.localScale = new Vector3(1, 0, 1);
        m_objContainer.GetComponent<UIWidget>().alpha = 0.01f;
    }



    /// <summary>
    /// One material cell inside a category. It is filled by UpdateData and reports m_bEnableFusion
    /// back to its SpecMaterialKind.
    /// </summary>
    public class SpecMeterialItem
    {
        private GameObject m_obj;
        private SpecMaterialKind m_MaterilKind;
        private UISprite m_sprGem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;

        private UILabel m_lblNum;
        private UILabel m_lblName;

        private UIButton m_btnItem;
        private GameObject m_objSoulTip;


        /// <summary>
        /// A fragment overlay cloned from the rank sprite. It is shown only for items whose
        /// resource code carries a fragment part.
        /// </summary>
        UISprite sprFragment;


        private ItemDesc m_curItem;
        private EquipmentsDesc m_curEquip;
        public int m_curItemId;
        public int m_curKindId;


        // 是否用来触发提示
        public bool m_bEnableFusion = false;

        public SpecMeterialItem(GameObject obj,SpecMaterialKind wgt)
        {
            this.m_obj = obj;
            this.m_MaterilKind = wgt;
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


            // The clone is sized to the gem sprite and drawn one depth above it, so the fragment
            // image sits over the icon.
            GameObject sprTemplate = UIHelper.CloneTemplate(m_sprRank.gameObject);
            sprTemplate.name = "sprFragment";
            sprFragment = sprTemplate.GetComponent<UISprite>();
            sprFragment.width = m_sprGem.width;
            sprFragment.height = m_sprGem.height;

            sprFragment.depth = m_sprGem.depth + 1;
            sprFragment.MakePixelPerfect();
        }


        /// <summary>
        /// 更新数据  type 1, 2 ,表示数据类型(Equp ,Item)
        /// </summary>
        public void UpdateData(int kindId,int id, int type)
        {
            m_curItemId = id;
            m_curKindId = kindId;

            // The fragment is hidden first, so a reused cell does not keep an overlay from its
            // previous data. Only the item branch turns it back on.
            sprFragment.gameObject.SetActive(false);
            ShowWgt();

            // Type 1 is equipment, 2 is an item and 7 is a hero. For any other value, only the ids
            // are updated and the cell is shown; the icon, labels and m_bEnableFusion keep their
            // previous values.
            if (type == 1)
            {
                EquipmentsDesc needEquip = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(id);
                m_curEquip = needEquip;
                m_curItem = null;
                m_obj.SetActive(true);

                UIHelper.SetEquipIcon(m_sprGem, m_curEquip.m_resCode);
                UIHelper.SetItemEffect(m_sprEffect, m_curEquip.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curEquip.m_color);

                m_lblName.text = m_curEquip.m_name;
                m_lblName.color = UIHelper.GetQualityColor(m_curEquip.m_color);


                m_objSoulTip.SetActive(false);



                // 改变拥有的数量
                int nCotnet = DataManager.Instance.FusionDescContainer.GetEnableFusionCount(kindId,id);
                // A zero count clears the label, and m_bEnableFusion is set false below. Any
                // nonzero count is shown in green and lets this cell light the category tip.
                if (nCotnet != 0)
                {
                    m_lblNum.text = UIHelper.GetReplaceText("EnableFusionNum", nCotnet);
                }else
                {
                    m_lblNum.text = string.Empty;
                }

                m_bEnableFusion = (nCotnet == 0) ? false : true;

                m_lblNum.color = Color.green;
                
            }
            else if (type == 2)
            {

                ItemDesc needItem = DataManager.Instance.ItemDescContainer.GetItemData(id);
                // A code with no '#' is used whole as the icon. Otherwise part 1 is the icon and
                // part 2 is the fragment sprite; for example, "a#b#c" gives icon "b" and fragment
                // "c".
                string[] strIconId = needItem.m_resCode.Split('#');

                
                m_curItem = needItem;
                m_curEquip = null;
                m_obj.SetActive(true);

                string icon = string.Empty;

                if (strIconId.Length == 1)
                {
                    icon = needItem.m_resCode;
                }
                else
                {
                    icon = strIconId[1];
                }


                // Items with main type 2, or the item with id 1, use the soul icon and show the
                // soul tip. All other items use the normal item icon.
                if (needItem.m_mainType != 2 && m_curItem.m_id != 1)
                {
                    UIHelper.SetItemIcon(m_sprGem, icon);
                    m_objSoulTip.SetActive(false);
                }
                else
                {
                    UIHelper.SetSoulIcon(m_sprGem, icon);
                    m_objSoulTip.SetActive(true);
                }


                UIHelper.SetItemEffect(m_sprEffect, m_curItem.m_color);
                // 显示碎片
                if (strIconId.Length != 1)
                {
                    // 设置碎片显示
                    UIHelper.SetItemIcon(sprFragment, strIconId[2]);
                    sprFragment.gameObject.SetActive(true);
                }
                m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curItem.m_color);

                m_lblName.text = m_curItem.m_name;
                m_lblName.color = UIHelper.GetQualityColor(m_curItem.m_color);


                // 改变拥有的数量
                int nCotnet = DataManager.Instance.FusionDescContainer.GetEnableFusionCount(kindId, id);
                if (nCotnet != 0)
                {
                    m_lblNum.text = UIHelper.GetReplaceText("EnableFusionNum", nCotnet);
                }
                else
                {
                    m_lblNum.text = string.Empty;
                }

                m_bEnableFusion = (nCotnet == 0) ? false : true;

                m_lblNum.color = Color.green;

            }
            else if (type == 7)
            {


                // Hero entries never set m_bEnableFusion, so they never light the category tip.
                HeroDesc needData = DataManager.Instance.HeroDesContainer.GetData(id);

                m_curEquip = null;
                m_curItem = null;
                m_obj.SetActive(true);

                UIHelper.SetHeroHeadSprite(m_sprGem, needData.m_resCode);

                UIHelper.GetHeroBgIcon(needData.m_quality);


                m_sprRank.spriteName = UIHelper.GetQualityIcon(needData.m_quality);
                m_lblName.text = needData.m_name;
                m_lblName.color = UIHelper.GetQualityColor(needData.m_quality);
                m_lblNum.text = string.Empty;
                m_bEnableFusion = false;


                m_objSoulTip.SetActive(false);
                
            }
            
        }


        //显示条目
        private void ShowWgt()
        {
            m_obj.SetActive(true);
        }
        //隐藏条目
        public void HideWgt()
        {
            m_obj.SetActive(false);
            // 确保用来触发提示触发失败
            m_bEnableFusion = false;
        }



        private void OnBtnItemClick()
        {
            // m_wgtParent is private to SpecMaterialKind but reachable from this nested class. The
            // click forwards the kind and item id stored by the last UpdateData call.
            m_MaterilKind.m_wgtParent.ShowTarget(m_curKindId, m_curItemId);
    
            AudioManager.Instance.Play2DSound("Sound_130026");            
        }



    }
}
