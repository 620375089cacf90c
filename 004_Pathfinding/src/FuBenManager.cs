/*
 * Keeps client state for three dungeon modes and for incoming dungeon invites. EnterFB sets a
 * waiting flag and requests data. SetFuBenData stores the payload for fbType 1, 2 or 3, and
 * OnEnterFB opens that mode's view only while the flag is set; otherwise it only broadcasts
 * FB_DataUpdate. Team lists change through server callbacks that each raise FB_TeamChange. Invites
 * use two parallel lists, requests and per-invite countdowns, which a one-second timer decrements
 * and prunes together.
 */
using System.Collections.Generic;
using netData;

public class FuBenManager
{
    public FubenCntData fubenCntData;

    public HanShiBKData hanShiData;

    public TaoFaDZData dongZhuoData;

    public List<FubenTeamChar> dongZhuoTeam = new List<FubenTeamChar>();

    public SheZhanQRData sheZhanQNData;

    public List<FubenTeamChar> qunSheTeam = new List<FubenTeamChar>();

    public List<long> qunSheSelectHeros = new List<long>();

    private FB_TYPE m_FbType = FB_TYPE.FBHanShi;

    public float worldHelpCD;

    public bool m_bNeedShowBeKick;

    /// <summary>
    /// Ticks an invite stays listed; with the one-second timer, 30 ticks last about 30 seconds.
    /// </summary>
    private int m_nInivitedStayTime = 30;

    public int m_nInviteRemainTime;

    /// <summary>
    /// Parallel to m_nInviteTimeDic: index i in both lists belongs to the same invite, so every add
    /// and remove must touch both lists.
    /// </summary>
    public List<FubenReqData> m_nInvitedDic = new List<FubenReqData>();

    public List<int> m_nInviteTimeDic = new List<int>();

    private bool m_IsWatingFBData;

    public bool m_bHaveOpInFB;

    /// <summary>
    /// Per-mode flag for whether an opening notice is pending; ClearFubenOpen seeds all five keys
    /// with false.
    /// </summary>
    private Dictionary<FightWorldType, bool> m_bShowFuBenOpen = new Dictionary<FightWorldType, bool>();

    public FB_TYPE FbType
    {
        get
        {
            return this.m_FbType;
        }
    }

    public FuBenManager()
    {
        this.ClearFubenOpen();
    }

    public void EnterFB(FB_TYPE fbType)
    {
        // The flag is set before the request so that the reply opens the view instead of being
        // treated as a plain refresh.
        this.m_IsWatingFBData = true;
        this.m_FbType = fbType;
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestFBData((int)fbType);
    }

    public void SetFuBenCntData(FubenCntData data)
    {
        this.fubenCntData = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_MainViewRefresh);
    }

    public void RequsetFuBtnCnt()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequsetEnterFB();
    }

    public void SetFuBenData(FubenData data)
    {
        // fbType 1 replaces only hanShiData. Types 2 and 3 also replace their team list with the
        // payload's own list object, and type 3 rebuilds qunSheSelectHeros from the payload hero
        // ids. Any other value stores nothing but still reaches OnEnterFB.
        if (data.fbType == 1)
        {
            this.hanShiData = data.f1;
        }
        else if (data.fbType == 2)
        {
            this.dongZhuoData = data.f2;
            this.dongZhuoTeam = this.dongZhuoData.team;
        }
        else if (data.fbType == 3)
        {
            this.sheZhanQNData = data.f3;
            this.qunSheTeam = this.sheZhanQNData.team;
            this.qunSheSelectHeros.Clear();
            for (int i = 0; i < this.sheZhanQNData.heros.Count; i++)
            {
                this.qunSheSelectHeros.Add(this.sheZhanQNData.heros[i].id);
            }
        }
        this.OnEnterFB((FB_TYPE)data.fbType);
    }

    private void OnEnterFB(FB_TYPE fbType)
    {
        if (this.m_IsWatingFBData)
        {
            // The flag is cleared first, so later pushes of dungeon data only raise FB_DataUpdate.
            this.m_IsWatingFBData = false;
            if (fbType == FB_TYPE.FBHanShi)
            {
                FuBenHanShiView.m_bInit = true;
                GUIManager.Instance.ShowView<FuBenHanShiView>();
            }
            else if (fbType == FB_TYPE.FBDongZhou)
            {
                GUIManager.Instance.ShowView<FuBenDongZhuoView>();
                this.m_bHaveOpInFB = false;
            }
            else if (fbType == FB_TYPE.FBSheZhan)
            {
                GUIManager.Instance.ShowView<FuBenSheZhanView>();
                this.m_bHaveOpInFB = false;
            }
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_DataUpdate);
        }
    }

    public void StartFightFB(int fbIndex)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().StartFB(fbIndex);
    }

    public void InviteFriendToFB(int cid, int fbType)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestFriendToFB(cid, fbType);
    }

    public void CbAddParnter(FubenTeamChar data, int fbType)
    {
        // Only modes 2 and 3 keep team lists; any other fbType changes nothing here but still
        // raises FB_TeamChange.
        if (fbType == 2)
        {
            this.dongZhuoTeam.Add(data);
        }
        else if (fbType == 3)
        {
            this.qunSheTeam.Add(data);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_TeamChange, new object[]
        {
            fbType
        });
    }

    public void RequestDeletePartner(int cid, int fbType)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestDeleteFBPartner(cid, fbType);
    }

    public void CbDeletePartner(int cid, int fbType)
    {
        if (fbType == 2)
        {
            // Find returns null when no member has this cid, and List.Remove(null) then removes
            // nothing and returns false.
            this.dongZhuoTeam.Remove(this.dongZhuoTeam.Find((FubenTeamChar obj) => obj.cid == cid));
        }
        else if (fbType == 3)
        {
            this.qunSheTeam.Remove(this.qunSheTeam.Find((FubenTeamChar obj) => obj.cid == cid));
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_TeamChange, new object[]
        {
            fbType
        });
    }

    /// <summary>
    /// Performs the same removal and raises the same event as CbDeletePartner.
    /// </summary>
    public void ReceiveFubenPartnerLeave(int cid, int fbType)
    {
        if (fbType == 2)
        {
            this.dongZhuoTeam.Remove(this.dongZhuoTeam.Find((FubenTeamChar obj) => obj.cid == cid));
        }
        else if (fbType == 3)
        {
            this.qunSheTeam.Remove(this.qunSheTeam.Find((FubenTeamChar obj) => obj.cid == cid));
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_TeamChange, new object[]
        {
            fbType
        });
    }

    public void SetWorldHelpCD()
    {
        // The cooldown starts at the chat interval constant and WorldCDCount lowers it by 1 each
        // second; an interval of 10 gives ten ticks before the timer is destroyed.
        this.worldHelpCD = CommonDefine.ChatDefine.m_MaxChatInterval;
        TimerManager.Instance.AddRealTimerRepeat("FuBenWorldCD", 1f, new TimerManager.TimerManagerHandler(this.WorldCDCount));
        this.SetHaveOpInFb();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_WorldInvitedCD, new object[0]);
    }

    public void SetHaveOpInFb()
    {
        this.m_bHaveOpInFB = true;
    }

    private void WorldCDCount()
    {
        this.worldHelpCD -= 1f;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_WorldInvitedCD, new object[0]);
        // Using <= 0 also stops the timer when the value starts at zero or below.
        if (this.worldHelpCD <= 0f)
        {
            TimerManager.Instance.Destroy("FuBenWorldCD");
        }
    }

    public void OnReceiveSetFB3Team(TeamData heroList)
    {
        this.qunSheSelectHeros.Clear();
        for (int i = 0; i < heroList.pveTeam.Count; i++)
        {
            this.qunSheSelectHeros.Add(heroList.pveTeam[i].heroId);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_SheZhan_HeroRefresh, new object[0]);
    }

    public void OnReceiveFB3Enemy(int fbId)
    {
        // Requires sheZhanQNData to have been set by an fbType 3 SetFuBenData call, since only its
        // fbId field is updated.
        this.sheZhanQNData.fbId = fbId;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FB_SheZhan_EnemyRefresh, new object[0]);
    }

    /// <summary>
    /// Reads through GamePlayer.Instance.GetFuBenManager() rather than this instance; modes other
    /// than FBDongZhou and FBSheZhan give false. When the result is true, the FuBenInFight popup is
    /// shown as a side effect.
    /// </summary>
    public bool CheckIsInFight()
    {
        bool result = false;
        if (this.m_FbType == FB_TYPE.FBDongZhou)
        {
            result = GamePlayer.Instance.GetFuBenManager().dongZhuoData.battleing;
        }
        else if (this.m_FbType == FB_TYPE.FBSheZhan)
        {
            result = GamePlayer.Instance.GetFuBenManager().sheZhanQNData.battleing;
        }
        if (result)
        {
            GUIManager.Instance.ShowPopView("FuBenInFight", new object[0]);
        }
        return result;
    }

    public void ReceiveBeKick()
    {
        this.m_bNeedShowBeKick = false;
        // In a GameFight state the kick popup is not shown, and m_bNeedShowBeKick is set instead.
        if (!GameMain.Instance.IsGameState<GameFight>())
        {
            RichPopManager.Instance.StartPopShow(RichPopShowType.FuBenKicked, new object[0]);
        }
        else
        {
            this.m_bNeedShowBeKick = true;
        }
    }

    public void ReceiveFBInvited(FubenReqData data)
    {
        // Every invite, new or repeated, resets the shared remaining time to the full stay time.
        this.m_nInviteRemainTime = this.m_nInivitedStayTime;
        int num = -1;
        // The scan does not stop early, so the last slot with the same sender cid wins; a repeated
        // invite refreshes that slot's countdown instead of adding a duplicate.
        for (int i = 0; i < this.m_nInvitedDic.Count; i++)
        {
            if (this.m_nInvitedDic[i].cid == data.cid)
            {
                num = i;
            }
        }
        if (num >= 0)
        {
            this.m_nInviteTimeDic[num] = this.m_nInivitedStayTime;
        }
        else
        {
            this.m_nInvitedDic.Add(data);
            this.m_nInviteTimeDic.Add(this.m_nInivitedStayTime);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ZhuZhan, new object[0]);
        // The countdown timer runs outside a fight and is stopped during GameFight, so pending
        // invites hold their time while it is stopped.
        if (!GameMain.Instance.IsGameState<GameFight>())
        {
            this.StartSubInviteDicTime();
        }
        else
        {
            this.StopSubInviteDicTime();
        }
    }

    public void StartSubInviteDicTime()
    {
        TimerManager.Instance.AddRealTimerRepeat("UpdateFubenInviteTime", 1f, new TimerManager.TimerManagerHandler(this.UpdateFubenInviteTime));
    }

    private void StopSubInviteDicTime()
    {
        TimerManager.Instance.Destroy("UpdateFubenInviteTime");
    }

    private void UpdateFubenInviteTime()
    {
        // The shared counter drops once per tick, however many invites are pending.
        if (this.m_nInviteRemainTime > 0)
        {
            this.m_nInviteRemainTime--;
        }
        for (int i = 0; i < this.m_nInviteTimeDic.Count; i++)
        {
            // Each invite's countdown drops by one. At zero, both parallel entries are removed and
            // i steps back so the entry shifted into slot i is still checked; counts [1, 5] become
            // [4] after one tick.
            this.m_nInviteTimeDic[i]--;
            if (this.m_nInviteTimeDic[i] <= 0)
            {
                this.m_nInviteTimeDic.RemoveAt(i);
                this.m_nInvitedDic.RemoveAt(i);
                i--;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ZhuZhanClear, new object[0]);
            }
        }
        // The timer stops itself once no invites remain; the next ReceiveFBInvited outside a fight
        // starts it again.
        if (this.m_nInvitedDic.Count == 0)
        {
            this.StopSubInviteDicTime();
        }
    }

    public void ClearFBInvitedData()
    {
        this.m_nInvitedDic.Clear();
        this.m_nInviteTimeDic.Clear();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ZhuZhanClear, new object[0]);
    }

    /// <summary>
    /// index must be valid for both lists, or RemoveAt throws ArgumentOutOfRangeException.
    /// </summary>
    public void DelFBInvitedData(int index)
    {
        this.m_nInvitedDic.RemoveAt(index);
        this.m_nInviteTimeDic.RemoveAt(index);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ZhuZhanClear, new object[0]);
    }

    public void ShowFB1Rank()
    {
        GamePlayer.Instance.GetRankManager().specificalIndex = ERankType.FuBenMoney;
        GUIManager.Instance.ShowView<RankView>();
    }

    /// <summary>
    /// Only the five listed function ids set a flag; any other id is ignored.
    /// </summary>
    public void CacheFubenbOpen(FUNCTION_ID id)
    {
        if (id == FUNCTION_ID.Trail)
        {
            this.m_bShowFuBenOpen[FightWorldType.Trial] = true;
        }
        else if (id == FUNCTION_ID.BraveTrail)
        {
            this.m_bShowFuBenOpen[FightWorldType.BraveTrial] = true;
        }
        else if (id == FUNCTION_ID.FB1)
        {
            this.m_bShowFuBenOpen[FightWorldType.HanShi] = true;
        }
        else if (id == FUNCTION_ID.FB2)
        {
            this.m_bShowFuBenOpen[FightWorldType.TaoFaDongZhuo] = true;
        }
        else if (id == FUNCTION_ID.FB3)
        {
            this.m_bShowFuBenOpen[FightWorldType.SheZhanQunRu] = true;
        }
    }

    public void ClearFubenOpen()
    {
        this.m_bShowFuBenOpen[FightWorldType.Trial] = false;
        this.m_bShowFuBenOpen[FightWorldType.BraveTrial] = false;
        this.m_bShowFuBenOpen[FightWorldType.HanShi] = false;
        this.m_bShowFuBenOpen[FightWorldType.TaoFaDongZhuo] = false;
        this.m_bShowFuBenOpen[FightWorldType.SheZhanQunRu] = false;
    }

    /// <summary>
    /// ContainsKey guards against types outside the five seeded keys, which give false.
    /// </summary>
    public bool CheckNeedShowFuBenOpen(FightWorldType type)
    {
        return this.m_bShowFuBenOpen.ContainsKey(type) && this.m_bShowFuBenOpen[type];
    }
}
