/*
 * Binds the HUD's labels, slider and buttons once in Init, then reads every shown value from the
 * world boss manager of the game player. While shown, it handles three logic events. An HP refresh
 * redraws the boss and ranking, an inspire event redraws the inspire level, and a close redraws
 * the boss before opening the close view. Update only keeps the revive panel and countdown
 * current. The buttons hand off to the scene manager, the inspire view or a revive request to the
 * server.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

/// <summary>
/// 世界Boss场景界面: the town HUD while the player is in the world boss scene. It shows the boss's
/// HP, the player's damage and rank, the revive countdown after a lost fight, and the inspire
/// level; it opens the inspire view, revives for gold, leaves the scene, and shows the end screen
/// when the boss closes.
/// </summary>
public class WorldBossView : IView
{
    /// <summary>
    /// Number of ranking rows; Init looks for the children Rank/1 to Rank/3.
    /// </summary>
    private const int RANK_SHOW_COUNT = 3;

    #region NGUI UI
    private UILabel m_LblBossName;
    private UISlider m_SldBossHp;
    private UILabel m_LblBossHp;
    private UILabel m_LblHurt;
    private UILabel m_LblRank;
    private UILabel m_LblInspire;
    private GameObject m_ObjRevive;
    private UILabel m_LblReviveTime;
    private UILabel[] m_LblRankNames = new UILabel[RANK_SHOW_COUNT];
    private UILabel[] m_LblRankHurts = new UILabel[RANK_SHOW_COUNT];
    #endregion

    private WorldBossManager m_Manager;

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Bottom;
        NeedUpdate = true;
        m_Manager = GamePlayer.Instance.GetWorldBossManager();

        m_LblBossName = GetChild<UILabel>("Boss/lblName");
        m_SldBossHp = GetChild<UISlider>("Boss/sldHp");
        m_LblBossHp = GetChild<UILabel>("Boss/sldHp/lblHp");
        m_LblHurt = GetChild<UILabel>("Info/lblHurt");
        m_LblRank = GetChild<UILabel>("Info/lblRank");
        m_LblInspire = GetChild<UILabel>("Info/lblInspire");
        m_ObjRevive = GetChild("Revive");
        m_LblReviveTime = GetChild<UILabel>("Revive/lblTime");
        for (int i = 0; i < RANK_SHOW_COUNT; i++)
        {
            m_LblRankNames[i] = GetChild<UILabel>("Rank/" + (i + 1) + "/lblName");
            m_LblRankHurts[i] = GetChild<UILabel>("Rank/" + (i + 1) + "/lblHurt");
        }

        EventDelegate.Add(GetChild<UIButton>("btnExit").onClick, OnClickExit);
        EventDelegate.Add(GetChild<UIButton>("btnInspire").onClick, OnClickInspire);
        EventDelegate.Add(GetChild<UIButton>("Revive/btnRevive").onClick, OnClickRevive);
    }

    protected override void OnShow()
    {
        base.OnShow();
        // These pair with the removals in OnHide; the refreshes below draw current values without
        // waiting for an event.
        AddLogicEventListener(LogicEventType.World_Boss_HPRefresh);
        AddLogicEventListener(LogicEventType.World_Boss_Inspire);
        AddLogicEventListener(LogicEventType.World_Boss_Close);
        RefreshBoss();
        RefreshInspire();
        RefreshRevive();
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.World_Boss_HPRefresh);
        RemoveLogicEventListener(LogicEventType.World_Boss_Inspire);
        RemoveLogicEventListener(LogicEventType.World_Boss_Close);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.World_Boss_HPRefresh)
        {
            RefreshBoss();
        }
        else if (package.EventType == LogicEventType.World_Boss_Inspire)
        {
            RefreshInspire();
        }
        else if (package.EventType == LogicEventType.World_Boss_Close)
        {
            // The last HP and ranking are drawn before the close view is shown.
            RefreshBoss();
            GUIManager.Instance.ShowView<WorldBossCloseView>();
        }
    }

    public override void Update()
    {
        RefreshRevive();
    }

    private void RefreshBoss()
    {
        m_LblBossName.text = m_Manager.bossName;
        // Negative HP shows as 0, and a max of 0 gives an empty bar instead of a division by zero.
        // E.g. 2500 of 10000 gives 0.25, with N0 grouping thousands by the current culture.
        float hp = Mathf.Max(0f, m_Manager.bossHp);
        m_SldBossHp.value = m_Manager.bossMaxHp > 0 ? hp / m_Manager.bossMaxHp : 0f;
        m_LblBossHp.text = string.Format("{0:N0}/{1:N0}", hp, m_Manager.bossMaxHp);
        // Damage is shown without its sign.
        m_LblHurt.text = System.Math.Abs(m_Manager.hurt).ToString();
        // A rank of 0 or below means unranked and shows a dash.
        m_LblRank.text = m_Manager.myRank > 0 ? m_Manager.myRank.ToString() : "-";

        List<BossRankData> rankList = GetMyGroupRank();
        for (int i = 0; i < RANK_SHOW_COUNT; i++)
        {
            // Rows past the ranking, or all rows when no group matches, show a dash and no damage.
            // A row with null charData shows a dash but keeps its damage.
            bool has = rankList != null && i < rankList.Count;
            m_LblRankNames[i].text = has && rankList[i].charData != null ? rankList[i].charData.name : "-";
            m_LblRankHurts[i].text = has ? rankList[i].hurt.ToString() : string.Empty;
        }
    }

    private void RefreshInspire()
    {
        m_LblInspire.text = m_Manager.worshipLv.ToString();
    }

    /// <summary>
    /// After a lost fight the player waits resurrectTime seconds (counted from resurrectLocTime)
    /// before fighting again, or revives at once with gold.
    /// </summary>
    private void RefreshRevive()
    {
        // E.g. 20 s set at 100.0 with the clock now at 107.3 leaves 12.7, shown as 13. At 0 or
        // below the panel hides.
        float left = m_Manager.resurrectTime - (Time.realtimeSinceStartup - m_Manager.resurrectLocTime);
        bool waiting = left > 0f;
        if (m_ObjRevive.activeSelf != waiting)
        {
            m_ObjRevive.SetActive(waiting);
        }
        if (waiting)
        {
            m_LblReviveTime.text = Mathf.CeilToInt(left).ToString();
        }
    }

    /// <summary>
    /// The first entry whose group equals myGroup wins; null means no list or no match.
    /// </summary>
    private List<BossRankData> GetMyGroupRank()
    {
        if (m_Manager.rankGroupList == null)
        {
            return null;
        }
        for (int i = 0; i < m_Manager.rankGroupList.Count; i++)
        {
            if (m_Manager.rankGroupList[i].group == m_Manager.myGroup)
            {
                return m_Manager.rankGroupList[i].rankList;
            }
        }
        return null;
    }

    private void OnClickExit()
    {
        GamePlayer.Instance.GetSceneManager().BackCityScene();
    }

    private void OnClickInspire()
    {
        GUIManager.Instance.ShowView<GuWuView>();
    }

    private void OnClickRevive()
    {
        // Only sends the request; the panel follows the manager's resurrect values on a later
        // Update.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBossRevive();
    }
}
