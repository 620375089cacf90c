/*
 * Shows the details of a hero the player has not activated: its head, quality frame and effect,
 * its name in quality colour, and red "NotActive" text. It also lists one row per drop source from
 * the hero's description. Rows are SpecLevelItem objects kept in a pool: they are instantiated
 * from a template under the grid only when the pool is too short, reused otherwise, and hidden
 * when there are fewer sources, after which the grid is repositioned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class NoActivatedHeroSearch
{

	private GameObject m_wgtNoActivatedHeroSearch;

	private UISprite m_sprHeroSoulImage;
	private UISprite m_sprHeroSoulRank;
	private UISprite m_sprHeroSoulEffect;
	private UILabel m_lblHeroSoulName;
	private UILabel m_lblHeroSoulNum;
	private HeroDesc _specHeroDesc;

    /// <summary>
    /// Template row that DataUpdate instantiates; the template itself is never shown or changed
    /// here.
    /// </summary>
    private GameObject m_objSpecLevelItem;
    private UIGrid m_objGrid;    

    /// <summary>
    /// Pool of rows that grows but never shrinks; surplus rows are hidden rather than destroyed.
    /// </summary>
    private List<SpecLevelItem> m_SpecLevelItemList = new List<SpecLevelItem>();

	public NoActivatedHeroSearch(Transform transform)
	{
		m_wgtNoActivatedHeroSearch = transform.gameObject;
		WidgetInit();
	}
	
	private void WidgetInit()
	{
		m_sprHeroSoulImage = UIHelper.GetChild<UISprite>(m_wgtNoActivatedHeroSearch, "Wgt_HeroSoulStoneInfo/Bg_SpecHero/Bg_SpecHero_HeadPortrait");
		m_sprHeroSoulRank = UIHelper.GetChild<UISprite>(m_wgtNoActivatedHeroSearch, "Wgt_HeroSoulStoneInfo/Bg_SpecHero");
		m_sprHeroSoulEffect = UIHelper.GetChild<UISprite>(m_wgtNoActivatedHeroSearch, "Wgt_HeroSoulStoneInfo/Bg_SpecHero/Spr_Effect");

		m_lblHeroSoulName = UIHelper.GetChild<UILabel>(m_wgtNoActivatedHeroSearch, "Wgt_HeroSoulStoneInfo/Lbl_SpecHeroName");
		m_lblHeroSoulNum = UIHelper.GetChild<UILabel>(m_wgtNoActivatedHeroSearch, "Wgt_HeroSoulStoneInfo/Lbl_SoulStoneNum");

        m_objSpecLevelItem = UIHelper.GetChild(m_wgtNoActivatedHeroSearch, "Scroll View/Grid/SpecLevelItem");
        m_objGrid = UIHelper.GetChild<UIGrid>(m_wgtNoActivatedHeroSearch, "Scroll View/Grid");
	}
	
	/// <summary>
	/// Must run after the constructor has bound the widgets; it activates the panel and redraws
	/// everything from specHeroDesc.
	/// </summary>
	public void DataUpdate(HeroDesc specHeroDesc)
	{
		m_wgtNoActivatedHeroSearch.SetActive(true);

            UIHelper.SetHeroHeadSprite(m_sprHeroSoulImage, specHeroDesc.m_resCode);

		m_sprHeroSoulRank.spriteName = UIHelper.GetQualityIcon(specHeroDesc.m_quality);
		UIHelper.SetItemEffect(m_sprHeroSoulEffect, specHeroDesc.m_quality);

		m_lblHeroSoulName.text = specHeroDesc.m_name;
		m_lblHeroSoulName.color = UIHelper.GetQualityColor(specHeroDesc.m_quality);
		m_lblHeroSoulNum.text = DataManager.Instance.LanguageContainer.GetText("NotActive");
		m_lblHeroSoulNum.color = Color.red;
        SpecLevelItem m_SpecLevelItem;
        GameObject item;

        int count = 0;
        count = specHeroDesc.m_dropSource.Length;
        for (int i = 0; i < count; ++i)
        {
            // A new row is created only when index i is beyond the pool. With three sources on the
            // first call, three rows are built; a later call with one source reuses row 0.
            if (m_SpecLevelItemList.Count <= i)
            {
                item = (UnityEngine.Object.Instantiate(m_objSpecLevelItem)) as GameObject;
                // Reparenting keeps the world transform, so the local scale is reset to one
                // afterwards to match the grid's scale.
                item.transform.parent = m_objGrid.transform;
                item.transform.localScale = Vector3.one;
                item.SetActive(true);

                m_SpecLevelItem = new SpecLevelItem(item);
                m_SpecLevelItemList.Add(m_SpecLevelItem);
            }
            else
            {
                m_SpecLevelItemList[i].Show();
            }

            // Each drop source entry holds two integers read by position: field 0 is cast to
            // DropSourceType and field 1 is the value passed with it.
            int dropSource = XmlHelper.GetIntValue(specHeroDesc.m_dropSource[i], 0);

            int dropSourceValue = XmlHelper.GetIntValue(specHeroDesc.m_dropSource[i], 1);

            m_SpecLevelItemList[i].LevelItemUpdate((DropSourceType)dropSource, dropSourceValue);
        }

        // Hides pooled rows past the current count. In the example above, rows 1 and 2 stay in the
        // list but are hidden.
        for (int i = count; i < m_SpecLevelItemList.Count; ++i)
        {
            if (m_SpecLevelItemList[i] != null)
            {
                m_SpecLevelItemList[i].Hide();
            }
        }



        // Repositions the grid after rows are shown or hidden so the visible rows are laid out
        // again.
        m_objGrid.Reposition();
	}
}
