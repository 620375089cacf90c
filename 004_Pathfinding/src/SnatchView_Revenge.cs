/*
 * Shows the revenge panel: how many snatch attempts remain and a scrollable list of enemies, each
 * with its heroes and a fight button. UpdateInfo colours the remaining count and sends a request
 * for the enemy list to the SnatchManager; UpdateEnemyList shows the panel and passes a list to
 * RevengeWgt. RevengeWgt keeps a pool of SpecEnemyItem rows cloned from a template, and each row
 * keeps its own pool of SpecHero icons, so both levels reuse earlier clones and hide the surplus.
 * A row's fight button sends a revenge request for the enemy it last displayed, asking for
 * confirmation first while a refuse time is still running.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class SnatchView_Revenge
{
    private GameObject m_objWgt;

    private GameObject m_objRevengeMesg;
    private RevengeWgt m_RevengeMesg;

    private UIButton m_btnHide;
    private UIButton m_btnArray;

    private UILabel m_lblTime;
    private UILabel m_lblTimeTitle;

    /// <summary>
    /// Set true only by UpdateEnemyList and false only by OnBtnHideClick, so UpdateInfo by itself
    /// does not mark the panel shown.
    /// </summary>
    public bool m_IsShow = false;

    private class RevengeWgt
    {
        /// <summary>
        /// One enemy row; it remembers the enemy's cid so the fight button targets whichever enemy
        /// was last shown in it.
        /// </summary>
        private class SpecEnemyItem
        {
            /// <summary>
            /// One hero icon inside a row: the quality frame is the sprite on the root object, with
            /// head, army and level as children.
            /// </summary>
            private class SpecHero
            {
                private GameObject m_objHero;

                private UISprite m_sprRank;
                private UISprite m_sprHero;
                private UISprite m_sprMili;
                private UILabel m_lblLevel;

                public SpecHero(GameObject obj)
                {
                    m_objHero = obj;

                    m_sprHero = UIHelper.GetChild<UISprite>(m_objHero, "head");
                    m_sprRank = m_objHero.GetComponent<UISprite>();
                    m_sprMili = UIHelper.GetChild<UISprite>(m_objHero, "army");
                    m_lblLevel = UIHelper.GetChild<UILabel>(m_objHero, "lblLv");
                }

                /// <summary>
                /// All three sprites come from the hero description table keyed by tempID, and
                /// level 12 shows as "Lv12". Activating the object here undoes an earlier HideItem.
                /// </summary>
                public void UpdateData(HeroData data)
                {
                    m_objHero.SetActive(true);

                    UIHelper.SetHeroHeadSprite(m_sprHero, DataManager.Instance.HeroDesContainer.GetResCode(data.tempID));
                    m_sprRank.spriteName = UIHelper.GetQualityIcon(DataManager.Instance.HeroDesContainer.GetQuality(data.tempID));
                    m_sprMili.spriteName = UIHelper.GetUIMiliIcon(DataManager.Instance.HeroDesContainer.GetArmyType(data.tempID), ESide.SIDE_Enemy);
                    m_lblLevel.text = string.Format("Lv{0}", data.lv);
                }

                public void HideItem()
                {
                    m_objHero.SetActive(false);
                }
            }


            private GameObject m_objItem;
            private UISprite m_sprVip;
            private UILabel m_lblName;
            private UILabel m_lblFightValue;

            private UIGrid m_gridHero;
            private GameObject m_objHeroTemplate;
            private List<SpecHero> m_heroList = new List<SpecHero>();

            private UIButton m_btnFight;
            private int     m_nPlayerCid = 0;

            public SpecEnemyItem(GameObject obj)
            {
                m_objItem = obj;

                m_sprVip = UIHelper.GetChild<UISprite>(m_objItem, "vip");
                m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "lblName");
                m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "lblFightNum");
                m_gridHero = UIHelper.GetChild<UIGrid>(m_objItem, "heroGrid");
                m_objHeroTemplate = UIHelper.GetChild(m_objItem, "heroGrid/heroTemplate");

                m_btnFight = UIHelper.GetChild<UIButton>(m_objItem, "btnFight");
                EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
            }

            public void UpdateData(CharInfoData data)
            {
                m_objItem.SetActive(true);
                m_nPlayerCid = data.cid;

                m_sprVip.spriteName = UIHelper.GetVipSpriteName(data.vip);
                m_lblName.text = data.name;
                m_lblFightValue.text = data.fightValue.ToString();

                // The hero pool only grows: a row that first shows five heroes and then three
                // keeps five clones and hides the last two before the grid is laid out again.
                for (int i = 0; i < data.heros.Count; i++)
                {
                    if (m_heroList.Count <= i)
                    {
                        GameObject objHero = UIHelper.CloneTemplate(m_objHeroTemplate);
                        SpecHero specHero = new SpecHero(objHero);
                        m_heroList.Add(specHero);
                    }

                    m_heroList[i].UpdateData(data.heros[i]);
                }

                for (int i = data.heros.Count; i < m_heroList.Count; i++)
                {
                    m_heroList[i].HideItem();
                }

                m_gridHero.Reposition();
            }

            public void HideItem()
            {
                m_objItem.SetActive(false);
            }

            private void OnBtnFightClick()
            {
                // Remaining refuse time is the stored refuse time minus the seconds elapsed since
                // the refuse start, truncated to whole seconds. With a refuse time of 60 and a
                // start at 100.0, a click at 130.7 gives 60 - 30 = 30, so a popup asks first; at
                // zero or below the request goes out at once with a sound.
                long nRefuseTime = GamePlayer.Instance.GetSnatchManager().GetRefuseFightTime() - (long)(Time.realtimeSinceStartup - GamePlayer.Instance.GetSnatchManager().GetRefuseStartTime());
                if (nRefuseTime <= 0)
                {
                    AudioManager.Instance.Play2DSound("Sound_130027");
                    ComfrimSnatch();
                }
                else
                {
                    // ComfrimSnatch becomes the popup's confirm callback, so on this path the
                    // request is sent only from the popup.
                    CommonObjectDelegate ccbOK = new CommonObjectDelegate(ComfrimSnatch);
                    GUIManager.Instance.ShowPopView("RefuseTimeNow", ccbOK);
                }
            }

            /// <summary>
            /// Takes params object[] so it fits CommonObjectDelegate and can also be called
            /// directly with no arguments; the arguments are ignored.
            /// </summary>
            private void ComfrimSnatch(params object[] args)
            {
                GamePlayer.Instance.GetSnatchManager().SendReqRevengeEnemyItem(m_nPlayerCid);
            }
        }

        private GameObject m_objWgt;

        private UIScrollView m_svEnemy;
        private UIGrid m_gridEnemy;
        private GameObject m_objEnemyTemplate;

        /// <summary>
        /// Row pool; it only grows, and rows beyond the current list are hidden rather than
        /// destroyed.
        /// </summary>
        private List<SpecEnemyItem> m_enenyList = new List<SpecEnemyItem>();

        public RevengeWgt(GameObject obj)
        {
            m_objWgt = obj;

            m_svEnemy = UIHelper.GetChild<UIScrollView>(m_objWgt, "ScrollView");
            m_gridEnemy = UIHelper.GetChild<UIGrid>(m_objWgt, "ScrollView/Grid");
            m_objEnemyTemplate = UIHelper.GetChild(m_objWgt, "ScrollView/Grid/enemyTemplate");
        }

        public void UpdateData(List<CharInfoData> dataList)
        {
            m_objWgt.SetActive(true);
            for (int i = 0; i < dataList.Count; i++)
            {
                if (m_enenyList.Count <= i)
                {
                    GameObject objEnemy = UIHelper.CloneTemplate(m_objEnemyTemplate);
                    SpecEnemyItem specEnemy = new SpecEnemyItem(objEnemy);
                    m_enenyList.Add(specEnemy);
                }

                m_enenyList[i].UpdateData(dataList[i]);
            }

            for (int i = dataList.Count; i < m_enenyList.Count; i++)
            {
                m_enenyList[i].HideItem();
            }

            // The scroll view is reset and the grid laid out again after rows change content or
            // visibility.
            m_svEnemy.ResetPosition();
            m_gridEnemy.Reposition();
        }
    }

    public SnatchView_Revenge(GameObject obj) 
    {
        m_objWgt = obj;

        m_objRevengeMesg = UIHelper.GetChild(m_objWgt, "Content");
        m_RevengeMesg = new RevengeWgt(m_objRevengeMesg);

        m_lblTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_RemainTime");
        m_lblTimeTitle = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_RemainTime/Label");

        m_btnArray = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Array");
        EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Close");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateInfo()
    {
        // A count above zero turns the number and its title green, zero or less turns them red.
        // The enemy list is not filled here; only a request is sent, and rows appear through
        // UpdateEnemyList.
        int nRemainTime = GamePlayer.Instance.GetSnatchManager().GetEnableSnatchTimes();
        m_lblTime.text = nRemainTime.ToString();
        if (nRemainTime > 0)
        {
            m_lblTime.color = Color.green;
            m_lblTimeTitle.color = Color.green;
        }
        else
        {
            m_lblTime.color = Color.red;
            m_lblTimeTitle.color = Color.red;
        }

        GamePlayer.Instance.GetSnatchManager().SendReqRevengeEnemyList();
    }

    public void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_IsShow = false;
    }

    private void OnBtnArrayClick()
    {
        GUIManager.Instance.ShowView<SnatchTeamView>();
    }

    public void UpdateEnemyList(List<CharInfoData> enemyList)
    {
        // Marks the panel shown and activates it before filling the list, so this call alone is
        // enough to open the panel.
        m_IsShow = true;
        m_objWgt.SetActive(true);
        m_RevengeMesg.UpdateData(enemyList);
    }
}
