/*
 * Lets the player pick up to three heroes for a team and sends that pick to the server. Heroes
 * come from the player's own PVE team and from the heroes of the other members in the shared team
 * data. UpdateInfo first rebuilds the working pick list m_nUpList from the fuben manager's saved
 * selection, then fills one SpecPlayer row per team member, each holding a SpecUpHero tile per
 * hero. Clicking a tile toggles its hero in or out of the outer m_nUpList, confirm sends that
 * list, and ReceiveSetSuccess closes the panel once the save is reported. Rows and tiles are
 * cloned when needed and reused, and surplus ones are hidden.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

/// <summary>
/// 群蛇阵英雄选择
/// </summary>
public class FuBenLineUp : IView
{
    private GameObject m_objWgt = null;
    private FuBenSheZhanView m_parent = null;
    private UIButton m_btnExit = null;
    private UIGrid m_gridPlayer = null;
    private UIGrid m_gridBoundary = null;
    /// <summary>
    /// Two divider widgets under GridBoudary, which UpdateInfo shows or hides from the member
    /// count.
    /// </summary>
    private GameObject[] m_objBoudary = new GameObject[2];
    private UIButton m_btnConfirm = null;
    /// <summary>
    /// Pool of row widgets reused across refreshes; index i shows team member i, and index 0 is
    /// always filled from the local player.
    /// </summary>
    private List<SpecPlayer> m_nPlayerList = new List<SpecPlayer>();
    private GameObject m_objTempPlayer = null;
    /// <summary>
    /// True while the panel is open; ReceiveSetSuccess runs the exit steps only when this is set,
    /// so a reply after the user has already left does nothing.
    /// </summary>
    private bool m_bShow = false;

    /// <summary>
    /// Working selection of hero uids, kept free of duplicates and capped at three by AddUpList and
    /// ShowSelectMask; confirm sends this list, not the manager's saved selection.
    /// </summary>
    private List<long> m_nUpList = new List<long>();
     
    public FuBenLineUp(GameObject obj, FuBenSheZhanView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_objBoudary[0] = UIHelper.GetChild(m_objWgt, "GridBoudary/1");
        m_objBoudary[1] = UIHelper.GetChild(m_objWgt, "GridBoudary/2");
        m_btnExit = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Close");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnConfirm = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Comfirm");
        EventDelegate.Add(m_btnConfirm.onClick, OnBtnConfrim);
        m_gridPlayer = UIHelper.GetChild<UIGrid>(m_objWgt, "GridPlayer");
        m_gridBoundary = UIHelper.GetChild<UIGrid>(m_objWgt, "GridBoudary");

        // Template row that is cloned for each extra team member.
        m_objTempPlayer = UIHelper.GetChild(m_objWgt, "GridPlayer/Player");
    }

    /// <summary>
    /// Hides the panel and asks the parent to show its fuben panel and refresh its hero list;
    /// ReceiveSetSuccess also runs this.
    /// </summary>
    void OnBtnExitClick()
    {
        m_objWgt.SetActive(false);
        m_bShow = false;
        m_parent.ShowFBPnl();
        m_parent.UpdateHeroList();
    }

    void OnBtnConfrim()
    {
        // An empty selection sends nothing, and the panel stays open.
        if (m_nUpList.Count <= 0)
        {
            return;
        }
        else
        {
            // The panel stays open until ReceiveSetSuccess is called.
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestSetFB3Team(m_nUpList);
        }
    }

    public void ReceiveSetSuccess()
    {
        if (m_bShow)
        {
            OnBtnExitClick();
        }
    }
    

    public void UpdateInfo()
    {
        m_bShow = true;
        // data.team lists the members, each with a cid and a char holding the name, fight value
        // and heros.
        SheZhanQRData data = GamePlayer.Instance.GetFuBenManager().sheZhanQNData;

        //选中英雄列表数据重排 - 重记录无效数据
        m_nUpList.Clear();
        // Keeps a saved uid only if it is still found, either in the local player's PveTeamData or
        // among the heroes of any member whose cid is not the local player's; saved order is kept.
        // Example: saved [5, 9, 12] with 9 found nowhere gives m_nUpList [5, 12].
        for (int i = 0; i < GamePlayer.Instance.GetFuBenManager().qunSheSelectHeros.Count;i++ )
        {
            long nUid = GamePlayer.Instance.GetFuBenManager().qunSheSelectHeros[i];
            bool bInList = false;
            //己方
            if (GamePlayer.Instance.GetHeroManager().PveTeamData.ContainsKey(nUid))
            {
                bInList = true;
            }
            //队员
            else
            {
                // The local player's own entry is skipped here because its heroes were already
                // checked through PveTeamData.
                for (int j = 0; j < data.team.Count; j++)
                {
                    if (data.team[j].cid != GamePlayer.Instance.Cid)
                    {
                        if (data.team[j].@char.heros.Find(hero => hero.id == nUid) != null)
                            bInList = true;
                    }
                }
            }

            if (bInList)
            {
                m_nUpList.Add(nUid);
            }
        }

        m_objWgt.SetActive(true);

        // nLen members need nLen rows, and a new row is cloned only when the pool is shorter than
        // that.
        int nLen = data.team.Count;
        for(int i = 0;i < nLen;i++ )
        {
            if (m_nPlayerList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objTempPlayer);
                SpecPlayer player = new SpecPlayer(obj,this);
                m_nPlayerList.Add(player);
            }

            // Row 0 is filled from the local player's live data, not from data.team[0].
            if (i == 0)
            {
                m_nPlayerList[i].UpdateSelfInfo();
            }
            else
            {
                m_nPlayerList[i].UpdateInfo(data.team[i].@char);
            }
        }

        // Rows left over from a larger team are hidden, not destroyed.
        for(int i = nLen;i < m_nPlayerList.Count;i++)
        {
            m_nPlayerList[i].HideWgt();
        }


        //平均布局成员
        for (int i = 0; i < m_objBoudary.Length; i++)
        {
            // With nLen 0 only divider 0 is shown; with one or more members both are shown.
            m_objBoudary[i].SetActive(nLen >= i);
        }

        // Both grids re-lay their children after rows have been shown or hidden.
        m_gridPlayer.Reposition();
        m_gridBoundary.Reposition();
    }

    /// <summary>
    /// Adds a uid unless the list already holds three uids or already contains this one; a fourth
    /// add only logs.
    /// </summary>
    private void AddUpList(long uid)
    {
        if (m_nUpList != null)
        {
            //最多3人
            if (m_nUpList.Count >= 3)
            {
                Debuger.Log("Over Max Team Num    !!!");
                return;
            }

            if (!m_nUpList.Contains(uid))
            {
                m_nUpList.Add(uid);
            }
        }
    }

    /// <summary>
    /// Removes the uid if it is present; removing an absent uid does nothing.
    /// </summary>
    private void RemoveUpList(long uid)
    {
        if (m_nUpList != null)
        {
            if (m_nUpList.Contains(uid))
            {
                m_nUpList.Remove(uid);
            }
        }
    }

    /// <summary>
    /// One team member's row: name, fight value and a grid of SpecUpHero tiles.
    /// </summary>
    public class SpecPlayer : IView
    {
        private GameObject m_objWgt = null;
        private FuBenLineUp m_parnet = null;
        
        private UILabel m_lblName = null;
        private UILabel m_lblFightValue = null;
        private UIGrid m_gridHero = null;
        private GameObject m_objTempHero = null;

        /// <summary>
        /// Tile pool, reused across refreshes in the same way as the outer row pool.
        /// </summary>
        private List<SpecUpHero> m_heroList = new List<SpecUpHero>();
        public SpecPlayer(GameObject obj, FuBenLineUp parent)
        {
            m_objWgt = obj;
            m_parnet = parent;

            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_PlayerName");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_FightValue");
            m_gridHero = UIHelper.GetChild<UIGrid>(m_objWgt, "Grid");
            m_objTempHero = UIHelper.GetChild(m_objWgt, "Grid/SpecHero");
        }

        /// <summary>
        /// Fills the row from a teammate's data. Each entry in data.heros becomes a Hero shown with
        /// that entry's own fightValue, and its mask follows the manager's saved selection rather
        /// than m_nUpList.
        /// </summary>
        public void UpdateInfo(CharInfoData data)
        {
            m_objWgt.gameObject.SetActive(true);
            m_lblName.text = data.name;
            m_lblFightValue.text = data.fightValue.ToString();

            int nlen = data.heros.Count;
            for (int i = 0; i < nlen; i++)
            {
                if (m_heroList.Count <= i)
                {
                    GameObject obj = CloneTemplate(m_objTempHero);
                    SpecUpHero hero = new SpecUpHero(obj,m_parnet);

                    m_heroList.Add(hero);
                }
                Hero hero1 = new Hero(data.heros[i], true);

                m_heroList[i].UpdateInfo(hero1, data.heros[i].fightValue);
                m_heroList[i].ChangeSelectMask(GamePlayer.Instance.GetFuBenManager().qunSheSelectHeros.Contains(hero1.Uid));
            }

            for (int i = nlen; i < m_heroList.Count; i++)
            {
                m_heroList[i].HideWgt();
            }

            m_gridHero.Reposition();
        }

        /// <summary>
        /// Same as UpdateInfo but for the local player: heroes come from the keys of PveTeamData
        /// looked up through GetHero, and fight values come from the Hero itself. nLen counts the
        /// filled tiles so the rest can be hidden.
        /// </summary>
        public void UpdateSelfInfo()
        {
            m_objWgt.gameObject.SetActive(true);
            m_lblName.text = GamePlayer.Instance.Name;
            m_lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();

            int nLen = 0;
            foreach (long key in GamePlayer.Instance.GetHeroManager().PveTeamData.Keys)
            {
                if (m_heroList.Count <= nLen)
                {
                    GameObject obj = CloneTemplate(m_objTempHero);
                    SpecUpHero hero = new SpecUpHero(obj,m_parnet);

                    m_heroList.Add(hero);
                }

                Hero hero1 = GamePlayer.Instance.GetHeroManager().GetHero(key);
                m_heroList[nLen].UpdateInfo(hero1, hero1.FightValue);
                m_heroList[nLen].ChangeSelectMask(GamePlayer.Instance.GetFuBenManager().qunSheSelectHeros.Contains(hero1.Uid));
                nLen++;
            }

            for (int i = nLen; i < m_heroList.Count; i++)
            {
                m_heroList[i].HideWgt();
            }

            m_gridHero.Reposition();
        }
        public void HideWgt()
        {
            m_objWgt.gameObject.SetActive(false);
        }

        /// <summary>
        /// One clickable hero tile. A click toggles the hero's uid in the owning FuBenLineUp's
        /// m_nUpList, a private field this nested class reaches directly.
        /// </summary>
        public class SpecUpHero
        {
            private GameObject m_objWgt = null;
            private FuBenLineUp m_parent = null;
            private UIButton m_btnItem = null;
            private UISprite m_sprIcon = null;
            private UISprite m_sprRank = null;
            private UISprite m_sprMili = null;
            private GameObject m_objSelect = null;

            private UILabel m_lblLv = null;
            private UILabel m_lblName = null;
            private UILabel m_lblFightValue = null;
            /// <summary>
            /// Uid of the hero shown, reset to 0 when the tile is hidden.
            /// </summary>
            private long m_nCurUid = 0;
            /// <summary>
            /// Mirrors whether the select mask is on; OnBtnItemClick reads it to choose between
            /// adding and removing.
            /// </summary>
            private bool m_bInTeam = false;

            public SpecUpHero(GameObject obj, FuBenLineUp parent)
            {
                m_objWgt = obj;
                m_parent = parent;
                m_btnItem = m_objWgt.GetComponent<UIButton>();
                EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);

                m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon");
                m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Rank");
                m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Army");
                m_objSelect = UIHelper.GetChild(m_objWgt, "Spr_Select");
                m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
                m_lblLv = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Lv");
                m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_FightValue");
            }

            public void UpdateInfo(Hero hero, int fightValue)
            {
                m_nCurUid = hero.Uid;
                m_objWgt.SetActive(true);
                UIHelper.SetHeroHeadSprite(m_sprIcon, hero.BaseData.m_resCode);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
                m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
                m_lblName.color = UIHelper.GetQualityColor(hero.Color);
                m_lblLv.text = string.Format("Lv.{0}", hero.Level);
                // Shows the localized FightValue text, a colon, then the number passed in.
                m_lblFightValue.text = string.Format("{0}:{1}", DataManager.Instance.LanguageContainer.GetText("FightValue"), fightValue.ToString());
            }

            public void HideWgt()
            {
                m_objWgt.SetActive(false);
                m_nCurUid = 0;
            }

            /// <summary>
            /// Adds or removes the hero, then sets the mask. When adding with three already chosen,
            /// it returns before ChangeSelectMask, so the tile stays unselected and m_bInTeam stays
            /// false.
            /// </summary>
            public void ShowSelectMask(bool bIfShow)
            {
                if (bIfShow)
                {
                    //最多3人
                    if (m_parent.m_nUpList.Count >= 3)
                    {
                        Debuger.Log("Over Max Team Num    !!!");
                        return;
                    }

                    if (!m_parent.m_nUpList.Contains(m_nCurUid))
                    {
                        m_parent.AddUpList(m_nCurUid);
                    }
                }
                else
                {
                    m_parent.RemoveUpList(m_nCurUid);
                }

                ChangeSelectMask(bIfShow); 
            }

            /// <summary>
            /// Sets only the mask and the flag and leaves m_nUpList untouched; refreshes use it to
            /// reflect the saved selection.
            /// </summary>
            public void ChangeSelectMask(bool bIfShow)
            {
                m_objSelect.SetActive(bIfShow);
                m_bInTeam = bIfShow;
            }

            void OnBtnItemClick()
            {
                if (m_bInTeam)
                {
                    ShowSelectMask(false);
                }
                else
                {
                    ShowSelectMask(true);
                }
            }
        }

    }
}
