/*
 * Shows the end-of-battle result screen from the manager's ChiBiResult: which camp won, each
 * side's total score and top-three ranking, the player's own rank, score and group, and a list of
 * rewards. Widgets are bound once in Init. OnShow fills them again from the manager each time the
 * view opens. Closing hides the view, then tells ChiBiManager and RichPopManager that the result
 * display is finished. PlayerItem draws one ranking row and requests that player's character info
 * when the row is clicked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 群雄逐鹿结算界面
/// </summary>
public class ChiBiZhiZhanResultPanel : IView
{
    #region 组件
    //左侧总积分
    private UILabel m_lblWeiScore;
    //右侧总积分
    private UILabel m_lblShuScore;
    //Shu阵营胜利
    private GameObject m_objWin_Shu;
    //Wei阵营胜利
    private GameObject m_objWin_Wei;
    //自身积分
    private UILabel m_lblScore;
    //自身Rank
    private UILabel m_lblRank;
    //所属组别
    private UILabel m_lblGroup;
    //退出按钮
    private UIButton m_btnExit;
    #endregion

    #region 数据

    //掉落列表
    private List<ItemIcon> m_nDropList = new List<ItemIcon>();

    //左侧积分榜列表
    private List<PlayerItem> m_nWeiRankList = new List<PlayerItem>();

    //右侧积分榜列表
    private List<PlayerItem> m_nShuRankList = new List<PlayerItem>();

    //群雄逐鹿管理
    private ChiBiManager m_ChiBiManager;
    #endregion

    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        m_ChiBiManager = GamePlayer.Instance.GetChiBiManager();
        WidgetInit();
    }

    #region 组件初始化

    private void WidgetInit()
    {
        // Three reward slots, bound to "Drop/Grid/0" to "Drop/Grid/2". UpdateDrop fills them by
        // position.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GetChild("Drop/Grid/" + i.ToString());
            ItemIcon item = new ItemIcon(obj);
            m_nDropList.Add(item);
        }

        m_lblWeiScore = this.GetChild<UILabel>("LeftSide/Lbl_Score");

        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GetChild("LeftSide/ScrollView/Players/" + i.ToString());
            PlayerItem item = new PlayerItem(obj);
            m_nWeiRankList.Add(item);
        }

        m_lblShuScore = this.GetChild<UILabel>("RightSide/Lbl_Score");

        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GetChild("RightSide/ScrollView/Players/" + i.ToString());
            PlayerItem item = new PlayerItem(obj);
            m_nShuRankList.Add(item);
        }

        m_lblScore = this.GetChild<UILabel>("SelfInfo/Score/Lbl_Score");
        m_lblRank = this.GetChild<UILabel>("SelfInfo/Rank/Lbl_Rank");
        m_lblGroup = this.GetChild<UILabel>("SelfInfo/Lbl_Group");
        m_objWin_Shu = GetChild("PublicInfo/Side/Lbl_Shu");
        m_objWin_Wei = GetChild("PublicInfo/Side/Lbl_Wei");

        m_btnExit = this.GetChild<UIButton>("Background/Btn_Close");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExit);
    }

    #endregion

    protected override void OnHide()
    {
        
    }
    protected override void OnShow()
    {
        InitData();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        // winCamp 1 shows the Shu label and 2 shows the Wei label. Any other value shows neither.
        m_objWin_Shu.SetActive(m_ChiBiManager.ChiBiResult.winCamp == 1);
        m_objWin_Wei.SetActive(m_ChiBiManager.ChiBiResult.winCamp == 2);
        UpdateWeiRank();
        UpdateShuRank();
        UpdateDrop();
        m_lblRank.text = m_ChiBiManager.ChiBiResult.myRank.ToString();
        m_lblScore.text = m_ChiBiManager.ChiBiResult.score.ToString();
        // The group label is set only when ChiBiData exists. Otherwise it keeps the text from the
        // previous showing.
        if (m_ChiBiManager.ChiBiData != null)
        {
            m_lblGroup.text = DataManager.Instance.ChiBiBattleIntegralDescContainer.GetGroupDesc(m_ChiBiManager.ChiBiData.group);
        }
    }

    /// <summary>
    /// 更新WeiRank
    /// </summary>
    private void UpdateWeiRank()
    {
        // The Wei widgets on the left side are filled from the result's right-side score and
        // ranking, and UpdateShuRank does the reverse.
        m_lblWeiScore.text = m_ChiBiManager.ChiBiResult.rightScore.ToString();
        int count = m_ChiBiManager.ChiBiResult.rightRank.Count;

        // Each ranking has three rows, so rightRank must hold at most three entries. Unused rows
        // are hidden. For example, 2 entries hide row 2.
        for (int i = 0; i < count; i++)
        {
            netData.ScoreRankData data = m_ChiBiManager.ChiBiResult.rightRank[i];
            m_nWeiRankList[i].InitData(data.charInfo,data.rank, data.score,data.streakCnt);
        }
        for (int i = count; i < 3; i++)
        {
            m_nWeiRankList[i].HideWgt();
        }
    }

    /// <summary>
    /// 更新ShuRank
    /// </summary>
    private void UpdateShuRank()
    {
        m_lblShuScore.text = m_ChiBiManager.ChiBiResult.leftScore.ToString();
        // The same three-row limit applies to leftRank.
        int count = m_ChiBiManager.ChiBiResult.leftRank.Count;
        for (int i = 0; i < count; i++)
        {
            netData.ScoreRankData data = m_ChiBiManager.ChiBiResult.leftRank[i];
            m_nShuRankList[i].InitData(data.charInfo, data.rank, data.score, data.streakCnt);
        }
        for (int i = count; i < 3; i++)
        {
            m_nShuRankList[i].HideWgt();
        }
    }

    /// <summary>
    /// 更新奖励
    /// </summary>
    private void UpdateDrop()
    {
        string[] drop = CommonDefine.ChiBiDefine.m_Reward;
        int type = 0;
        int id = 0;
        // Each reward string is read with XmlHelper, field 1 as the item type and field 2 as the
        // id. The reward array must not be longer than the three slots.
        for (int i = 0; i < drop.Length; i++)
        {
            type = XmlHelper.GetIntValue(drop[i],1);
            id = XmlHelper.GetIntValue(drop[i], 2);
            m_nDropList[i].RefreshIcon(id, type, 0,null);
        }
        for (int i = drop.Length; i < m_nDropList.Count; i++)
        {
            m_nDropList[i].cacheObj.SetActive(false);
        }
    }

    /// <summary>
    /// 退出按钮
    /// </summary>
    private void OnBtnExit()
    {
        // The view is hidden first. Then the manager and RichPopManager are told that the result
        // display is finished.
        GUIManager.Instance.HideView<ChiBiZhiZhanResultPanel>();
        m_ChiBiManager.ShowResultFinish();
        RichPopManager.Instance.EndPopShow();
    }

    /// <summary>
    /// 积分榜ITEM
    /// </summary>
    public class PlayerItem
    {
        //物体
        private GameObject m_objWgt;
        //排名值
        private UILabel m_lblRank;
        //角色名
        private UILabel m_lblName;
        //角色积分
        private UILabel m_lblScore;
        //玩家头像
        private UISprite m_sprHeadIcon;
        //KillNums
        private UILabel m_lblKillNums;

        private int m_nCid;

        public PlayerItem(GameObject obj)
        {
            m_objWgt = obj;
            m_lblRank = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Rank");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
            m_lblScore = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Score");
            m_sprHeadIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon");
            m_lblKillNums = UIHelper.GetChild<UILabel>(m_objWgt, "Spr_Icon/Lbl_KillNum");

            // The click handler is registered once. It sends the cid stored by the most recent
            // InitData call, so a reused row requests the player it currently shows.
            UIEventListener.Get(m_objWgt).onClick = OnBtnItemClick;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(netData.CharInfoData data, int rank, int score, int streak)
        {
            m_objWgt.SetActive(true);
            m_nCid = data.cid;
            // Rank and score are put into localized templates by key. The streak count is shown as
            // a plain number next to the head icon.
            m_lblRank.text = UIHelper.GetReplaceText("Ranking", rank);
            m_lblName.text = data.name;
            m_lblScore.text = UIHelper.GetReplaceText("Score", score);
            m_lblKillNums.text = streak.ToString();
            string mini = DataManager.Instance.PlayerDescContainer.GetMiniHead(data.playerId);
            UIHelper.SetPlayerHeadSprite(m_sprHeadIcon, mini);
        }

        private void OnBtnItemClick(GameObject obj)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(m_nCid);
        }

        /// <summary>
        /// 隐藏物体
        /// </summary>
        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }
    }

}
