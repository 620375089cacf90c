/*
 * Fills a hero share card with the hero's picture, name, skills, the player's name and power, and
 * a five-axis radar graph of the hero's stats. The constructor looks up all widgets once, and
 * ShowHeroShare then refills them for a given hero id. Radar graphs are cloned from a template and
 * cached per hero id, so returning to a hero reactivates its clone instead of building a new one.
 * The share button hands control to the parent ShareView, and the back sprite closes the whole
 * view through the parent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class HeroShare
{
	/// <summary>
	/// Root of the card; every widget path below is resolved relative to it.
	/// </summary>
	private GameObject m_objWgt;
	private ShareView m_parent;
	
	private UIButton m_shareHero;
	
	private UITexture m_texHero;
	private UITexture m_texHeroBg;
	private UILabel m_heroName;
	/// <summary>
	/// Fixed at three skill slots; WidgetInit binds exactly three, and ShowHeroShare blanks
	/// whichever slots the hero's skills leave unused.
	/// </summary>
	private UISprite[] m_sprHeroKill = new UISprite[3];
	private UILabel[] m_lblHeroSkillName = new UILabel[3];
	private RadarGraph m_RadarGraph;
	private GameObject m_objRadarGraph;

	private UILabel m_lblPlayerName;
	private UILabel m_lblPlayerFightValue;

    private List<Hero> m_ActivatedHeroList = new List<Hero>();
    /// <summary>
    /// Maps a hero id to its cloned radar graph object so the stats are computed only the first
    /// time that hero is shown.
    /// </summary>
    private Dictionary<int, GameObject> m_HeroList = new Dictionary<int, GameObject>();

	public HeroShare(GameObject obj, ShareView parent)
	{
		m_objWgt = obj;
		m_parent = parent;
		WidgetInit();
	}

	private void WidgetInit()
	{
		m_texHero = UIHelper.GetChild<UITexture>(m_objWgt, "Info/Tex_Hero");
		// A material is created once per card; ShowHeroShare swaps its main and mask textures on
		// every call rather than creating new materials.
		Material heroMat = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
		
		
		m_heroName = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Bg/LabelHeroName");

		m_texHero.material = heroMat;
		for (int i = 0; i < 3; ++i)
		{
			m_sprHeroKill[i] = UIHelper.GetChild<UISprite>(m_objWgt, string.Format("Info/Bg/Skill/Skill{0}/SkillIcon", i));
			m_lblHeroSkillName[i] = UIHelper.GetChild<UILabel>(m_objWgt, string.Format("Info/Bg/Skill/Skill{0}/SkillName", i));
		}

		m_objRadarGraph = UIHelper.GetChild(m_objWgt, string.Format("Info/Bg/RadarGraphBk/Attr"));

		m_shareHero = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Bg/Btn_Share");
		// Clicking share runs OnShowShare, which hides the button before the parent opens its
		// share panel.
		EventDelegate.Add(m_shareHero.onClick, OnShowShare);

		UISprite spr = UIHelper.GetChild<UISprite>(m_objWgt, "Info/back");
		UIEventListener.Get(spr.gameObject).onClick += Close;

		m_lblPlayerName = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_PlayerName");
		m_lblPlayerFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_FightValue");
	}
	
	/// <summary>
	/// Shows the card for one hero id: it hides old radar graphs, fills the picture, name and
	/// skills, refreshes the activated-hero list, then shows or builds this hero's radar graph.
	/// </summary>
	public void ShowHeroShare(int heroId)
	{
		int i = 0;
		m_objWgt.SetActive(true);

        // Hides every cached radar clone first so that only the current hero's graph ends up
        // visible.
        foreach( int key in  m_HeroList.Keys)
	    {
            m_HeroList[key].SetActive(false);
        }
		
		// Turns the share button back on, since OnShowShare hid it the last time the card was
		// shared.
		m_shareHero.gameObject.SetActive(true);
		
			HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(heroId);
			Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(desc.m_tempId);


			m_texHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(desc.m_cardCode);

			Material heroMat = m_texHero.material;
			
			// The mask uses the card code with "_alpha" appended, so a card code "c01" loads
			// "c01_alpha" as _MaskTex on the shared material.
			heroMat.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(desc.m_cardCode + "_alpha"));
		

			// The owned Hero, looked up by the description's template id, supplies the rank that
			// goes into the name prefix.
			m_heroName.text = UIHelper.GetHeroPrefixName(desc.m_name, hero.Rank);
			m_heroName.color = UIHelper.GetQualityColor(desc.m_quality);

			m_lblPlayerName.text =  GamePlayer.Instance.Name;
			m_lblPlayerFightValue.text = GamePlayer.Instance.FightPveValue.ToString() ;
		
		foreach (var pair in desc.m_skill)
		{
			// Skill descriptions are fetched at level 10 and written into slots in the order
			// desc.m_skill enumerates them.
			SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(pair.Key, 10);
                UIHelper.SetSkillIcon(m_sprHeroKill[i], skillDesc.m_strIcon);
                m_lblHeroSkillName[i].text = skillDesc.m_strName;
                i++;
		}
		
		// Clears the slots after the last filled one; with two skills, i is 2 here and only slot 2
		// is blanked.
		for (; i < m_sprHeroKill.Length; ++i)
		{
			m_sprHeroKill[i].spriteName = string.Empty;
			m_lblHeroSkillName[i].text = string.Empty;
		}

		InitAllActivatedHeroData();

        if (m_HeroList.Count <= m_ActivatedHeroList.Count)
	    {
            if (m_HeroList.ContainsKey(heroId))
            {
                 m_HeroList[heroId].SetActive(true);
            }
            else
            {
                // The clone is named after the hero id so that the GetChild path below, built from
                // the same id, finds the RadarGraph inside it.
                GameObject item = UIHelper.CloneTemplate(m_objRadarGraph);
                item.name = heroId.ToString();
                item.SetActive(true);

                m_HeroList.Add(heroId, item);

                m_RadarGraph = UIHelper.GetChild<RadarGraph>(m_objWgt, "Info/Bg/RadarGraphBk/" + heroId + "/Attr");

                if (m_HeroList.ContainsKey(heroId))
                {
                    // Each of the five axes, in the order HP, attack, physical defence, magic
                    // defence and move speed, is the stat divided by the container's maximum for
                    // that stat, times 0.8. Attack adds physical and magic attack and divides by
                    // the larger of the two maxima.
                    m_RadarGraph.data.Add(DataManager.Instance.HeroDesContainer.GetData(heroId).m_hp / DataManager.Instance.HeroDesContainer.maxHeroHp * 0.8f);
                    m_RadarGraph.data.Add((DataManager.Instance.HeroDesContainer.GetData(heroId).m_phyAttack + DataManager.Instance.HeroDesContainer.GetData(heroId).m_magicAttack) / Mathf.Max(DataManager.Instance.HeroDesContainer.maxHeroPhyAttack, DataManager.Instance.HeroDesContainer.maxHeroMagicAttack) * 0.8f);
                    m_RadarGraph.data.Add(DataManager.Instance.HeroDesContainer.GetData(heroId).m_phyDef / DataManager.Instance.HeroDesContainer.maxHeroPhyDefend * 0.8f);
                    m_RadarGraph.data.Add(DataManager.Instance.HeroDesContainer.GetData(heroId).m_magicDef / DataManager.Instance.HeroDesContainer.maxHeroMagicDefend * 0.8f);
                    m_RadarGraph.data.Add(DataManager.Instance.HeroDesContainer.GetData(heroId).m_moveSpeed / DataManager.Instance.HeroDesContainer.maxHeroMove * 0.8f);
                    // Init is called only after all five data points are added, so the graph is
                    // built from the full set.
                    m_RadarGraph.Init();
                }
            }
	    }
	}
	
	private void OnShowShare()
	{
		m_shareHero.gameObject.SetActive(false);
		m_parent.OnShowSharePanel();
	}
	
	private void Close(GameObject obj)
	{
		// Closing hides the share panel first and then the parent view itself.
		m_parent.HideShare();
		m_parent.Hide();
	}
	
	private void SelectHero(string heroid)
	{
		Debuger.Log("heroid:   " + heroid);
		if (m_RadarGraph.name == heroid)
			m_RadarGraph.gameObject.SetActive(true);
		else
			m_RadarGraph.gameObject.SetActive(false);
	}

    /// <summary>
    /// 初始化所有已激活英雄的数据
    /// </summary>
    private void InitAllActivatedHeroData()
    {
        // Rebuilds m_ActivatedHeroList from the manager's sorted index, skipping any entry for
        // which GetHero returns null. The list is cleared first, so repeated calls do not
        // accumulate heroes.
        HeroManager hManager = GamePlayer.Instance.GetHeroManager();
        int heroCount = hManager.SortHeroDic.Count;
        m_ActivatedHeroList.Clear();
        for (int i = 0; i < heroCount; i++)
        {
            Hero hero = hManager.GetHero(hManager.SortHeroDic[i]);
            if (hero != null)
            {
                m_ActivatedHeroList.Add(hero);
            }
        }
    }

}
