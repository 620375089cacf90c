/*
 * Drives the member detail panel of a force view. It shows a member's name, office, fight value
 * and up to three heroes, and picks which management buttons are visible from the viewer's office
 * and the member's office. UpdateData stores the member's cid and name, which the promotion,
 * demotion, demise and fire buttons use later. Each of those buttons opens a confirmation popup
 * whose callback sends the matching request through the force manager. Hero slots route clicks
 * back here, and closing asks the parent ForceView to show the member hall.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class ForceView_MemberInfo
{
    GameObject m_objWgt;
    ForceView m_parent;

    UILabel m_lblName;
    UILabel m_lblOffice;
    UILabel m_lblFightValue;

    List<SpecHeroItem> m_HeroList = new List<SpecHeroItem>();

    UIButton m_btnPromotion;
    UIButton m_btnDemotion;
    UIButton m_btnDemise;
    UIButton m_btnFire;
    UIButton m_btnHide;

    ForceManager m_ForceManager;

    /// <summary>
    /// Target of every confirmation callback. It holds the member from the latest UpdateData, so a
    /// popup confirmed after another UpdateData acts on the newer member.
    /// </summary>
    int m_PlayerCid = 0;
    string m_PlayerName = string.Empty;

    /// <summary>
    /// Kept for hero clicks, which look up the clicked hero in this member's hero list.
    /// </summary>
    UnionMemberInfoData m_curData;

    public ForceView_MemberInfo(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    void InitUI()
    {
        m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_Name");
        m_lblOffice = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_Office");
        m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_FightValue");


        // Builds exactly three hero slots from headBack1, headBack2 and headBack3. UpdateData
        // fills and hides slots against this fixed list.
        for (int i = 0; i < 3; i++)
        {
            GameObject objItem = UIHelper.GetChild(m_objWgt, string.Format("Info/headBack{0}", i + 1));
            SpecHeroItem item = new SpecHeroItem(objItem, this);
            m_HeroList.Add(item);
        }

        m_btnPromotion = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btns/Btn_Promotion");
        EventDelegate.Add(m_btnPromotion.onClick, OnBtnPromotionClick);

        m_btnDemotion = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btns/Btn_Demotion");
        EventDelegate.Add(m_btnDemotion.onClick, OnBtnDemotionClick);

        m_btnDemise = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btns/Btn_Demise");
        EventDelegate.Add(m_btnDemise.onClick, OnBtnDemiseClick);

        m_btnFire = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btns/Btn_Dismassal");
        EventDelegate.Add(m_btnFire.onClick, OnBtnFireClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData(UnionMemberInfoData data)
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(true);
        m_PlayerCid = data.charInfo.cid;
        m_PlayerName = data.charInfo.name;
        m_curData = data;


        int office = data.position;

        m_lblName.text = data.charInfo.name;

        m_lblOffice.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(data.position);
        m_lblFightValue.text = data.charInfo.fightValue.ToString();


        // Fills the first cnt slots and hides the rest: a member with two heroes shows slots 1 and
        // 2 and hides slot 3.
        int cnt = data.charInfo.heros.Count;
        for (int i = 0; i < cnt; i++)
        {
            m_HeroList[i].UpdateData(data.charInfo.heros[i]);
        }

        for (int i = cnt; i < m_HeroList.Count; i++)
        {
            m_HeroList[i].HideItem();
        }

        // Promotion and demotion first need permission for the viewer's own office. The member's
        // office then decides: 1 shows neither, 2 shows only demotion, and any other value shows
        // only promotion.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnablePromotion(m_ForceManager.CurForceOffice))
        {
            if (office == 1)
            {
                m_btnPromotion.gameObject.SetActive(false);
                m_btnDemotion.gameObject.SetActive(false);
            }
            else if (office == 2)
            {
                m_btnPromotion.gameObject.SetActive(false);
                m_btnDemotion.gameObject.SetActive(true);
            }
            else
            {
                m_btnPromotion.gameObject.SetActive(true);
                m_btnDemotion.gameObject.SetActive(false);
            }
        }
        else
        {
            m_btnPromotion.gameObject.SetActive(false);
            m_btnDemotion.gameObject.SetActive(false);
        }

        // Demise is offered only if the viewer's office allows it and the member's office is not
        // 1.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableDemise(m_ForceManager.CurForceOffice) && office != 1)
        {
            m_btnDemise.gameObject.SetActive(true);
        }
        else
        {
            m_btnDemise.gameObject.SetActive(false);
        }

        // Kicking needs permission and a member office other than 1. A member in office 2 can be
        // kicked only when the viewer's office is 1.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableKickMember(m_ForceManager.CurForceOffice) && office != 1 &&
            ((office != 2) || (office == 2 && m_ForceManager.CurForceOffice == 1)))
        {
            m_btnFire.gameObject.SetActive(true);
        }
        else
        {
            m_btnFire.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hands the stored cid back to the parent's member-info click handler, as if that member had
    /// been clicked again.
    /// </summary>
    public void ReqRefreshData()
    {
        m_parent.OnBtnMemberInfoClick(m_PlayerCid);
    }

    void OnBtnDemotionClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        // The member's name goes into both object arrays given to the popup. ConfirmDemotion
        // ignores its arguments and uses the stored cid.
        GUIManager.Instance.ShowPopView("ForceConfirmDemotion",
            new CommonObjectDelegate(ConfirmDemotion), new object[] { m_PlayerName },
            new object[]
            {
                m_PlayerName,
            });
    }

    void ConfirmDemotion(params object[] args)
    {
        m_ForceManager.SendDemotionMember(m_PlayerCid);
    }

    void OnBtnPromotionClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        GUIManager.Instance.ShowPopView("ForceConfrimPromotion",
            new CommonObjectDelegate(ConfirmPromotion), new object[] { m_PlayerName },
            new object[]
            {
                m_PlayerName,
            });
    }

    void ConfirmPromotion(params object[] args)
    {
        m_ForceManager.SendPromotionMember(m_PlayerCid);
    }

    void OnBtnFireClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        GUIManager.Instance.ShowPopView("ForceConfrimFire",
            new CommonObjectDelegate(ConfirmFire), new object[] { m_PlayerName },
            new object[]
            {
                m_PlayerName,
            });
    }

    void ConfirmFire(params object[] args)
    {
        m_ForceManager.SendFireMember(m_PlayerCid);
    }

    void OnBtnDemiseClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        GUIManager.Instance.ShowPopView("ForceConfirmDemise",
            new CommonObjectDelegate(ConfirmDemise), new object[] { m_PlayerName },
            new object[]
            {
                m_PlayerName,
            });
    }

    void ConfirmDemise(params object[] args)
    {
        m_ForceManager.SendDemiseMember(m_PlayerCid);
    }

    /// <summary>
    /// The hero list comes from the member last passed to UpdateData, not from the player's own
    /// heroes.
    /// </summary>
    void OnBtnHeroClick(long heroUid)
    {
        UIHelper.ShowHeroInfo(m_curData.charInfo.heros, heroUid);
    }

    /// <summary>
    /// Hides only this panel; the parent decides what the member hall shows.
    /// </summary>
    void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMemberHall();
    }

    /// <summary>
    /// One hero slot. Its root sprite shows the quality frame and also receives clicks for the
    /// whole slot.
    /// </summary>
    class SpecHeroItem
    {
        ForceView_MemberInfo m_parentWgt;

        GameObject m_objItem;
        UISprite m_sprRank;
        UISprite m_sprIcon;
        UISprite m_sprMili;
        UILabel m_lblLv;
        UILabel m_lblFightValue;
        UILabel m_lblName;

        long m_curHeroUid;

        public SpecHeroItem(GameObject obj, ForceView_MemberInfo parent)
        {
            m_objItem = obj;
            m_parentWgt = parent;

            m_sprRank = m_objItem.GetComponent<UISprite>();

            UIEventListener.Get(m_sprRank.gameObject).onClick = OnBtnHeroClick;

            m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "headIcon");

            m_sprMili = UIHelper.GetChild<UISprite>(m_objItem, "army");

            m_lblLv = UIHelper.GetChild<UILabel>(m_objItem, "lblLv");

            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "lblFightNum");

            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "lblName");
        }

        public void UpdateData(HeroData hero)
        {
            m_curHeroUid = hero.id;
            // The uid is stored before this check. If the hero has no description, the slot keeps
            // its old visuals and active state, but a click reports the new uid.
            if (DataManager.Instance.HeroDesContainer.GetData(hero.tempID) == null) return;

            HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(hero.tempID);

            // The colour tier comes from the hero's base quality and awakening, and drives both
            // the frame sprite and the name colour.
            int color = UIHelper.GetColorByAwoke(heroDesc.m_quality, hero.awoke);

            m_objItem.SetActive(true);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(color);
            UIHelper.SetHeroHeadSprite(m_sprIcon, heroDesc.m_resCode);

            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(heroDesc.m_armyType, ESide.SIDE_Self);

            m_lblLv.text = string.Format("Lv.{0}", hero.lv);

            m_lblFightValue.text = hero.fightValue.ToString();

            m_lblName.text = heroDesc.m_name;

            m_lblName.color = UIHelper.GetQualityColor(color);
        }

        void OnBtnHeroClick(GameObject obj)
        {
            m_parentWgt.OnBtnHeroClick(m_curHeroUid);
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
}
