/*
 * Drives the chat share popup, which lists either the player's heroes or their backpack equipment
 * in pages of 16. The constructor takes the sorted uid lists from the hero and equip managers and
 * builds 16 reusable cells for each mode. Paging maps list index i to cell i % 16 and hides cells
 * past the end of the list. The current mode decides which group is visible and which page index
 * the shared arrow buttons and page label act on. Clicking a cell passes its name, uid and quality
 * up through ShareEquip or SharHero to the ChatView and closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatShareGroup
{
    /// <summary>
    /// Set by ShowHeroShare or ShowBageShare; the page handlers and the group toggle branch on it.
    /// </summary>
    private enum ChatShareType
    {
        Hero = 1,
        Backpack = 2
    }

    private const int MAX_NUM_PER_PAGE = 16;

    private GameObject m_GroupObj;
    private GameObject m_HeroGroup;
    private GameObject m_BagGroup;

    private ChatView m_ParentView;

    /// <summary>
    /// Page indices are 1-based.
    /// </summary>
    private int m_HeroCurPageIndex = 1;
    private int m_BagCurPageIndex = 1;

    private UILabel m_LabHeroPage;
    private UILabel m_LabBagPage;
    private UIButton m_BtnLeft;
    private UIButton m_BtnRight;

    private UIButton m_BtnHero;

    private UIGrid m_GridSpeacHero;
    private UIGrid m_GridSpeacBag;

    private List<ChatPopHero> m_Obj_HeroGroup;
    private List<ChatPopBag> m_Obj_BagGroup;

    /// <summary>
    /// Ordered uid lists, read once in the constructor; page counts and cell contents both come
    /// from them.
    /// </summary>
    private List<long> m_Obj_HeroCurPage;
    private List<long> m_Obj_BagCurPage;

    private ChatShareType m_CurShareType;

    public ChatShareGroup(GameObject obj,ChatView parentView)
    {
        m_GroupObj = obj;
        m_ParentView = parentView;

        m_Obj_HeroGroup = new List<ChatPopHero>();
        m_Obj_BagGroup = new List<ChatPopBag>();

        m_Obj_HeroCurPage = GamePlayer.Instance.GetHeroManager().SortHeroDic;
        m_Obj_BagCurPage = GamePlayer.Instance.GetEquipManager().SortEquipDic;

        UIButton btnClose = UIHelper.GetChild<UIButton>(obj, "BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);
        

        m_BtnLeft = UIHelper.GetChild<UIButton>(obj, "PageGroup/BtnLeft");
        EventDelegate.Add(m_BtnLeft.onClick,OnLeftBtnHandler);
        m_BtnRight = UIHelper.GetChild<UIButton>(obj, "PageGroup/BtnRight");
        EventDelegate.Add(m_BtnRight.onClick,OnRightBtnHandler);

        // Both fields resolve the same PageGroup/LabPage label, so hero mode and bag mode write
        // one shared page text.
        m_LabHeroPage = UIHelper.GetChild<UILabel>(obj, "PageGroup/LabPage");
        m_LabBagPage = UIHelper.GetChild<UILabel>(obj, "PageGroup/LabPage");

        m_GridSpeacHero = UIHelper.GetChild<UIGrid>(obj,"HeroGroup/Grid");
        m_GridSpeacBag = UIHelper.GetChild<UIGrid>(obj,"BagGroup/Grid");

        GameObject heroPopTemp = UIHelper.GetChild(obj, "HeroGroup/Grid/SpecHero");
        // Count is zero on a fresh list, so each loop clones exactly 16 cells from its template.
        for (int i = 0; i < MAX_NUM_PER_PAGE; ++i)
        {
            if (this.m_Obj_HeroGroup.Count <= i)
            {
                GameObject prefab = UIHelper.CloneTemplate(heroPopTemp);
                ChatPopHero hero = new ChatPopHero(prefab, this);
                m_Obj_HeroGroup.Add(hero);
            }
        }

        GameObject bagPopTemp = UIHelper.GetChild(obj, "BagGroup/Grid/SpecEquipment");
        for (int j = 0; j < MAX_NUM_PER_PAGE; ++j)
        {
            if (m_Obj_BagGroup.Count <= j)
            {
                GameObject prefab = UIHelper.CloneTemplate(bagPopTemp);
                ChatPopBag bag = new ChatPopBag(prefab, this);
                m_Obj_BagGroup.Add(bag);
            }
        }

        m_HeroGroup = UIHelper.GetChild(obj, "HeroGroup");
        m_BagGroup = UIHelper.GetChild(obj, "BagGroup");
    }

    public void ShowBageShare()
    {
        // Order matters: the mode is set first because OnShowGroup and RefreshPageNumShow branch
        // on it, and the page resets to 1 every time the popup opens.
        m_CurShareType = ChatShareType.Backpack;
        m_BagCurPageIndex = 1;
        Show();
        OnShowGroup();
        RefreshBagList(m_BagCurPageIndex);

    }

    public void ShowHeroShare()
    {
        m_CurShareType = ChatShareType.Hero;
        m_HeroCurPageIndex = 1;
        Show();
        OnShowGroup();
        RefreshHeroList(m_HeroCurPageIndex);
    }

    #region 翻页按钮处理


    private void OnLeftBtnHandler()
    {
        if (m_CurShareType == ChatShareType.Hero)
        {
            if (m_HeroCurPageIndex > 1)
            {
                m_HeroCurPageIndex = m_HeroCurPageIndex - 1;
                RefreshHeroList(m_HeroCurPageIndex);
            } 
        }
        else if(m_CurShareType == ChatShareType.Backpack)
        {
            if(m_BagCurPageIndex > 1)
            {
                m_BagCurPageIndex = m_BagCurPageIndex - 1;
                RefreshBagList(m_BagCurPageIndex);
            }
        }
    }

    private void OnRightBtnHandler()
    {
        if (m_CurShareType == ChatShareType.Hero)
        {
            // Example: 35 heroes give ceil(35/16) = 3 pages. With no heroes the count is 0, so the
            // right button never advances.
            int heroPage = Mathf.CeilToInt(m_Obj_HeroCurPage.Count * 1f / MAX_NUM_PER_PAGE);

            if (m_HeroCurPageIndex < heroPage)
            {
                m_HeroCurPageIndex = m_HeroCurPageIndex + 1;
                RefreshHeroList(m_HeroCurPageIndex);
            }
        }
        else if (m_CurShareType == ChatShareType.Backpack)
        {
            int bagPage = Mathf.CeilToInt(m_Obj_BagCurPage.Count*1f/MAX_NUM_PER_PAGE);
            if (m_BagCurPageIndex < bagPage)
            {
                m_BagCurPageIndex = m_BagCurPageIndex + 1;
                RefreshBagList(m_BagCurPageIndex);
            }
        }
    }
    #endregion

    private void RefreshPageNumShow()
    {
        
        // With an empty list the label reads "1/0" and both buttons are disabled, since 1 is at
        // most 1 and at least 0.
        int heroPage = Mathf.CeilToInt(m_Obj_HeroCurPage.Count * 1f / MAX_NUM_PER_PAGE);
        int bagPage = Mathf.CeilToInt(m_Obj_BagCurPage.Count*1f/MAX_NUM_PER_PAGE);

        if (m_CurShareType == ChatShareType.Hero)
        {
            m_LabHeroPage.text = m_HeroCurPageIndex + "/" + heroPage;
            m_BtnLeft.isEnabled = m_HeroCurPageIndex <= 1 ? false : true;

            m_BtnRight.isEnabled = m_HeroCurPageIndex >= heroPage ? false : true;
        }
        else if(m_CurShareType == ChatShareType.Backpack)
        {
            m_LabBagPage.text = m_BagCurPageIndex + "/" + bagPage;
            m_BtnLeft.isEnabled = m_BagCurPageIndex <= 1 ? false : true;

            m_BtnRight.isEnabled = m_BagCurPageIndex >= bagPage ? false : true;
        }
    }

    public void Show()
    {
        m_GroupObj.SetActive(true);
    }

    /// <summary>
    /// Also bound to the close button.
    /// </summary>
    public void Hide()
    {
        m_GroupObj.SetActive(false);
    }

    #region 分享装备与英雄
    private void OnShowGroup()
    {
        if(m_CurShareType == ChatShareType.Backpack)
        {
            m_HeroGroup.SetActive(false);
            m_BagGroup.SetActive(true);
        }
        else if (m_CurShareType == ChatShareType.Hero)
        {
            m_BagGroup.SetActive(false);
            m_HeroGroup.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新背包装备
    /// </summary>
    private void RefreshBagList(int bagPageIndex)
    {
        // Page p covers list indices (p-1)*16 to p*16-1. Example: page 3 of 35 items covers 32 to
        // 47; indices 32 to 34 fill cells 0 to 2, and cells 3 to 15 are hidden.
        for (int i = (bagPageIndex - 1) * MAX_NUM_PER_PAGE; i < bagPageIndex * MAX_NUM_PER_PAGE; ++i)
        {
            if (i < m_Obj_BagCurPage.Count)
            {
                Equip equip = GamePlayer.Instance.GetEquipManager().GetEquip(m_Obj_BagCurPage[i]);
                m_Obj_BagGroup[i % MAX_NUM_PER_PAGE].RefreshBagData(equip, i);
            }
            else
            {
                m_Obj_BagGroup[i % MAX_NUM_PER_PAGE].Hide();
            }
        }
        // Reposition runs after cells are shown or hidden, then the label and arrow buttons are
        // updated for the current mode.
        m_GridSpeacBag.Reposition();
        RefreshPageNumShow();
    }

    /// <summary>
    /// 刷新英雄
    /// </summary>
    private void RefreshHeroList(int heroPageIndex)
    {
        // Uses the same paging as RefreshBagList, over hero uids.
        for (int i = (heroPageIndex - 1) * MAX_NUM_PER_PAGE; i < heroPageIndex * MAX_NUM_PER_PAGE; ++i)
        {
            if (i < m_Obj_HeroCurPage.Count)
            {
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(m_Obj_HeroCurPage[i]);
                m_Obj_HeroGroup[i % MAX_NUM_PER_PAGE].RefreshHeroData(hero);
            }
            else
            {
                m_Obj_HeroGroup[i % MAX_NUM_PER_PAGE].Hide();
            }
        }
        m_GridSpeacHero.Reposition();
        RefreshPageNumShow();
    }

    /// <summary>
    /// 发送装备分享
    /// </summary>
    public void ShareEquip(string equipName,long equipUid,int equipQulity)
    {
        m_ParentView.SendEquipShare(equipName,equipUid, equipQulity);

        // The popup hides right after the ChatView sends, so one click shares one item.
        Hide();
    }

    /// <summary>
    /// 发送英雄分享
    /// </summary>
    public void SharHero(string heroName,long heroUid,int heroQulity)
    {
        m_ParentView.SendHeroShare(heroName,heroUid,heroQulity);

        Hide();
    }

    #endregion

    /// <summary>
    /// One reusable hero cell. It keeps the last Hero passed to RefreshHeroData, so a click shares
    /// that hero.
    /// </summary>
    public class ChatPopHero
    {
        public GameObject m_GameObject;
        private ChatView m_ChatPopView;
        private ChatShareGroup m_ParentHero;

        //英雄显示
        private UISprite m_Spr_HeroIcon;
        private UISprite m_Spr_HeroRank;
        private UISprite m_Spr_HeroEffect;

        private int starNum = 5;
        private List<UISprite> m_Spr_Stars = new List<UISprite>();

        private Hero m_CurHero;

        public ChatPopHero(GameObject go, ChatShareGroup parent)
        {
            m_ParentHero = parent;
            m_GameObject = go;
            ChatPopInit();
        }

        private void ChatPopInit()
        {
            UIButton btn = m_GameObject.GetComponent<UIButton>();
            EventDelegate.Add(btn.onClick, OnBtnClick);
            m_Spr_HeroIcon = UIHelper.GetChild<UISprite>(m_GameObject, "Spr_Icon");
            m_Spr_HeroRank = UIHelper.GetChild<UISprite>(m_GameObject, "Spr_Rank");
            m_Spr_HeroEffect = UIHelper.GetChild<UISprite>(m_GameObject, "Spr_Effect");
            // Exactly five star sprites, Star_1 to Star_5, are bound here. RefreshHeroData reads
            // five names from GetStarNameList, so that list must hold at least five.
            for (int i = 0; i < starNum; ++i)
            {
                UISprite spriteStar = UIHelper.GetChild<UISprite>(m_GameObject, "Grid_Star/Star_" + (i + 1));
                m_Spr_Stars.Add(spriteStar);
            }

        }

        public void RefreshHeroData(Hero hero)
        {
            Show();
            m_CurHero = hero;
            UIHelper.SetHeroHeadSprite(m_Spr_HeroIcon, hero.BaseData.m_resCode);
            m_Spr_HeroRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
            UIHelper.SetItemEffect(m_Spr_HeroEffect, hero.Color);
            List<string> listStarNum = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < starNum; ++i)
            {
                m_Spr_Stars[i].spriteName = listStarNum[i];
            }         
        }

        private void OnBtnClick()
        {
            // The shared name is built from the base name and the rank; uid and Color identify the
            // hero and its quality.
            m_ParentHero.SharHero(UIHelper.GetHeroPrefixName(m_CurHero.BaseData.m_name,m_CurHero.Rank),
                                                             m_CurHero.Uid, m_CurHero.Color);
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }
    }

    /// <summary>
    /// One reusable equipment cell. ItemIcon routes its click to OnBtnItemClick, which shares the
    /// equip last set by RefreshBagData.
    /// </summary>
    public class ChatPopBag
    {
        private GameObject m_GameObject;
        private ChatShareGroup m_Parent;

        //装备的显示
        private ItemIcon m_ItemIcon;
        private Equip m_CurEquip;
        private UILabel m_lblEquipName;

        public ChatPopBag(GameObject go, ChatShareGroup parent)
        {
            m_GameObject = go;
            m_Parent = parent;
            m_ItemIcon = new ItemIcon(go, OnBtnItemClick);
            m_lblEquipName = UIHelper.GetChild<UILabel>(m_GameObject, "lblName");
        }

        public void RefreshBagData(Equip bag, int index)
        {
            Show();

            m_CurEquip = bag;
            m_ItemIcon.RefreshIcon(1, bag.TempId);
            
            UIHelper.GetEquipPrefixName(m_lblEquipName,bag);
            // A positive enhancement level shows on the icon's number label; for example, IntenLv
            // 3 gives "+3". At 0 the label is hidden, so a reused cell shows no leftover text.
            if (bag.IntenLv > 0)
            {
                m_ItemIcon.lblNum.text = string.Format("+{0}", bag.IntenLv);
                m_ItemIcon.lblNum.gameObject.SetActive(true);
            }
            else
            {
                m_ItemIcon.lblNum.gameObject.SetActive(false);
            }
        }

        private void OnBtnItemClick(GameObject obj)
        {
            // The quality passed here is the base data's m_color, while the hero cell passes
            // Hero.Color.
            m_Parent.ShareEquip(UIHelper.GetEquipName(m_CurEquip), m_CurEquip.Uid, m_CurEquip.BaseData.m_color);
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }
    }
}
