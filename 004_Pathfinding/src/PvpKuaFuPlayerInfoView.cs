/*
 * Shows another player's profile (fight value, VIP, name, titles, union and a rendered avatar)
 * together with a scrollable row for each of their heroes, built from the CharInfoData in a
 * PlayerInfoView_Req event. The data is cached so that showing the view again redraws it. The exit
 * button clears the cache, while escape keeps it. Hero rows are pooled SpecTeamHeroObj instances,
 * and clicking a row sends HeroInfo_Req with the shared hero list and that hero's Uid. The avatar
 * render opened during refresh is closed in OnHide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PvpKuaFuPlayerInfoView : IView
{
    #region Member Var
    PlayerDetailInfoObj m_playerDetailInfo;
    UIButton m_btnExit;
    netData.CharInfoData m_curData;
    private GameObject m_Template;
    private UIGrid m_HerosGrid;
    private UIScrollView m_HerosScrollView;
    private List<SpecTeamHeroObj> m_teamList = new List<SpecTeamHeroObj>();
    /// <summary>
    /// UpdatePlayerInfo refills this list in place, and the same instance is handed to every hero
    /// row.
    /// </summary>
    private List<Hero> m_heroList = new List<Hero>();
    #endregion

    #region Private Method

    protected override void Init()
    {
        // The view sits on the Mode layer and takes part in view stacking.
        m_Layer = UILayer.Mode;
        NeedUpdate = false;
        m_IsStack = true;

        m_teamList = new List<SpecTeamHeroObj>();
        m_Template = GetChild("Pnl_HeroTeam/UIScrollView/Grid/template");
        m_playerDetailInfo = new PlayerDetailInfoObj(GetChild("Pnl_HeroTeam/Wgt_Char"));
        m_btnExit = GetChild<UIButton>("btnCloseEx");

        m_HerosGrid = GetChild<UIGrid>("Pnl_HeroTeam/UIScrollView/Grid");
        m_HerosGrid.onReposition = OnReposition;
        m_HerosScrollView = GetChild<UIScrollView>("Pnl_HeroTeam/UIScrollView");

        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.PlayerInfoView_Req && package.EventObject != null)
        {
            // The event's character data is cached here so that OnShow can redraw it later.
            m_curData = package.EventObject[0] as netData.CharInfoData;
            UpdatePlayerInfo(m_curData);
        }
    }

    protected override void OnShow()
    {
        // Redraws the cached player on each show. Nothing is drawn after the exit button has
        // cleared the cache.
        if (m_curData != null)
            UpdatePlayerInfo(m_curData);
    }

    protected override void OnHide()
    {
        // Releases the avatar render target opened by PlayerDetailInfoObj.RefreshUIData.
        AvatarCreator.CloseTargetRender();
    }

    private void ShowHeroInfo()
    {
        // The row index comes from the clicked button's parent object name, read as a number
        // starting at 1. For example, a parent named "3" selects m_heroList[2]. A name that is not
        // a number makes int.Parse throw.
        int _clickedIndex = int.Parse(UIButton.current.transform.parent.name) - 1;
        Hero _hero = m_heroList[_clickedIndex];
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, new object[] { true, false,m_heroList, _hero.Uid });
    }

    #endregion

    #region Private UI Method

    private void UpdatePlayerInfo(netData.CharInfoData data)
    {
        // The list is cleared and refilled instead of being replaced, so the m_HeroDataList
        // references held by existing rows still point at the current heroes.
        m_heroList.Clear();
        for (int i = 0; i < data.heros.Count; i++)
        {
            Hero hero = new Hero(data.heros[i],true);

            hero.SetFightValue(data.heros[i].fightValue);
            m_heroList.Add(hero);
        }


        // Rows are reused by position. For example, with 4 rows and 6 heroes, 4 rows are updated
        // and 2 are cloned. A later call with 3 heroes updates 3 rows and hides 3.
        for (int i = 0,count = m_heroList.Count; i < count; i++)
        {
            Hero hero = m_heroList[i];
            hero.SetFightValue(data.heros[i].fightValue);
            if (i < m_teamList.Count)
            {
                m_teamList[i].UpdateData(hero);
            }
            else
            {
                GameObject obj = UIHelper.CloneTemplate(m_Template);
                SpecTeamHeroObj sObj = new SpecTeamHeroObj(obj);
                sObj.UpdateData(hero);
                // This is assigned only when a row is created. It stays valid because m_heroList
                // is the same instance on every refresh.
                sObj.m_HeroDataList = m_heroList;
                m_teamList.Add(sObj);
            }
        }
        for (int i = m_heroList.Count,count = m_teamList.Count; i <count;  i++)
        {
            m_teamList[i].HideObj();
        }


        m_playerDetailInfo.RefreshUIData(data);
        // Reposition triggers OnReposition, which resets the scroll view to the start.
        m_HerosGrid.Reposition();
    }

    private void OnReposition()
    {
        m_HerosScrollView.ResetPosition();
    }

    private void OnBtnExitClick()
    {
        // Clears the cache so that the next OnShow does not redraw this player.
        m_curData = null;
        Hide();
    }

    public class SpecTeamHeroObj
    {
        private GameObject m_objHero;
        private UISprite m_sprHeadPortrait;
        private UISprite m_sprColumn;
        private UISprite m_sprBg;
        private UISprite m_sprMili;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private UILabel m_lblFightValue;
        private GameObject m_objStar;
        public List<Hero> m_HeroDataList;
        private UIButton m_HeroDetail;
        private Hero m_HeroData;
        /// <summary>
        /// A fixed count of five star sprites, found as Star_1 to Star_5 under the star grid.
        /// </summary>
        private UISprite[] m_sprStar = new UISprite[5];

        public SpecTeamHeroObj(GameObject obj)
        {
            m_objHero = obj;
            m_sprBg = UIHelper.GetChild<UISprite>(obj, "SpecHeroItem");
            m_sprHeadPortrait = UIHelper.GetChild<UISprite>(obj, "SpecHeroItem/SpecInfo/Spr_HeroPortrait");
            m_sprColumn = UIHelper.GetChild<UISprite>(obj, "SpecHeroItem/SpecInfo/Bg");
            m_sprMili = UIHelper.GetChild<UISprite>(obj, "SpecHeroItem/SpecInfo/Spr_Mili");
            m_lblName = UIHelper.GetChild<UILabel>(obj, "SpecHeroItem/SpecInfo/Lbl_HeroName");
            m_lblLevel = UIHelper.GetChild<UILabel>(obj, "SpecHeroItem/SpecInfo/Lbl_HeroLevel");
            m_lblFightValue = UIHelper.GetChild<UILabel>(obj, "SpecHeroItem/SpecInfo/Spr_FightValue/Lbl_HeroName");
            m_objStar = UIHelper.GetChild(obj, "SpecHeroItem/SpecInfo/Grid");
            m_HeroDetail = UIHelper.GetChild<UIButton>(obj, "SpecHeroItem");

            EventDelegate.Add(m_HeroDetail.onClick, OnClickDetail);

            for (int i = 0; i < 5; i++)
            {
                m_sprStar[i] = UIHelper.GetChild<UISprite>(m_objStar, "Star_" + (i + 1));
            }
        }

        /// <summary>
        /// Reactivates a row that HideObj hid earlier. The button's normal sprite is set to the
        /// same background so it matches the hero's color tier. The level text has the localized
        /// "Rank" word appended. The star name list must hold at least five entries, because every
        /// star slot is indexed.
        /// </summary>
        public void UpdateData( Hero hero)
        {
            m_HeroData = hero;
            m_objHero.SetActive(true);
            m_sprBg.spriteName = UIHelper.GetHeroBgIcon(hero.Color);
            m_sprBg.GetComponent<UIButton>().normalSprite = m_sprBg.spriteName;
            m_sprColumn.spriteName = UIHelper.GetHeroColumnIcon(hero.Color);
            m_sprMili.spriteName = UIHelper.GetMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
            UIHelper.SetSprite(m_sprHeadPortrait, hero.BaseData.m_halfCardAtlas, hero.BaseData.m_resCode);
            m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = hero.Level.ToString() + DataManager.Instance.LanguageContainer.GetText("Rank");
            m_lblFightValue.text = hero.FightValue.ToString();
            List<string> lst = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < m_sprStar.Length; i++)
            {
                m_sprStar[i].spriteName = lst[i];
            }
        }

        private void OnClickDetail()
        {
            HeroInfo.m_bInit = true;
            // Opens the hero detail view with the full hero list and this row's hero Uid, so that
            // view can select this hero within the list.
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, new object[] { true, false, m_HeroDataList, m_HeroData.Uid });
        }

        public void HideObj()
        {
            m_objHero.SetActive(false);
        }
    }

    public class PlayerDetailInfoObj
    {
        private UILabel lblFightValue;
        private UISprite sprVip;
        private UILabel lblName;
        private UILabel lblForce;

        private UISprite titleSp;
        private UILabel titleLbl;
        private UISprite titleSp_2;
        private UILabel titleLbl_2;
		private UITexture m_ModelRenderTex;

		public int cid;
        public int rank;

        public PlayerDetailInfoObj(GameObject go)
        {
            lblFightValue = UIHelper.GetChild<UILabel>(go, "rankContent/fightValue/Label");
            sprVip = UIHelper.GetChild<UISprite>(go, "Spr_Vip");

            lblName = UIHelper.GetChild<UILabel>(go, "Lbl_PlayerName");
            titleSp = UIHelper.GetChild<UISprite>(go, "Grid/1/Spr_Title");
            titleLbl = UIHelper.GetChild<UILabel>(go, "Grid/1/Lbl_Title");

            titleSp_2 = UIHelper.GetChild<UISprite>(go, "Grid/2/Spr_Title_2");
            titleLbl_2 = UIHelper.GetChild<UILabel>(go, "Grid/2/Lbl_Title_2");

            lblForce = UIHelper.GetChild<UILabel>(go, "Lbl_Force");
			m_ModelRenderTex= UIHelper.GetChild<UITexture>(go, "Texture");
        }

        /// <summary>
        /// Builds the avatar from the player id and fashion list, then shows it through a render
        /// texture that stays open until the view hides. The VIP sprite name is "V" plus the level,
        /// for example vip 3 gives "V3".
        /// </summary>
        public void RefreshUIData(netData.CharInfoData data)
        {
            netData.CharInfoData tmpData = data;
            cid = tmpData.cid;
            lblFightValue.text = tmpData.fightValue.ToString();
            lblName.text = tmpData.name;
            sprVip.spriteName = string.Format("V{0}", data.vip);

            GameObject go = AvatarCreator.CreateAvatarByFashionDatas(data.playerId, data.fashionList);
            m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(go);

            titleSp.gameObject.SetActive(false);
            titleLbl.gameObject.SetActive(false);
            // A title id of 0 means no title. The title setup runs only when the id is found in
            // TitleDescContainer.
            if (tmpData.titleId1 != 0)
            {
                TitleDesc _tmpdata = DataManager.Instance.TitleDescContainer.GetData(tmpData.titleId1);
                if (_tmpdata != null)
                {
                    UIHelper.SetTitleIcon(titleSp, titleLbl, _tmpdata);
                    titleSp.MakePixelPerfect();
                    titleSp.MakePixelPerfect();
                }
            }
            else
            {
                titleSp.gameObject.SetActive(false);
                titleLbl.gameObject.SetActive(false);
            }

            if (tmpData.titleId2 != 0)
            {
                TitleDesc _tmpdata = DataManager.Instance.TitleDescContainer.GetData(tmpData.titleId2);
                if (_tmpdata != null)
                {
                    UIHelper.SetTitleIcon(titleSp_2, titleLbl_2, _tmpdata);
                    titleSp_2.MakePixelPerfect();
                }
            }
            else
            {
                titleSp_2.gameObject.SetActive(false);
                titleLbl_2.gameObject.SetActive(false);
            }

            // An empty union name is replaced by the localized text from the "ForceEmptyNow" key.
            if (tmpData.unionName != string.Empty)
            {
                lblForce.text = tmpData.unionName;
            }
            else
            {
                lblForce.text = UIHelper.GetReplaceText("ForceEmptyNow");
            }
        }
    }
    #endregion
}
