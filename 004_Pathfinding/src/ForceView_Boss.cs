/*
 * Drives the force boss panel. It switches between two sub-panels: a summon view when no boss
 * exists, and a damage-ranking view while one exists. UpdateData asks the server for the ranking
 * when a boss is up. UpdateBossData fills the ranking view and schedules UpdateData again 5
 * seconds later on a timer keyed "ForceView_Boss", which keeps the ranking refreshing. The exit
 * button destroys that timer. Both nested classes read all of their state from the shared
 * ForceManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceView_Boss
{
    private GameObject m_objWgt;
    private ForceView m_parent;

    private GameObject m_objSummon;
    private BossSummon m_BossSummon;
    private GameObject m_objHarmRanking;
    private BossHarmRanking m_HarmRanking;

    private ForceManager m_ForceManager;

    public ForceView_Boss(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    private void InitUI()
    {
        m_objSummon = UIHelper.GetChild(m_objWgt, "Summon");
        m_BossSummon = new BossSummon(m_objSummon);

        m_objHarmRanking = UIHelper.GetChild(m_objWgt, "HarmRanking");
        m_HarmRanking = new BossHarmRanking(m_objHarmRanking);

        UIButton btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Rule");
        EventDelegate.Add(btnRule.onClick,OnBtnRuleShowClick);

        UIButton btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

        // When a boss exists, the ranking sub-panel is not redrawn here; this only sends the
        // ranking request and hides the summon view. UpdateBossData is what fills the ranking
        // view.
        if (m_ForceManager.m_bIsExistBoss)
        {
            m_ForceManager.SendReqBossHarmRanking();

            m_BossSummon.HideWgt();
        }
        else
        {
            m_HarmRanking.HideWgt();

            m_BossSummon.UpdateData();
        }
    }

    public void UpdateBossData()
    {
        m_objWgt.SetActive(true);

        if (m_ForceManager.m_bIsExistBoss)
        {
            m_HarmRanking.UpdateData();

            m_BossSummon.HideWgt();

            // Schedules the next UpdateData call, which sends another ranking request. While a
            // boss exists, each call here therefore sets up the next refresh 5 seconds later.
            TimerManager.Instance.AddRealTimer("ForceView_Boss", 5f, UpdateData);
        }
        else
        {
            m_HarmRanking.HideWgt();

            m_BossSummon.UpdateData();
        }
    }

    public void UpdateTime()
    {
        // The remaining-time label is only refreshed while the ranking view is visible.
        if (m_objHarmRanking.activeSelf)
        {
            m_HarmRanking.UpdateTime();
        }
    }

    private void OnBtnHideClick()
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();

        // Destroys the refresh timer by its key so the 5-second ranking requests stop once the
        // panel is closed.
        TimerManager.Instance.Destroy("ForceView_Boss");
    }

    private void OnBtnRuleShowClick()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow ,UIHelper.GetReplaceText("ForceBossHelp"));
    }

    //召唤Boss
    private class BossSummon
    {
        private GameObject m_objWgt;
        private UIButton m_btnSummon;
        private UISlider m_sldProcess;
        private UILabel m_lblFaith;
        private ForceManager m_ForceManager;

        /// <summary>
        /// Binds the summon button and the progress widgets once. UpdateData then only rewrites
        /// their values.
        /// </summary>
        public BossSummon(GameObject obj)
        {
            m_objWgt = obj;
            m_btnSummon = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Summon");
            EventDelegate.Add(m_btnSummon.onClick,OnBtnSummonClick);

            m_sldProcess = UIHelper.GetChild<UISlider>(m_objWgt, "Sld_Process");
            m_lblFaith = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Process");

            m_ForceManager = GamePlayer.Instance.GetForceManager();
        }

        public void UpdateData()
        {
            m_objWgt.SetActive(true);

            int curValue = m_ForceManager.CurForceTotalFaith;
            int maxValue = m_ForceManager.m_nBossNeedFaith;

            // Once the faith total reaches the summon requirement, the bar is pinned at full and
            // the count is shown in green. Below it the bar shows the ratio and the count is red;
            // for example, 800 of 1000 gives 0.8 and a red "800/1000". The [rrggbb]…[-] tags are
            // NGUI colour markup.
            if (curValue >= maxValue)
            {
                m_sldProcess.value = 1f;
                m_lblFaith.text = string.Format("[00ff00]{0}：[-][00ff00]{1}/{2}[-]", UIHelper.GetReplaceText("StrengthOfFaith"), curValue, maxValue);
            }
            else
            {
                m_sldProcess.value = (float)curValue / (float)maxValue;
                m_lblFaith.text = string.Format("[00ff00]{0}：[-][ff0000]{1}/{2}[-]", UIHelper.GetReplaceText("StrengthOfFaith"), curValue, maxValue);
            }

            // The button colour follows CheckEnableSummonBoss, separately from the individual
            // checks that OnBtnSummonClick makes.
            if (m_ForceManager.CheckEnableSummonBoss())
            {
				UIHelper.SetButtonColor(m_btnSummon, Color.white);
            }
            else
            {
				UIHelper.SetButtonColor(m_btnSummon, Color.black);
            }
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        private void OnBtnSummonClick()
        {
            // Checks run in a fixed order: office permission first, then that no boss already
            // exists, then that enough faith is held. Only when all three pass does the
            // confirmation popup open, showing the faith cost.
            if (m_ForceManager.m_bCanSummonBoss)
            {
                if (!m_ForceManager.m_bIsExistBoss)
                {
                    if (m_ForceManager.CurForceTotalFaith < m_ForceManager.m_nBossNeedFaith)
                    {
                        GUIManager.Instance.ShowPopView("ForceFaithNotEnough");
                    }
                    else
                    {
                        GUIManager.Instance.ShowPopView("ForceSummonPop", ComfirmSummon, null, m_ForceManager.m_nBossNeedFaith);
						AudioManager.Instance.Play2DSound("Sound_130026");
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("ForceBossUnableSummon");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("ForceOfficeNotEnough");
            }
        }

        /// <summary>
        /// Sends the summon request only after the player confirms the popup.
        /// </summary>
        private void ComfirmSummon(params object[] args)
        {
            m_ForceManager.SendBossSummon();
        }
    }

    //伤害排行榜
    private class BossHarmRanking
    {
        private GameObject m_objWgt;
        private UILabel m_lblInspire;
        private UIButton m_btnInspire;
        private UIButton m_btnFight;
        private UILabel m_lblTime;
        private UISlider m_sldHp;
        private UILabel m_lblHp;
        private UILabel m_lblName;

        private GameObject m_objNotRankTip;

        private UIScrollView m_svRank;
        private UIGrid m_gridRank;
        private GameObject m_lblRankTemplate;
        /// <summary>
        /// A pool of ranking labels cloned from the template. It grows when more ranks arrive and
        /// never shrinks; labels beyond the current count are hidden.
        /// </summary>
        private List<UILabel> m_lblRankList = new List<UILabel>();

        protected ForceManager m_ForceManager;

        public BossHarmRanking(GameObject obj)
        {
            m_objWgt = obj;
            m_ForceManager = GamePlayer.Instance.GetForceManager();

            m_lblInspire = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Inspire");
            m_lblTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Time");
            m_sldHp = UIHelper.GetChild<UISlider>(m_objWgt, "Sld_Hp");
            m_lblHp = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Hp");
            m_objNotRankTip = UIHelper.GetChild(m_objWgt, "Lbl_NoRankTip");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt,"Lbl_Name");

            m_svRank = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
            m_gridRank = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
            m_lblRankTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/template");

            m_btnInspire = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Inspire");
            EventDelegate.Add(m_btnInspire.onClick, OnBtnInpsireClick);

            m_btnFight = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Fight");
            EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        }

        public void UpdateData()
        {
            m_objWgt.SetActive(true);

            // The inspire text is the description of the boss inspire skill at the force's current
            // inspire level.
            m_lblInspire.text = DataManager.Instance.SkillDescContainer.GetDesc(CommonDefine.ForceDefine.m_ForceBossInpireSkill, m_ForceManager.ForceBossInspireLv);
            m_sldHp.value = (float)m_ForceManager.m_nBossHp / (float)m_ForceManager.m_nBossMaxHp;
            m_lblHp.text = string.Format("{0}：{1}/{2}", UIHelper.GetReplaceText("HpValue"), CommonHelper.GetChineseNum(m_ForceManager.m_nBossHp.ToString()), CommonHelper.GetChineseNum(m_ForceManager.m_nBossMaxHp.ToString()));

            int rankCount = m_ForceManager.m_nBossRankList.Count;
            // At each index, a new label is cloned whenever the pool is still smaller than the
            // rank count. Because the pool grows by one per needed step, index i always exists
            // before it is written.
            for (int i = 0; i < rankCount; i++)
            {
                if (m_lblRankList.Count < rankCount)
                {
                    UILabel newLabel = UIHelper.CloneTemplate(m_lblRankTemplate).GetComponent<UILabel>();
                    m_lblRankList.Add(newLabel);
                }

                m_lblRankList[i].text = string.Format("{0}.{1}  {2}", m_ForceManager.m_nBossRankList[i].rank, m_ForceManager.m_nBossRankList[i].charData.name,
                    CommonHelper.GetChineseNum(System.Math.Abs(m_ForceManager.m_nBossRankList[i].hurt).ToString()));
                m_lblRankList[i].gameObject.SetActive(true);
            }

            for (int i = rankCount; i < m_lblRankList.Count; i++)
            {
                m_lblRankList[i].gameObject.SetActive(false);
            }

            m_lblName.text = m_ForceManager.m_strBossName;

            // The "no rank" tip is shown only when the ranking list is empty.
            m_objNotRankTip.SetActive(rankCount == 0);

            // The grid is repositioned before the scroll view is reset, so the reset works on the
            // new layout of the shown labels.
            m_gridRank.Reposition();
            m_svRank.ResetPosition();
        }

        public void UpdateTime()
        {
            long nRemainTime = m_ForceManager.GetBossRemainTime();
            if (nRemainTime > 0)
            {
                m_lblTime.text = CommonHelper.GetFreeTime(nRemainTime);
                m_lblTime.gameObject.SetActive(true);
            }
            else
            {
                m_lblTime.gameObject.SetActive(false);
            }
        }

        private void OnBtnInpsireClick()
        {
            // Inspiring is only offered if a skill description exists for the next inspire level.
            // Otherwise the player has reached the last defined level and gets the
            // "ForceInspireEnough" popup.
            if (DataManager.Instance.SkillDescContainer.IsExist(CommonDefine.ForceDefine.m_ForceBossInpireSkill, m_ForceManager.ForceBossInspireLv + 1))
            {
                GUIManager.Instance.ShowPopView(POP_TYPE.ForceInspire,"ForceInspirePop", ComfirmInspire, null, VersionDifferenceConstantManager.Instance.GetUnionBossInspireCost());
            }
            else
            {
                GUIManager.Instance.ShowPopView("ForceInspireEnough");
            }
        }

        private void OnBtnFightClick()
        {
            m_ForceManager.SendBossFight();
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Gold is checked again when the player confirms, against the current cost, rather than
        /// relying on the value shown when the popup opened.
        /// </summary>
        private void ComfirmInspire(params object[] args)
        {
            if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetUnionBossInspireCost()) 
            {
                UIHelper.ShowNoEnoughGold();
            }
            else
            {
                m_ForceManager.SendBossInspire();
            }
        }
    }
}
