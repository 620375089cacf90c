/*
 * Drives the panel that opens for a free area, with three terrain slots for the area's offered
 * terrains and five hero slots for the team to send. Show, or a terrain refresh, fills the slots
 * and selects the first terrain through OnRefreshLineUp. That call moves the choose marker,
 * records CurrentClickId and fills the hero slots with recommended heroes. CurrentClickId is the
 * shared state that OnClickFight and OnOpenChooseHero read later, so a terrain must be selected
 * before either runs. Hero slots can also be set from a Discovery_FreePanelSetHeros event, and
 * terrain and hero slots pass their clicks back to this panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiscoveryFree 
{
    GameObject m_GameObject;
    GameObject m_Mask;
    UIButton m_BtnRefresh;
    UILabel m_LblAreaName;
    List<DiscoveryTerrain> m_TerrainList;
    public DiscoverAreaModel m_AreaModel;
    GameObject m_HeroTemplate;
    List<DiscoveryHeroHead> m_Heros;
    UIButton m_BtnFight;
    Transform m_ChooseTrans;
    /// <summary>
    /// Id of the selected terrain's server data. It stays 0 until OnRefreshLineUp first runs.
    /// </summary>
    private int CurrentClickId;
    /// <summary>
    /// The owning view reads this to decide whether Escape closes only this panel, and whether a
    /// terrain refresh updates the panel in place or opens it.
    /// </summary>
    public bool isShow = false;
    public DiscoveryFree(GameObject go)
    {
        m_GameObject = go;
        m_TerrainList = new List<DiscoveryTerrain>();
        // Three terrain slots are bound to children mid/level1 to mid/level3, matching the three
        // terrains that RefreshTerrainData requires.
        for (int i = 0; i < 3; i++)
        {
            m_TerrainList.Add(new DiscoveryTerrain(this, UIHelper.GetChild(go, "mid/level" + (i + 1))));
        }

        m_Mask = UIHelper.GetChild(go, "mask");
        UIEventListener.Get(m_Mask).onClick = OnClickMask;

        m_BtnRefresh = UIHelper.GetChild<UIButton>(go, "top/btnRefresh");
        EventDelegate.Add(m_BtnRefresh.onClick, OnClickRefresh);

        m_LblAreaName = UIHelper.GetChild<UILabel>(go, "top/lblTitle");

        m_Heros = new List<DiscoveryHeroHead>();
        m_HeroTemplate = UIHelper.GetChild(go, "bottom/heroGrid/heroTemplate");

        m_BtnFight = UIHelper.GetChild<UIButton>(go, "btnFight");
        EventDelegate.Add(m_BtnFight.onClick, OnClickFight);

        m_ChooseTrans = UIHelper.GetChild(go, "mid/choose").transform;

        // Five hero slots are cloned from one template, and this count bounds the team that
        // OnClickFight sends.
        for (int i = 0; i < 5; i++)
        {
            GameObject clone = UIHelper.CloneTemplate(m_HeroTemplate);
            DiscoveryHeroHead head = new DiscoveryHeroHead(clone, this);
            m_Heros.Add(head);
        }

        LogicEventDispatcher.Instance.AddListener(LogicEventType.Discovery_FreePanelSetHeros, OnReceiveLogicEvent);
    }

    void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Discovery_FreePanelSetHeros)
        {
            // The first payload item is taken as the list of hero uids, applied to the slots in
            // order.
            List<long> heroUids = package.EventObject[0] as List<long>;

            for (int i = 0; i < m_Heros.Count; i++)
            {
                // Slots past the end of the list get uid 0 and are cleared when no hero is found
                // for it; three uids fill slots 0 to 2 and clear slots 3 and 4.
                if(i < heroUids.Count)
                    m_Heros[i].SetHero(heroUids[i]);
                else
                    m_Heros[i].SetHero(0);
            }
        }
    }
    /// <summary>
    /// 刷新地形列表
    /// </summary>
    void OnClickRefresh()
    {
        // A version switch decides whether the player confirms the gold cost in a popup first.
        // With it off, the refresh request is sent at once.
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
        {
            GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, null, 20);
        }
        else
        {
            EnsureGoldCost();
        }
    }

    /// <summary>
    /// The params array lets this method serve as the popup's confirm callback and also be called
    /// directly; the arguments are ignored. The new terrains come back later through the view's
    /// Discovery_AreaTerrainsRefresh handling.
    /// </summary>
    void EnsureGoldCost(params object[] args)
    {
        GamePlayer.Instance.GetDiscoveryManager().ReqRefreshTerrains(m_AreaModel.m_AreaId);
    }

    public void RefreshTerrainData(DiscoverAreaModel data)
    {
        // The model is stored even when the early return below leaves the slots showing their
        // previous terrains.
        m_AreaModel = data;

        if (m_AreaModel.m_TerrainList.Count < 3)
        {
            return;
        }

        // Only the first three entries are shown, and any extra terrains in the model are ignored.
        for (int i = 0; i < m_TerrainList.Count; i++)
        {
            m_TerrainList[i].SetTerrainData(m_AreaModel.m_TerrainList[i]);
        }

        // After each refresh the first terrain is selected, which also replaces the hero slots
        // with recommendations for it.
        OnRefreshLineUp(m_TerrainList[0]);
    }

    public void Show(DiscoverAreaModel data)
    {
        m_AreaModel = data;

        m_GameObject.SetActive(true);
        isShow = true;
        RefreshTerrainData(data);
        m_LblAreaName.text = string.Format("{0}(Lv.{1})", m_AreaModel.m_AreaDesc.m_mapName,m_AreaModel.m_AreaDesc.m_lv);

        // Already done inside RefreshTerrainData when three terrains exist; repeated here so a
        // short terrain list still selects slot 0, which then shows whatever it held before,
        // provided slot 0 has held data at least once.
        if (m_TerrainList[0].m_ServerData != null)
            OnRefreshLineUp(m_TerrainList[0]);
    }

    public void OnRefreshLineUp(DiscoveryTerrain terrain)
    {
        // Re-parenting the marker and zeroing its local position puts it on the chosen terrain's
        // origin.
        m_ChooseTrans.transform.parent = terrain.m_GameObject.transform;
        m_ChooseTrans.localPosition = Vector3.zero;


        // Stored for the fight request and the hero chooser, which both work on the selected
        // terrain.
        CurrentClickId = terrain.m_ServerData.id;
        //刷出推荐的英雄位置
        int id = terrain.m_ServerData.id;
        string[] need = DataManager.Instance.ExploreDescContainer.GetTerrainNeed(id);

        // Recommended uids fill the slots from index 0. With two recommendations, slots 0 and 1
        // get heroes and slots 2 to 4 are cleared.
        List<long> recommend = GamePlayer.Instance.GetHeroManager().GetExploreNeedHero(need);
        for (int i = 0; i < recommend.Count; i++)
        {
            m_Heros[i].SetHero(recommend[i]);
        }

        //剩余位置清空
        for (int i = recommend.Count; i < m_Heros.Count; i++)
        {
            m_Heros[i].SetHero(0);
        }

    }

    void OnClickFight()
    {
        netData.ExploreMapData req = new netData.ExploreMapData();
        netData.TeamData team = new netData.TeamData();
        List<long> uids = new List<long>();
        // Positions count only filled slots, so heroes in slots 0, 2 and 4 are sent with pos 1, 2
        // and 3.
        int pos = 1;
        for(int i = 0; i < m_Heros.Count; i++)
        {

            if (m_Heros[i].m_Hero != null)
            {
                netData.TeamData.TeamHeroData hero = new netData.TeamData.TeamHeroData();
                hero.heroId = m_Heros[i].m_Hero.Uid;
                hero.pos = pos;
                pos++;
                team.pveTeam.Add(hero);
                uids.Add(m_Heros[i].m_Hero.Uid);
            }
        }
        // The team is checked against the selected terrain's needs before anything is sent. If the
        // check fails, a popup shows and the panel stays open.
        if (!GamePlayer.Instance.GetHeroManager().CheckCurHeroEnableExplore(uids, DataManager.Instance.ExploreDescContainer.GetTerrainNeed(CurrentClickId)))
        {
            GUIManager.Instance.ShowPopView("DiscoveryNeedHeros");
            return;
        }

        AudioManager.Instance.Play2DSound("Sound_110023");

        req.team = team;
        req.distId = CurrentClickId;

        GamePlayer.Instance.GetDiscoveryManager().ReqStartDiscover(req);
        // The panel closes right after the request, without waiting for a reply.
        Hide();
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
        isShow = false;
    }

    void OnClickMask(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// 选择英雄
    /// </summary>
    public void OnOpenChooseHero()
    {
        List<long> heros = new List<long>();
        for (int i = 0; i < m_Heros.Count; i++)
        {
            // Empty slots are skipped, so the chooser receives only the uids actually placed, in
            // slot order.
            if(m_Heros[i].m_Hero != null && m_Heros[i].m_Hero.Uid != 0)
                heros.Add(m_Heros[i].m_Hero.Uid);
        }
        GamePlayer.Instance.GetDiscoveryManager().ChangeHeroTeam(heros, CurrentClickId);
    }

    public void Destory()
    {
        // Drops the Discovery_FreePanelSetHeros subscription made in the constructor.
        LogicEventDispatcher.Instance.RemoveListener(this);
    }
}

/// <summary>
/// One terrain slot of the free panel. SetTerrainData fills its picture, name, stars, prizes, time
/// and needs from the server entry and its description, and a click selects the terrain in the
/// owning panel.
/// </summary>
public class DiscoveryTerrain
{
    DiscoveryFree m_FreeObj;
    public GameObject m_GameObject;
    List<UISprite> m_StarsList;
    UILabel m_LblTime;
    List<ItemIcon> m_PrizeList;
    UIGrid m_PrizeGrid;
    UILabel m_LblDesc1;
    UILabel m_LblDesc2;
    GameObject m_PrizeTemplate;
    UISprite m_SpTerrain;

    public ExploreDesc m_DescData;
    public netData.DistSelectData m_ServerData;
    UILabel m_LblTerrainName;

    public DiscoveryTerrain(DiscoveryFree father, GameObject go)
    {
        m_FreeObj = father;
        m_GameObject = go;
        m_PrizeTemplate = UIHelper.GetChild(go, "prizeGrid/prizeTemplate");
        m_LblTime = UIHelper.GetChild<UILabel>(go, "lblTime");
    
        m_LblDesc1 = UIHelper.GetChild<UILabel>(go, "needGrid/lblDesc1");
        m_LblDesc2 = UIHelper.GetChild<UILabel>(go, "needGrid/lblDesc2");

        m_PrizeGrid = UIHelper.GetChild<UIGrid>(go, "prizeGrid");
        m_LblTerrainName = UIHelper.GetChild<UILabel>(go, "lblName");
        m_SpTerrain = m_GameObject.GetComponent<UISprite>();
        m_StarsList = new List<UISprite>();
        m_PrizeList = new List<ItemIcon>();
        // The five star sprites and three prize icons are created once, and SetTerrainData reuses
        // them.
        for (int i = 0; i < 5; i++)
        {
            m_StarsList.Add(UIHelper.GetChild<UISprite>(go, "starGrid/star" + (i + 1)));
        }
        for (int i = 0; i < 3; i++)
        {
            m_PrizeList.Add(new ItemIcon(UIHelper.CloneTemplate(m_PrizeTemplate)));
            // Prize icons in this panel never show item names.
            m_PrizeList[i].lblName.gameObject.SetActive(false);
        }


        UIEventListener.Get(m_GameObject).onClick = OnClickTerrain;
    }

    public void SetTerrainData(netData.DistSelectData data)
    {
        m_ServerData = data;
        m_DescData = DataManager.Instance.ExploreDescContainer.GetData(data.id);

        m_SpTerrain.spriteName = m_DescData.m_freePicture;
        m_LblTerrainName.text = m_DescData.m_terrainName;

          int starActive = m_DescData.m_star;

        // Stars up to m_star are full and the rest empty; an m_star of 3 gives stars 1 to 3 full
        // and stars 4 and 5 empty.
        for (int i = 0; i < m_StarsList.Count; i++)
        {
            if (i < starActive)
            {
                m_StarsList[i].spriteName = "iconStar_full";
            }
            else
            {
                m_StarsList[i].spriteName = "iconStar_empty";
             }
        }

        // The name colour uses the star count minus one as its quality, so 3 stars gives quality
        // 2.
        m_LblTerrainName.color = UIHelper.GetQualityColor(starActive - 1);
        string[] itemID = m_DescData.m_item;
        // At most three prizes are shown. Extra item ids are skipped, and unused icons are hidden
        // by the next loop.
        for (int i = 0; i < itemID.Length; i++)
        {
            if (i >= m_PrizeList.Count)
            {
                break;
            }

            m_PrizeList[i].RefreshIcon(itemID[i]);
            m_PrizeList[i].Show();
        }

        for (int i = itemID.Length; i < m_PrizeList.Count; i++)
        {
            m_PrizeList[i].Hide();
        }

        // The grid is laid out again after icons are shown or hidden.
        m_PrizeGrid.Reposition();

        //time
        m_LblTime.text = CommonHelper.GetFreeTime(m_ServerData.time);
        //need
        string[] need = m_DescData.m_armyType;
        // m_armyType is expected to hold at least two entries, and each becomes one need line.
        m_LblDesc1.text = GamePlayer.Instance.GetDiscoveryManager().GetDiscoveryNeedStr(need[0]);
        m_LblDesc2.text = GamePlayer.Instance.GetDiscoveryManager().GetDiscoveryNeedStr(need[1]);
    }

    void OnClickTerrain(GameObject go)
    {
        // Clicks before any data is set are ignored, because OnRefreshLineUp reads
        // m_ServerData.id.
        if (m_ServerData == null)
        {
            return;
        }
        m_FreeObj.OnRefreshLineUp(this);
    }

}

/// <summary>
/// One hero slot of the free panel. m_Hero holds the hero shown, or null when the slot is empty,
/// and a click on any slot opens the team chooser through the panel.
/// </summary>
public class DiscoveryHeroHead
{
    public GameObject m_GameObject;
    UISprite m_SpHead;
    UISprite m_SpBack;
    UISprite m_SpArmy;
    UIGrid m_StarGrid;
    List<UISprite> m_StarList;
    public Hero m_Hero;

    DiscoveryFree m_View;
    public DiscoveryHeroHead(GameObject go, DiscoveryFree view)
    {
        m_GameObject = go;
        m_View = view;
        m_GameObject.SetActive(true);
        m_StarList = new List<UISprite>();
        for (int i = 0; i < 5; i++)
        {
            m_StarList.Add(UIHelper.GetChild<UISprite>(go, "Grid/" + (i + 1)));
        }
        m_SpHead = UIHelper.GetChild<UISprite>(go, "head");
        m_SpBack = go.GetComponent<UISprite>();
        m_SpArmy = UIHelper.GetChild<UISprite>(go, "army");
        m_StarGrid = UIHelper.GetChild<UIGrid>(go, "Grid");

        UIEventListener.Get(go).onClick = OnClickHead;
    }

    public void SetHero(long uid)
    {
        // When the hero manager returns no hero, as for the uid 0 that callers pass to empty a
        // slot, the slot is cleared and m_Hero stays null.
        m_Hero = GamePlayer.Instance.GetHeroManager().GetHero(uid);

        if (m_Hero == null)
        {
            Clear();
            return;
        }

        // The star grid and army icon are shown again here because Clear hides them.
        m_StarGrid.gameObject.SetActive(true);
        m_SpArmy.gameObject.SetActive(true);

        m_SpHead.spriteName = m_Hero.BaseData.m_resCode;
        m_SpBack.spriteName = UIHelper.GetQualityIcon(m_Hero.Color);
        UIHelper.SetStarNameList(m_StarList, m_Hero.Star);
        UIHelper.SetArmyIcon(m_SpArmy, m_Hero.TempId, ESide.SIDE_Self, false);
    }

    public void Clear()
    {
        // An empty slot has a quality-0 background, no stars or army icon, and a head sprite named
        // "none".
        m_SpBack.spriteName = UIHelper.GetQualityIcon(0);
        m_StarGrid.gameObject.SetActive(false);
        m_SpArmy.gameObject.SetActive(false);
        m_SpHead.spriteName = "none";
    }

    void OnClickHead(GameObject go)
    {
        m_View.OnOpenChooseHero();
    }
}
