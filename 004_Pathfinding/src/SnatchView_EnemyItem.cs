/*
 * Displays one enemy entry in the snatch list: name, fight value, rate and VIP sprites, and a row
 * of hero portraits. Pressing the fight button sends a snatch request for that player. UpdateData
 * stores the player cid, grows a pool of SpecHeroItem clones to the hero count and hides the rest.
 * Each portrait is drawn from hero data when the id is in the hero table, otherwise from monster
 * data. While the snatch manager's refuse-fight countdown is running, the fight handler asks for
 * confirmation before sending.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnatchView_EnemyItem : IView
{
    /// <summary>
    /// The root sprite of each clone serves as the quality frame. Head, army icon and level label
    /// are its children.
    /// </summary>
    class SpecHeroItem
    {
        private GameObject m_objItem;
 
        private UISprite m_sprRank;
        private UISprite m_sprHead;
        private UISprite m_sprMili;
        private UILabel m_lblLevel;

        public SpecHeroItem(GameObject obj)
        {
            m_objItem = obj;
            m_sprRank = m_objItem.GetComponent<UISprite>();
            m_sprHead = UIHelper.GetChild<UISprite>(m_objItem, "head");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objItem, "army");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "lblLv");
        }

        /// <summary>
        /// Ids found in the hero table draw as heroes with an awakening-based color. Any other id
        /// is looked up as a monster with a star-based color.
        /// </summary>
        public void UpdateHero(netData.RaidersHeroData data)
        {
            if(DataManager.Instance.HeroDesContainer.GetData(data.heroId) != null)
            {
                UpdateHeroData(data);
            }
            else
            {
                UpdateEnemyData(data);
            }          
        }
        private void UpdateHeroData(netData.RaidersHeroData data)
        {
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(data.heroId);
            if (desc == null)
                return;
            // The frame color comes from the hero's base quality combined with its awakening
            // level.
            int color = UIHelper.GetColorByAwoke(desc.m_quality,data.awoke);
            m_objItem.SetActive(true);
            UIHelper.SetHeroHeadSprite(m_sprHead, desc.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(color);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);
            m_lblLevel.text = string.Format("Lv.{0}", data.lv);
        }
        private void UpdateEnemyData(netData.RaidersHeroData data)
        {
            MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(data.heroId);
            // If the monster data is missing, the method returns early, so the slot is neither
            // activated nor redrawn.
            if (desc == null)
                return;
         
            m_objItem.SetActive(true);
            UIHelper.SetHeroHeadSprite(m_sprHead, desc.m_resCode);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);
            int color = UIHelper.GetColorByStar(desc.m_star);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(color);
            m_lblLevel.text = string.Format("Lv.{0}", data.lv);
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
    private GameObject m_objItem;
    private UILabel m_lblName;
    private UIButton m_btnFight;
    private UILabel m_lblFightValue;
    private UISprite m_sprRate;
    private UISprite m_sprVip;
    private UIGrid m_gridHero;
    private GameObject m_objHeroTemplate;

    /// <summary>
    /// Stored by UpdateData and sent by ComfrimSnatch when the fight is confirmed.
    /// </summary>
    private int m_nPlayerCid;

    private List<SpecHeroItem> m_heroList = new List<SpecHeroItem>();

    public SnatchView_EnemyItem(GameObject obj)
    {
        m_objItem = obj;
        m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
        m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_FightValue");
        m_sprRate = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rate");
        m_sprVip = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Vip");
        m_btnFight = UIHelper.GetChild<UIButton>(m_objItem, "btnFight");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        m_objHeroTemplate = UIHelper.GetChild(m_objItem, "heroGrid/heroTemplate");
        m_gridHero = UIHelper.GetChild<UIGrid>(m_objItem, "heroGrid");
    }

    public void UpdateData(netData.RaidersCharData data)
    {
        m_nPlayerCid = data.cid;
        m_objItem.SetActive(true);
        m_lblName.text = data.name;
        m_lblFightValue.text = data.fightValue.ToString();
        m_sprRate.spriteName = UIHelper.GetRateSpriteName(data.rate);
        // The VIP sprite name is "V" plus the level; for example, vip 3 gives "V3".
        m_sprVip.spriteName = string.Format("V{0}",data.vip);
        int len = data.heros.Count;
        for (int i = 0;i < len;++i)
        {
            // The loop adds at most one clone per index because i grows by one, so the pool always
            // reaches index i here.
            if(m_heroList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objHeroTemplate);
                SpecHeroItem item = new SpecHeroItem(obj);
                m_heroList.Add(item);
            }
          
            m_heroList[i].UpdateHero(data.heros[i]);
        }
        // Pooled portraits beyond this enemy's hero count are hidden.
        for (int i= len;i<m_heroList.Count;++i)
        {
            m_heroList[i].HideItem();
        }     
        m_gridHero.Reposition();
    }
    public void HideItem()
    {
        m_objItem.SetActive(false);
    }



    //===============================业务逻辑====================

    private void OnBtnFightClick()
    {
        // Remaining time is the refuse duration minus the elapsed seconds since its start, both
        // taken from the snatch manager. Elapsed time is truncated to whole seconds. For example,
        // a duration of 60 with start 100 and now 130.5 gives 60 - 30 = 30.
        long time = GamePlayer.Instance.GetSnatchManager().GetRefuseFightTime() - (long)(Time.realtimeSinceStartup - GamePlayer.Instance.GetSnatchManager().GetRefuseStartTime());
        // At zero or below, the click sound plays and the request is sent at once.
        if (time <= 0)
        {
            AudioManager.Instance.Play2DSound("Sound_130027");
            ComfrimSnatch();
        }
        else
        {
            // While time remains, the popup's confirm callback sends the same request; this path
            // plays no click sound.
            CommonObjectDelegate resetDelegate = new CommonObjectDelegate(ComfrimSnatch);
            GUIManager.Instance.ShowPopView("RefuseTimeNow", resetDelegate, null);
        }
    }

    /// <summary>
    /// args are ignored; only the cid stored by UpdateData is sent.
    /// </summary>
    private void ComfrimSnatch(params object[] args)
    {
        GamePlayer.Instance.GetSnatchManager().SendSnatchEnemy(m_nPlayerCid);
    }

}
