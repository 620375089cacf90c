/*
 * Drives the altar panel of the force screen: it shows how many worships are left today, the faith
 * total and the worship cooldown, and sends worship and speed-up requests through the shared
 * ForceManager. UpdateData redraws the counts and faith. UpdateTime is meant to be called
 * repeatedly to track the cooldown. Each button checks its preconditions locally before anything
 * is sent. When an award arrives, OnReceiveAwardShow plays an altar effect and pops the prizes
 * after a delay. The exit button hides the panel and returns control to the parent ForceView menu.
 */
using UnityEngine;

public class ForceView_Altar
{
    private GameObject m_objWgt;
    private ForceView m_parent;

    private UIButton m_btnHide;

    private GameObject m_objRunOutTip;
    private UILabel m_lblTime;
    private UILabel m_lblWorshipTime;

    private UIButton m_btnSpeedUp;
    private UIButton m_btnWorship;

    private GameObject m_objEffect_Altar;

    private UILabel m_lblFaith;
    private UISlider m_sldFaith;
    private TweenSliderExtend m_tsFaith;

    private ForceManager m_ForceManager;

    private netData.AwardListData m_AwardData;

    /// <summary>
    /// Caches the force manager once, so every later read of worship counts, faith and cooldown
    /// goes through this single instance.
    /// </summary>
    public ForceView_Altar(GameObject obj,ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    private void InitUI()
    {
        m_lblTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Time");
        m_objRunOutTip = UIHelper.GetChild(m_objWgt, "Lbl_TimeRunOut");
        m_lblWorshipTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_ColdTime");
		m_objEffect_Altar = UIHelper.GetChild(m_objWgt, "Icon/effect_shilijitan_cuying");

        m_lblFaith = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Faith");
        m_sldFaith = UIHelper.GetChild<UISlider>(m_objWgt, "Sld_Faith");

        m_btnSpeedUp = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_SpeedUp");
        EventDelegate.Add(m_btnSpeedUp.onClick, OnBtnSpeedUpClick);

        m_btnWorship = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Worship");
        EventDelegate.Add(m_btnWorship.onClick, OnBtnWorshipClick);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

		// Remaining worships for today are the fixed maximum minus the worships already used. For
		// example, a maximum of 3 with 1 used gives 2, and the label reads "…2/3".
		int remainTimes = CommonDefine.ForceDefine.m_MaxAltarTime - m_ForceManager.WorshipTime;

        m_lblTime.text = UIHelper.GetReplaceText("{0}{1}/{2}", DataManager.Instance.LanguageContainer.GetText("FubenTimeLeft"), remainTimes, CommonDefine.ForceDefine.m_MaxAltarTime);
        
        // The count label and the run-out tip are toggled as a pair, so exactly one of them is
        // visible. Recolouring the worship button to black is visual only: clicks still reach
        // OnBtnWorshipClick, which shows the run-out popup.
        if (remainTimes > 0)
        {
            m_lblTime.gameObject.SetActive(true);
            m_objRunOutTip.SetActive(false);

			m_lblTime.color = Color.green;

			UIHelper.SetButtonColor(m_btnWorship, Color.white);
        }
        else
        {
            m_lblTime.gameObject.SetActive(false);
            m_objRunOutTip.SetActive(true);

			m_lblTime.color = Color.red;

			UIHelper.SetButtonColor(m_btnWorship, Color.black);
        }

        UpdateFaith();
    }

    public void UpdateFaith()
    {
        int curValue = m_ForceManager.CurForceTotalFaith;
        int maxValue = m_ForceManager.m_nMaxFaith;

        // Sets the faith bar fill to the current faith as a fraction of the maximum; for example,
        // 250 of 1000 gives 0.25.
        m_sldFaith.value = (float)curValue / (float)maxValue;

        m_lblFaith.text = string.Format("{0}：{1}/{2}", UIHelper.GetReplaceText("StrengthOfFaith"), curValue, maxValue);
    }

    public void UpdateTime()
    {
        long nColdTime = (long)m_ForceManager.GetEnableWorshipColdTime();

		// The cooldown label and the speed-up button are only shown while worships remain and the
		// cooldown is running. SetActive is called only when the label's state actually changes,
		// and the button always follows the label.
		if (m_ForceManager.WorshipTime < CommonDefine.ForceDefine.m_MaxAltarTime)
		{
	        if (nColdTime > 0)
	        {
	            m_lblWorshipTime.text = CommonHelper.GetTimeSpan(nColdTime);

	            if (!m_lblWorshipTime.gameObject.activeSelf)
	            {
	                m_lblWorshipTime.gameObject.SetActive(true);
	                m_btnSpeedUp.gameObject.SetActive(true);
	            }
	        }
	        else
	        {
	            if (m_lblWorshipTime.gameObject.activeSelf)
	            {
	                m_lblWorshipTime.gameObject.SetActive(false);
	                m_btnSpeedUp.gameObject.SetActive(false);
	            }
	        }
		}
		else
		{
			if (m_lblWorshipTime.gameObject.activeSelf)
			{
				m_lblWorshipTime.gameObject.SetActive(false);
				m_btnSpeedUp.gameObject.SetActive(false);
			}
		}
    }

	public void OnReceiveAwardShow(netData.AwardListData data)
	{
		m_objEffect_Altar.SetActive(true);
		m_AwardData = data;
		// Schedules ShowEffect 1.4 seconds later on a real-time timer, giving the effect time to
		// play before the prize popup.
		TimerManager.Instance.AddRealTimer("ShowAltarAward", 1.4f, ShowEffect);
	}

	private void ShowEffect()
	{
		m_objEffect_Altar.SetActive(false);
		// Reads the stored award when the timer fires, not when it was scheduled, so a second
		// award received before then replaces the first.
		RichPopManager.Instance.PopPrizeByAwardData(m_AwardData.list);
	}

    private void OnBtnWorshipClick()
    {
		// The daily limit is checked before the cooldown, so a player with no worships left sees
		// the run-out message even while a cooldown is pending. The request is sent only when both
		// checks pass.
		if (m_ForceManager.WorshipTime >= CommonDefine.ForceDefine.m_MaxAltarTime)
		{
			GUIManager.Instance.ShowPopView("ForceAltarTimeRunOut");
		}
		else
		{
	        if (m_ForceManager.GetEnableWorshipColdTime() > 0)
	        {
	            GUIManager.Instance.ShowPopView("ForceAltarCold");
	        }
	        else
	        {
				AudioManager.Instance.Play2DSound("Sound_130026");
	            m_ForceManager.SendAltar();
	        }
		}
    }

    private void OnBtnSpeedUpClick()
    {
		object[] param = new object[1];
        // The speed-up cost is read when the button is clicked and passed to the confirmation
        // popup as its only parameter.
        param[0] = m_ForceManager.GetSpeedUpWorshipCost();
		AudioManager.Instance.Play2DSound("Sound_130026");
        GUIManager.Instance.ShowPopView("ForceAltarSpeedUp", ConfirmSpeedUp, null, param);
    }

    /// <summary>
    /// Callback for the confirmation popup; the speed-up request is sent only after the player
    /// confirms.
    /// </summary>
    private void ConfirmSpeedUp(params object[] args)
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
        m_ForceManager.SendAlterSpeedUp();
    }

    private void OnBtnHideClick()
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
    }
}
