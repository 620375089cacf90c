/*
 * Runs the entry panel for the ChiBi activity: a countdown label, a five-slot hero lineup with its
 * total power, and buttons to join, set up the lineup, read the rules, see rewards or close.
 * OnShow closes the panel at once if the activity is not open. Otherwise it registers four logic
 * events and fills the lineup, from the local cached team if the player has not joined, or by
 * asking the manager for fresh data if they have. ChiBi_JoinSucceed and ChiBi_TeamUpdate later
 * redraw the lineup through UpdateInfo. Update recomputes the countdown and the join button state
 * from the function details. HeroItem draws one slot, either from a local hero id or from server
 * HeroData.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

/// <summary>
/// 群雄逐鹿入口面板
/// </summary>
public class ChiBiZhiZhanPopPanel : IView
{
    #region 组件
    //战力值
    private UILabel m_lblFightValue;
    //退出按钮
    private UIButton m_btnExit;
    //帮助按钮
    private UIButton m_btnRule;
    //参战按钮
    private UIButton m_btnFight;
    //阵型配置
    private UIButton m_btnTeam;
    //阵容Grid
    private UIGrid m_gridHero;
    //活动时间label
    private UILabel m_lblTime;
    #endregion

    #region 数据

    //武将管理
    private HeroManager m_nHeroManager;
    //群雄逐鹿管理
    private ChiBiManager m_nChiBiManager;
    //活动详情
    private ActFunctionManager.FunctionDetails m_nFunctionDetail;
    //活动开始时间
    private float m_nBeginTime;
    //阵容列表
    private List<HeroItem> m_nHeroList = new List<HeroItem>();
    #endregion

    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        WidgetInit();

        m_nChiBiManager = GamePlayer.Instance.GetChiBiManager();
        m_nHeroManager = GamePlayer.Instance.GetHeroManager();

        NeedUpdate = true;
    }

    protected override void OnHide()
    {
        // These four removals match the listeners added in OnShow, so a hidden panel stops
        // reacting to ChiBi events.
        RemoveLogicEventListener(LogicEventType.ChiBi_JoinSucceed);
        RemoveLogicEventListener(LogicEventType.ChiBi_Relogin);
        RemoveLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
        RemoveLogicEventListener(LogicEventType.ChiBi_TeamUpdate);
    }

    protected override void OnShow()
    {
        // The check runs before any listener is added, so an early Hide leaves nothing registered.
        if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            Hide();
            return;
        }
        AddLogicEventListener(LogicEventType.ChiBi_JoinSucceed);
        AddLogicEventListener(LogicEventType.ChiBi_Relogin);
        AddLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
        AddLogicEventListener(LogicEventType.ChiBi_TeamUpdate);
        // If the player has joined, nothing is drawn here. The lineup is drawn only when a
        // ChiBi_JoinSucceed or ChiBi_TeamUpdate event arrives later.
        if (!m_nChiBiManager.IfJoin)
        {
            UpdateInfo();
        }
        else
        {
            m_nChiBiManager.ReqChiBiInfo();
        }
    }

    #region 消息监听

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChiBi_JoinSucceed)
        {
            UpdateInfo();
        }
        else if (package.EventType == LogicEventType.ChiBi_Relogin)
        {
            // A relogin only checks again that the activity is open and draws nothing. If the
            // activity is still open, the panel keeps its current contents.
            if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
            {
                Hide();
                return;
            }
        }
        
        // This is a separate if-chain from the one above, so each event is tested against both
        // chains. Relogin matches neither branch here.
        if (package.EventType == LogicEventType.ChiBiZhiZhan_Close)
        {
            Hide();
        }
        else if (package.EventType == LogicEventType.ChiBi_TeamUpdate)
        {
            UpdateInfo();
        }
    }
    #endregion

    public override void Update()
    {
        m_nFunctionDetail = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
        //活动时间判定
        if (m_nFunctionDetail != null && m_nFunctionDetail.isOpen)
        {
            // The code treats locTime as a realtimeSinceStartup stamp in seconds, and coldTime and
            // endTime as milliseconds, hence the conversions by 1000 and 60000.
            float second = Time.realtimeSinceStartup - m_nFunctionDetail.locTime;

            m_lblTime.gameObject.SetActive(true);

            // Milliseconds left until the battle starts. For example, coldTime 90000 with 30 s
            // elapsed gives 60000, which shows as "01:00".
            m_nBeginTime = m_nFunctionDetail.coldTime - second * 1000f;
            // Once the start point has passed, m_nBeginTime is negative and gives the time since
            // the start. The close countdown is endTime - coldTime + m_nBeginTime. For example,
            // 600000 - 90000 - 10000 = 500000 ms, shown as "08:20", and it is clamped at zero.
            if (m_nBeginTime <= 0)
            {
                //战斗开始
                float closecountdown = Mathf.Max(0, m_nFunctionDetail.endTime - m_nFunctionDetail.coldTime + m_nBeginTime);
                m_lblTime.text = DataManager.Instance.LanguageContainer.GetText("FuncEnd") + ((int)(closecountdown / 60000)).ToString("00") + ":" + ((int)((closecountdown % 60000) / 1000)).ToString("00");
                m_lblTime.color = Color.green;
                
                // The enabled flag is checked first so the button colour is set only when the
                // state changes, not on every frame.
                if (!m_btnFight.enabled)
                {
                    m_btnFight.enabled = true;
                    UIHelper.SetButtonColor(m_btnFight, Color.white);
                }
            }
            else 
            {
                //通知开始
                m_lblTime.text = DataManager.Instance.LanguageContainer.GetText("FuncStart") + ((int)(m_nBeginTime / 60000)).ToString("00") + ":" + ((int)((m_nBeginTime % 60000) / 1000)).ToString("00");
                m_lblTime.color = Color.red;
              
                //已参加的话按钮都不可点击
                if (m_nChiBiManager.IfJoin)
                {
                    if (m_btnFight.enabled)
                    {
                        m_btnFight.enabled = false;
                        UIHelper.SetButtonColor(m_btnFight, Color.black);
                    }
                }
                else
                {
                    if (!m_btnFight.enabled)
                    {
                        m_btnFight.enabled = true;
                        UIHelper.SetButtonColor(m_btnFight, Color.white); 
                    }
                }
            }
        }
        else 
        {
            // Missing details or a closed activity hide both the label and the whole panel.
            m_lblTime.gameObject.SetActive(false);
            GUIManager.Instance.HideView<ChiBiZhiZhanPopPanel>();
        }
    }
    #region 组件初始化
    private void WidgetInit()
    {
        m_lblFightValue = this.GetChild<UILabel>("FightValue/Lbl_FightValue");

        m_btnExit = this.GetChild<UIButton>("Btns/Btn_Close");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_btnRule = this.GetChild<UIButton>("Btns/Btn_RuleShow");
        EventDelegate.Add(m_btnRule.onClick, OnBtnRuleClick);

        m_btnFight = this.GetChild<UIButton>("Btns/Btn_Join");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);

        m_btnTeam = this.GetChild<UIButton>("Btns/Btn_Team");
        EventDelegate.Add(m_btnTeam.onClick, OnBtnTeamClick);

        m_gridHero = this.GetChild<UIGrid>("Heros");

        // Five slots are bound to the children "Heros/1" to "Heros/5". UpdateInfo fills them by
        // position, so HeroList and CacheTeam must each hold at most five entries.
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = this.GetChild("Heros/" + (i + 1).ToString());
            HeroItem item = new HeroItem(obj);
            m_nHeroList.Add(item);
        }

        m_lblTime = this.GetChild<UILabel>("Lbl_Time");

        UIButton btnAward = this.GetChild<UIButton>("Btn_Prize");
        EventDelegate.Add(btnAward.onClick, OnBtnAwardClick);
    }

    #endregion

    /// <summary>
    /// 更新面板数据
    /// </summary>
    private void UpdateInfo()
    {
        //参战更新
        if (m_nChiBiManager.IfJoin)
        {
            // If the player has joined but HeroList is empty, the slots keep whatever they showed
            // before, and only the power label and team button change.
            if (m_nChiBiManager.HeroList.Count > 0)
            {
                int listcount = m_nChiBiManager.HeroList.Count;
                for (int i = 0; i < listcount; i++)
                {
                    m_nHeroList[i].UpdateInfo(m_nChiBiManager.HeroList[i]);
                }

                // Slots past the last hero are hidden. For example, 3 heroes leave slots 3 and 4
                // hidden.
                for (int i = listcount; i < m_nHeroList.Count; i++)
                {
                    m_nHeroList[i].HideItem();
                }
            }

            m_lblFightValue.text = m_nChiBiManager.FightValue.ToString();
            // Once the player has joined, the lineup can no longer be set up here. The team button
            // is enabled again only in the branch for players who have not joined.
            m_btnTeam.enabled = false;
            m_btnTeam.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            
            int index = 0;
            int fightvalue = 0;
            // Power is summed from the heroes that the local hero manager holds. Heroes that
            // GetHero no longer returns add nothing to the total.
            foreach (long heroid in m_nChiBiManager.CacheTeam.Keys)
            {
                Hero hero = m_nHeroManager.GetHero(heroid);
                // HeroItem.UpdateInfo hides the slot itself when the hero no longer exists, but
                // index still moves on, so such a hero leaves a hidden slot in the middle of the
                // order.
                m_nHeroList[index].UpdateInfo(heroid);
                if (hero != null)
                {
                    fightvalue += hero.FightValue;
                }
                index++;
            }

            for (int i = index; i < m_nHeroList.Count; i++)
            {
                m_nHeroList[i].HideItem();
            }     

            m_btnTeam.enabled = true;
            m_btnTeam.SetState( UIButtonColor.State.Normal,true);
            m_lblFightValue.text = fightvalue.ToString();
        }
        
        // Reposition runs after slots are shown or hidden, so the grid lays out the visible ones
        // again.
        m_gridHero.Reposition();
    }
    #region 按钮事件
    /// <summary>
    /// 退出按钮
    /// </summary>
    private void OnBtnExitClick()
    {
        GUIManager.Instance.HideView<ChiBiZhiZhanPopPanel>();
    }

    /// <summary>
    /// 规则按钮
    /// </summary>
    private void OnBtnRuleClick()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("ChiBiPopHelp"));
    }

    /// <summary>
    /// 参战按钮
    /// </summary>
    private void OnBtnFightClick()
    {
        if (!m_nChiBiManager.IfJoin)
        {
            // Confirming calls JoinChiBi. The panel is then redrawn when ChiBi_JoinSucceed
            // arrives.
            GUIManager.Instance.ShowConfirmView("ConfirmJoinChiBi", ConfrimJoin);
        }
        else
        {
            // A player who has joined switches from this pop-up to the main ChiBi panel.
            GUIManager.Instance.HideView<ChiBiZhiZhanPopPanel>();
            GUIManager.Instance.ShowView<ChiBiZhiZhanPanel>();
        }       
    }

    /// <summary>
    /// 确认参加
    /// </summary>
    /// <param name="args"></param>
    private void ConfrimJoin(params object[] args)
    {
        m_nChiBiManager.JoinChiBi();
    }

    /// <summary>
    /// 配置按钮
    /// </summary>
    private void OnBtnTeamClick()
    {
        GUIManager.Instance.ShowView<ChibiZhiZhanArrayPanel>();
    }

    /// <summary>
    /// 奖励按钮
    /// </summary>
    private void OnBtnAwardClick()
    {
        GUIManager.Instance.ShowView<ChiBiZhiZhanAwardView>();
    }
    #endregion

    /// <summary>
    /// 阵容item
    /// </summary>
    public class HeroItem
    {
        //gameObject
        private GameObject m_objItem;
        //icon
        private UISprite m_sprHero;
        //等级
        private UILabel m_lblLevel;
        //rank
        private UISprite m_sprRank;
        //兵种
        private UISprite m_sprMili;
        //特效
        private UISprite m_sprEffect;

        public HeroItem(GameObject obj)
        {
            m_objItem = obj;
            // Every widget is looked up under the "HeroItem" child of the slot object.
            m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroIcon");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "HeroItem/HeroLevel");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroRank");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroMili");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroEffect");
        }

        /// <summary>
        /// 更新Item
        /// </summary>
        /// <param name="heroUid"></param>
        public void UpdateInfo(long heroUid)
        {
            //如果该武将不存在
            if (!GamePlayer.Instance.GetHeroManager().IsExistHero(heroUid))
            {
                // The hero is looked up again in the next lines, so this early return keeps
                // GetHero from being read for an unknown id.
                HideItem();
                return;
            }
            m_objItem.SetActive(true);
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
            UIHelper.SetHeroHeadSprite(m_sprHero, hero.BaseData.m_resCode);
            m_lblLevel.text = string.Format("Lv:{0}", hero.Level);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(hero.Color);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
            UIHelper.SetItemEffect(m_sprEffect, hero.Color);
        }

        /// <summary>
        /// 更新Item
        /// </summary>
        /// <param name="data"></param>
        public void UpdateInfo(HeroData data)
        {
            // This overload uses static table data for the template, plus the level and awoke
            // values from the server, so it works for heroes the local manager does not hold.
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(data.tempID);
            if (desc != null)
            {
                // The quality colour comes from the table quality adjusted by the awoke level. The
                // same colour drives both the rank icon and the effect.
                int color = UIHelper.GetColorByAwoke(desc.m_quality, data.awoke);
                m_objItem.SetActive(true);
                string resCode = DataManager.Instance.HeroDesContainer.GetResCode(data.tempID);
                UIHelper.SetHeroHeadSprite(m_sprHero, resCode);
                m_lblLevel.text = string.Format("Lv:{0}", data.lv);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(color);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Self);
                UIHelper.SetItemEffect(m_sprEffect, color);
            }
            else
            {
                // An unknown template id hides the slot rather than drawing it with stale data.
                HideItem();
            }
        }

        /// <summary>
        /// 隐藏Item
        /// </summary>
        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
}
