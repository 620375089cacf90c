/*
 * Shows a pre-fight screen with the player and one opponent, inspire and fight buttons, and a
 * countdown. Showing it hides it again if the activity function is not open; otherwise it
 * subscribes to three logic events, plays entry tweens when the manager's FightPanelShowEffect
 * flag is set, and fills both sides. Update runs every frame to redraw the seconds left from the
 * manager's PrepareTime. OnHide removes the three listeners and calls the manager's
 * UnablePlayFightPanelAnimation. PlayerInfo fills a name, fight value, head sprite and up to five
 * HeroItem slots for each side.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChiBiZhiZhanFightPanel : IView
{
    #region 组件
    /// <summary>
    /// Widget roots for the two sides, each wrapped by a PlayerInfo below.
    /// </summary>
    private GameObject m_objSelf;
    private GameObject m_objEnemy;
    private PlayerInfo m_playerSelf;
    private PlayerInfo m_playerEnemy;

    private UIButton m_btnArray;
    private UIButton m_btnInspire;
    private UIButton m_btnFight;
    private UILabel m_lblInspireEffect;
    private UILabel m_lblTime;

    private UILabel m_lblInspireFree;
    private UILabel m_lblInspireCost;
    #endregion

    #region 动画组件
    /// <summary>
    /// Scale tween on the countdown label, restarted whenever the shown second changes.
    /// </summary>
    TweenScale m_tsTime;

    private UIPlayTweenExtend m_kAutoPlayer;
    private UIPlayTweenExtend m_kAutoOp;
    private AutoDelaySound m_kAutoDelaySound;
    #endregion
    
    #region 数据
    private ChiBiManager m_ChiBiManager;
    /// <summary>
    /// Last second drawn by Update. It starts at 0, so the first nonzero value pulses the label.
    /// </summary>
    int m_curTime;
    #endregion

    public ChiBiZhiZhanFightPanel()
    {

    }

    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        // NeedUpdate makes the view's Update run every frame for the countdown.
        NeedUpdate = true;

		WidgetInit();

        // The manager is fetched once here and cached for the view's lifetime.
        m_ChiBiManager = GamePlayer.Instance.GetChiBiManager ();
    }

    private void WidgetInit()
    {
        m_objSelf = GetChild("Player/Self");
        m_objEnemy = GetChild("Player/Enemy");
        m_playerSelf = new PlayerInfo(m_objSelf);
        m_playerEnemy = new PlayerInfo(m_objEnemy);

        m_lblInspireEffect = GetChild<UILabel>("Operte/Lbl_Inspire");
        m_lblTime = GetChild<UILabel>("Operte/Lbl_Time");
        m_tsTime = m_lblTime.GetComponent<TweenScale>();

        m_lblInspireFree = GetChild<UILabel>("Operte/Btn_Inspire/Lbl_Free");
        m_lblInspireCost = GetChild<UILabel>("Operte/Btn_Inspire/Lbl_Cost");

        m_btnArray = GetChild<UIButton>("Operte/Btn_Team");
        EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);
        m_btnInspire = GetChild<UIButton>("Operte/Btn_Inspire");
        EventDelegate.Add(m_btnInspire.onClick, OnBtnInspireClick);
        m_btnFight = GetChild<UIButton>("Operte/Join/Btn_Join");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);

        m_kAutoPlayer = GetChild("Player").GetComponent<UIPlayTweenExtend>();
        m_kAutoOp = GetChild("Operte").GetComponent<UIPlayTweenExtend>();
        m_kAutoDelaySound = GetChild("Operte").GetComponent<AutoDelaySound>();
    }

    protected override void OnShow()
    {
        // The function check comes before any listener is added, so a closed activity hides the
        // view without subscribing.
        if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            Hide();
            return;
        }

        // These three listeners are removed one for one in OnHide.
        AddLogicEventListener(LogicEventType.ChiBi_Relogin);
        AddLogicEventListener(LogicEventType.ChiBi_Inspire);
        AddLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);

        // Entry tweens play only when the manager's flag is set; otherwise the panel appears in
        // its current state.
        if (m_ChiBiManager.FightPanelShowEffect)
        {
            m_kAutoPlayer.Play(true);
            m_kAutoOp.Play(true);
        }
        // The delayed sound follows the same flag as the entry tweens.
        m_kAutoDelaySound.enabled = m_ChiBiManager.FightPanelShowEffect; 

        InitData();
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ChiBi_Relogin);
        RemoveLogicEventListener(LogicEventType.ChiBi_Inspire);
        RemoveLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);

        // Called on every hide; OnShow reads FightPanelShowEffect to decide whether to replay the
        // entry effects.
        GamePlayer.Instance.GetChiBiManager().UnablePlayFightPanelAnimation();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChiBi_Relogin)
        {
            // A relogin re-checks the activity function and either hides the panel or refills both
            // sides.
            if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
            {
                Hide();
                return;
            }
            InitData();
        }
        else if (package.EventType == LogicEventType.ChiBi_Inspire)
        {
            UpdateInspire();
        }
        else if (package.EventType == LogicEventType.ChiBiZhiZhan_Close)
        {
            Hide();
        }
    }

    public override void Update()
    {
        // Remaining time is m_PrepareTime minus the seconds elapsed since PrepareTime, truncated
        // toward zero by the int cast. For example, a limit of 30 with a start at 100.0 and a
        // current time of 112.4 gives 17.6, shown as 17.
        int costTime = (int)(CommonDefine.ChiBiDefine.m_PrepareTime - (Time.realtimeSinceStartup - m_ChiBiManager.PrepareTime));
        // Once the time runs past the limit, the value goes negative and is clamped so the label
        // stops at 0.
        costTime = Mathf.Max(0, costTime);
        m_lblTime.text = costTime.ToString();
        // The pulse restarts only when the whole second changes, not on every frame.
        if (costTime != m_curTime)
        {
            m_tsTime.ResetToBeginning();
            m_tsTime.PlayForward();
        }
        m_curTime = costTime;
    }

    private void InitData()
    {
        m_playerSelf.UpdateSelf();
        // With no enemy data, the enemy side keeps whatever it showed before.
        if (m_ChiBiManager.FightEnemy != null)
        {
            m_playerEnemy.UpdateInfo(m_ChiBiManager.FightEnemy);
        }
        UpdateInspire();
    }

    private void UpdateInspire()
    {
        // RemainFreeTime is compared with and subtracted from m_FreeInspireTime as a used count.
        // For example, a limit of 3 and a value of 1 shows 2 free uses. At the limit or above, the
        // cost label is shown instead.
        if (m_ChiBiManager.RemainFreeTime < CommonDefine.ChiBiDefine.m_FreeInspireTime)
        {
            m_lblInspireFree.gameObject.SetActive(true);
            m_lblInspireFree.text = UIHelper.GetReplaceText("HeroBuyFreeTimes", CommonDefine.ChiBiDefine.m_FreeInspireTime - m_ChiBiManager.RemainFreeTime);
            m_lblInspireCost.gameObject.SetActive(false);
        }
        else
        {
            m_lblInspireFree.gameObject.SetActive(false);
            m_lblInspireCost.gameObject.SetActive(true);
            m_lblInspireCost.text = VersionDifferenceConstantManager.Instance.GetChiBiInspireCost().ToString();
        }

        // The inspire buff is looked up as skill level 1, and its description is shown; "None" is
        // shown when no such entry exists.
        if (DataManager.Instance.SkillDescContainer.IsExist(m_ChiBiManager.InspireBuff, 1))
        {
            SkillDesc data = DataManager.Instance.SkillDescContainer.GetData(m_ChiBiManager.InspireBuff, 1);
            m_lblInspireEffect.text = data.m_strDesc;
        }
        else
        {
            m_lblInspireEffect.text = UIHelper.GetReplaceText("None");
        }
    }

    private void OnBtnArrayClick()
    {
        GUIManager.Instance.ShowView<ChibiZhiZhanArrayPanel>();
    }

    private void OnBtnInspireClick()
    {
        // Only sends the request; the labels are refreshed when a ChiBi_Inspire event arrives.
        m_ChiBiManager.ReqvInsprire();
    }

    private void OnBtnFightClick()
    {
        m_ChiBiManager.StartFight();
    }
    /// <summary>
    /// One side of the matchup. It caches its widgets and five hero slots, filled either from the
    /// local player or from enemy network data.
    /// </summary>
    private class PlayerInfo
    {
        private GameObject m_objWgt;

        private UILabel m_lblName;
        private UILabel m_lblFightValue;
        private UISprite m_sprIcon;

        private UIGrid m_gridHero;
        private List<HeroItem> m_heroList = new List<HeroItem>();
        public PlayerInfo(GameObject obj)
        {
            m_objWgt = obj;
            WidgetInit();
        }
        
        private void WidgetInit()
        {
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_FightValue");
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Player");
            m_gridHero = UIHelper.GetChild<UIGrid>(m_objWgt, "Hero");
            // Slot children are named "Hero/1" to "Hero/5", while the list indices run 0 to 4.
            for (int i = 0; i < 5; i++)
            {
                GameObject heroObj = UIHelper.GetChild(m_objWgt, "Hero/" + (i + 1).ToString());
                HeroItem item = new HeroItem(heroObj);
                m_heroList.Add(item);
            }
        }

        public void UpdateSelf()
        {
            // The self side reads its fight value and hero list from the manager, and its name and
            // head from the player.
            ChiBiManager com = GamePlayer.Instance.GetChiBiManager();

            m_lblName.text = GamePlayer.Instance.Name.ToString();
            m_lblFightValue.text = com.FightValue.ToString();
            string strIcon = DataManager.Instance.PlayerDescContainer.GetMiddleHead(GamePlayer.Instance.PlayerId);
            UIHelper.SetPlayerHeadSprite(m_sprIcon, strIcon);

            UpdateHeroList(com.HeroList);
        }
        
        public void UpdateInfo(netData.CharInfoData data)
        {
            m_lblName.text = data.name.ToString();
            m_lblFightValue.text = data.fightValue.ToString();
            string strIcon = DataManager.Instance.PlayerDescContainer.GetMiddleHead(data.playerId);
            UIHelper.SetPlayerHeadSprite(m_sprIcon, strIcon);
            UpdateHeroList(data.heros);
        }

        /// <summary>
        /// Fills slots from the list in order. For example, 3 heroes fill slots 0–2 and hide slots
        /// 3–4, and heroes beyond the fifth are not shown.
        /// </summary>
        private void UpdateHeroList(List<netData.HeroData> heroList)
        {
            for (int i = 0; i < m_heroList.Count; i++)
            {
                if (i < heroList.Count)
                {
                    m_heroList[i].UpdateInfo(heroList[i]);
                }
                else
                {
                    m_heroList[i].HideItem();
                }
            }
            m_gridHero.Reposition();
        }
    }

    /// <summary>
    /// One hero slot. It shows the portrait, level, quality frame, army icon, effect and an hp bar,
    /// or hides itself when the hero template is unknown.
    /// </summary>
    public class HeroItem
    {
        private GameObject m_objItem;
        private UISprite m_sprHero;
        private UILabel m_lblLevel;
        private UISprite m_sprRank;
        private UISprite m_sprMili;
        private UISprite m_sprEffect;
        private UISprite m_sprHp;
        private GameObject m_objDead;

        public HeroItem(GameObject obj)
        {
            m_objItem = obj;
            m_sprHero = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroIcon");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "HeroItem/HeroLevel");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroRank");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroMili");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroEffect");
            m_sprHp = UIHelper.GetChild<UISprite>(m_objItem, "HeroItem/HeroHp");
            m_objDead = UIHelper.GetChild(m_objItem, "HeroItem/HeroDead");
        }

        public void UpdateInfo(netData.HeroData data)
        {
            m_objItem.SetActive(true);
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(data.tempID);
            if (desc != null)
            {
                // The display colour combines the template's quality with the awoke value and
                // drives both the quality icon and the item effect.
                int color = UIHelper.GetColorByAwoke(desc.m_quality, data.awoke);
                UIHelper.SetHeroHeadSprite(m_sprHero, desc.m_resCode);
                m_lblLevel.text = string.Format("Lv:{0}", data.lv);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(color);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Self);
                UIHelper.SetItemEffect(m_sprEffect, color);
                m_sprHp.gameObject.SetActive(true);                
                // The bar fill is the hp ratio. For example, 300 of 1200 fills a quarter.
                m_sprHp.fillAmount = (float)data.hp / (float)data.maxHp;
                // Dead heroes are tinted black. Live ones are reset to white because slots are
                // reused and may have been tinted earlier.
                if (data.hp <= 0)
                {
                    m_objDead.SetActive(true);
                    m_sprHero.color = Color.black;
                    m_sprMili.color = Color.black;
                    m_sprRank.color = Color.black;
                }
                else
                {
                    m_objDead.SetActive(false);
                    m_sprHero.color = Color.white;
                    m_sprMili.color = Color.white;
                    m_sprRank.color = Color.white;
                }
            }
            else
            {
                // A hero whose template id has no description gets no slot.
                HideItem();
            }
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
}
