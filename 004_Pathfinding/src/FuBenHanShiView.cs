/*
 * Shows the FuBenHanShiView screen: the player's best coin record, rank, best streak and remaining
 * fights, plus a centred rank list that can be paged. On show it renders from
 * FuBenManager.hanShiData if that is set. Otherwise it requests the data and sets the static
 * m_bInit, so the FB_DataUpdate refresh that follows recentres the list. Rank rows are cloned from
 * a template on demand, reused across refreshes and hidden when there are too many. Each row's
 * GameObject is renamed to its rank, and the paging buttons and the centre callback parse that
 * name to move between rows. Exiting or destroying the view clears hanShiData, so the next show
 * fetches the data again.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class FuBenHanShiView : IView
{
    
    #region Member
    UILabel m_lblMoney;
    UILabel m_lblRank;
    UILabel m_lblStreak;
    UILabel m_lblFightTime;
    UILabel m_LblTilicost;
    GameObject m_objRankTemplate;

    UIButton m_btnFight;
    UIButton m_btnExit;
    UIButton m_btnLeft;
    UIButton m_btnRight;

    GameObject m_objVipTip;

    /// <summary>
    /// Static, so its value is shared. It is set when data is requested and cleared at the end of
    /// every InitData, so only that first refresh recentres and repositions the grid.
    /// </summary>
    public static bool m_bInit = false;
    UIScrollView m_scrollViewRank;
    UIGrid m_gridRank;
    UICenterOnChild m_ceterOnRank;

    FuBenManager m_FuBenManager;
    int m_nMaxTime;
    int m_nRemainTime;
    /// <summary>
    /// Row wrappers in list order. Entry i shows hanShiData.rankList[i] while that entry exists.
    /// </summary>
    List<SpecRankObj> m_nRankList = new List<SpecRankObj>();
    #endregion
    #region Interface
    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        m_IsAudio = true;
        m_FuBenManager = GamePlayer.Instance.GetFuBenManager();
        WidgetInit();
    }

    void WidgetInit()
    {
        m_lblMoney = this.GetChild<UILabel>("Self/Lbl_Money");
        m_lblRank = this.GetChild<UILabel>("Self/Lbl_Rank");
        m_lblStreak = this.GetChild<UILabel>("Self/Lbl_Streak");
        m_lblFightTime = this.GetChild<UILabel>("Self/Lbl_FightTime");
        m_objRankTemplate = GetChild("Info/RankTemplate");
        m_scrollViewRank = this.GetChild<UIScrollView>("Info/BottomPanel");
        m_gridRank = this.GetChild<UIGrid>("Info/BottomPanel/Grid");
        m_ceterOnRank = m_gridRank.GetComponent<UICenterOnChild>();
        m_ceterOnRank.onCenter = OnCenterOnFinish;
        m_objVipTip = GetChild("Info/Lbl_VipTip");
        m_btnFight = this.GetChild<UIButton>("Btn_Fight");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        m_btnExit = this.GetChild<UIButton>("Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnLeft = this.GetChild<UIButton>("PageButton/left");
        EventDelegate.Add(m_btnLeft.onClick, OnBtnLeftClick);
        m_btnRight = this.GetChild<UIButton>("PageButton/right");
        EventDelegate.Add(m_btnRight.onClick, OnBtnRightClick);
        m_LblTilicost = this.GetChild<UILabel>("Btn_Fight/lblTilicost");
    }

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.FB_DataUpdate);
        if (m_FuBenManager.hanShiData != null)
        {
            InitData();
        }
        else
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestFBData((int)FB_TYPE.FBHanShi);
            m_bInit = true;
        }
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.FB_DataUpdate);
        base.OnHide();
    }

    protected override void OnDestroy()
    {
        m_FuBenManager.hanShiData = null;
    }

    public override EscapeState OnEscape()
    {
        // Escape runs the same exit path, so hanShiData is cleared here too.
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.FB_DataUpdate)
        {
            InitData();
        }
    }

    void InitData()
    {
        
        m_lblMoney.text = UIHelper.GetReplaceText("BestRecord",UIHelper.GetReplaceText("RewardCoin",m_FuBenManager.hanShiData.money));
        m_lblRank.text = UIHelper.GetReplaceText("CurrentRank", UIHelper.GetReplaceText("Ranking", m_FuBenManager.hanShiData.myRank));
        m_lblStreak.text = UIHelper.GetReplaceText("HighestCombo", string.Format("{0}{1}", m_FuBenManager.hanShiData.contiKill, UIHelper.GetReplaceText("Streak")));

        m_nMaxTime = DataManager.Instance.VipDescContainer.GetMaxHanShiTime(GamePlayer.Instance.Vip);
        // m_nRemainTime is kept for OnBtnFightClick. For example, a VIP maximum of 10 and cnt 3
        // show "7/10"; at 0 or below, fighting is refused.
        m_nRemainTime = m_nMaxTime - GamePlayer.Instance.GetFuBenManager().hanShiData.cnt;
        m_lblFightTime.text = UIHelper.GetReplaceText("FightTime", m_nRemainTime, m_nMaxTime);
        // The VIP tip is shown only for Vip levels below 4.
        m_objVipTip.SetActive(GamePlayer.Instance.Vip < 4);
        int maxNum = m_FuBenManager.hanShiData.rankList.Count;
        
        // Rows are created only when the list grows beyond the number built so far. Existing rows
        // are refreshed in place.
        for (int i = 0; i < maxNum; i++)
        {
            if (m_nRankList.Count <= i)
            {
                GameObject go = CloneTemplate(m_objRankTemplate);
                // Parented under the grid so that Reposition lays the rows out.
                go.transform.parent = m_gridRank.transform;
                SpecRankObj specItem = new SpecRankObj(go);
                m_nRankList.Add(specItem);
            }
            m_nRankList[i].RefreshData(m_FuBenManager.hanShiData.rankList[i]);
        }

        // Rows left over from a longer earlier list are hidden, not destroyed.
        for (int i = maxNum; i < m_nRankList.Count; i++)
        {
            m_nRankList[i].HideItem();
        }
        if (m_bInit)
        {
            if (m_nRankList.Count > 0)
                m_ceterOnRank.CenterOn(m_nRankList[0].m_objItem.transform);
            m_gridRank.Reposition();
            m_scrollViewRank.ResetPosition();
        }
        m_bInit = false;

        m_LblTilicost.text = UIHelper.GetReplaceText("TiliCost", GamePlayer.Instance.Energy, DataManager.Instance.FBDescContainer.GetFBTiliCost(m_FuBenManager.hanShiData.fbId));
        // The cost is looked up again for the comparison. The label is red when energy is below
        // the cost and green otherwise.
        if (GamePlayer.Instance.Energy < DataManager.Instance.FBDescContainer.GetFBTiliCost(m_FuBenManager.hanShiData.fbId))
            m_LblTilicost.color = Color.red;
        else
            m_LblTilicost.color = Color.green;
    }

    void OnBtnFightClick()
    {
        if (m_nRemainTime <= 0)
        {
            GUIManager.Instance.ShowPopView("FubenFightTimeRunOut");
            return;
        }
        GamePlayer.Instance.GetFuBenManager().StartFightFB((int)FB_TYPE.FBHanShi);
    }

    void OnBtnLeftClick()
    {
        CenterOnObj(-1);
    }
    void OnBtnRightClick()
    {
        CenterOnObj(1);
    }
    /// <summary>
    /// The centred row's name is its rank, so index is 1-based. A move below 1 or past the list
    /// count is ignored. For example, centred "3" with offset -1 gives index 2 and row
    /// m_nRankList[1]. This relies on rankList ranks running 1..n in list order.
    /// </summary>
    void CenterOnObj(int offset)
    {
        if (m_ceterOnRank.centeredObject == null)
        {
            return;
        }        
        int index = int.Parse(m_ceterOnRank.centeredObject.name);
        index += offset;
        if (index < 1 || index > m_FuBenManager.hanShiData.rankList.Count)
        {
            return;
        }
        GameObject obj = m_nRankList[index - 1].m_objItem;
        // Hidden rows are not centred on.
        if (obj.activeSelf)
        {
            m_ceterOnRank.CenterOn(obj.transform);
        }
    }

    /// <summary>
    /// Left shows when the centred rank is above 1, and right shows when it is below the list
    /// count. For example, rank 1 of 5 hides left and shows right. Hidden or missing centred
    /// objects leave the buttons unchanged.
    /// </summary>
    void OnCenterOnFinish(GameObject obj)
    {
        if (m_ceterOnRank.centeredObject == null)
        {
            return;
        }
        if (!m_ceterOnRank.centeredObject.activeSelf)
        {
            return;
        }
        
        int index = int.Parse(m_ceterOnRank.centeredObject.name);
        m_btnLeft.gameObject.SetActive(index > 1);
        m_btnRight.gameObject.SetActive(index < m_FuBenManager.hanShiData.rankList.Count);
    }

    void OnBtnExitClick()
    {
        m_FuBenManager.hanShiData = null;
        Hide();
    }
    #endregion
    #region private class
    /// <summary>
    /// Wraps one cloned rank row. m_nCacheData is the entry being shown and is cleared on hide, so
    /// the info button of a hidden row does nothing.
    /// </summary>
    private class SpecRankObj
    {
        public GameObject m_objItem;
        UILabel m_lblName;
        UILabel m_lblMoney;
        UISprite m_sprVip;
        UISprite m_sprPortrait;

        UISprite m_sprRank;
        UILabel m_lblRank;

        UIButton m_btnInfo;

        RankCharData m_nCacheData;
        public SpecRankObj(GameObject go)
        {
            m_objItem = go;
            InitWgt();
        }

        void InitWgt()
        {
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblMoney = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Money");
            m_sprVip = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Vip");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_lblRank = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Rank");
            m_sprPortrait = UIHelper.GetChild<UISprite>(m_objItem, "roleBack/roleHead");
            m_btnInfo = UIHelper.GetChild<UIButton>(m_objItem, "roleBack");
            EventDelegate.Add(m_btnInfo.onClick, OnBtnInfoClick);
        }

        public void RefreshData(RankCharData data)
        {
            m_objItem.SetActive(true);
            // The rank is written into the object name so that CenterOnObj and OnCenterOnFinish
            // can parse it back.
            m_objItem.name = data.rank.ToString();
            m_nCacheData = data;
            m_lblName.text = data.charInfo.name;
            m_sprVip.spriteName = string.Format("V{0}", data.charInfo.vip);
            m_lblMoney.text = UIHelper.GetReplaceText("RewardCoin",data.charInfo.money);
            UIHelper.SetPlayerHeadSprite(m_sprPortrait, DataManager.Instance.PlayerDescContainer.GetMiniHead(data.charInfo.playerId));
            SetRank();
        }

        void SetRank()
        {
            // Ranks 1 to 3 use a medal sprite, and higher ranks use the numeric label instead.
            m_sprRank.gameObject.SetActive(m_nCacheData.rank <= 3);
            m_lblRank.gameObject.SetActive(m_nCacheData.rank > 3);
            if (m_nCacheData.rank == 1)
            {
                m_sprRank.spriteName = "1st";
            }
            else if (m_nCacheData.rank == 2)
            {
                m_sprRank.spriteName = "2nd";
            }
            else if (m_nCacheData.rank == 3)
            {
                m_sprRank.spriteName = "3rd";
            }
            else
            {
                m_lblRank.text = m_nCacheData.rank.ToString();
            }
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
            m_nCacheData = null;
        }

        void OnBtnInfoClick()
        {
            // Requests the character info only for a row that is shown, and only while
            // IsOpenRankRoleInfo is enabled.
            if (m_nCacheData != null && IOSFunctionManager.Instance.IsOpenRankRoleInfo == true)
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(m_nCacheData.charInfo.cid);
        }
    }    
    #endregion
}
