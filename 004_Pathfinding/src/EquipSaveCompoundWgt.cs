/*
 * Runs a timed save minigame. StarSave shows the widget, zeroes the slider and starts a 5 s
 * countdown. Each button click raises the slider by 0.1, capped at 1. OnUpdate drains the slider
 * and slows the fan, and does nothing until StarSave sets m_bNeedUpdate. Reaching 0.95 sends
 * SendSaveEquip(true), while countdown expiry sends false; both hide the widget and stop updates.
 */
using UnityEngine;

/*装备保底合成控件*/

public class EquipSaveCompoundWgt
{
    private GameObject m_objWgt = null;

    private UIButton m_btnFan;                      //点击增强测试
    private UISlider m_sldValue;                 //增强进度条
    private Animation m_aniFan;                 //增强风车动画

    private int m_nCoolTime = 5;        //保底进度条涨满需要的时间

    private float m_nLastClickTime;     //上一次点击风扇的时间
    private float m_nStarSaveTime;      //开始冲刺的时间

    private UILabel m_lblShowTime;      //时间倒计时显示
    private TweenScale m_tcShowTime;    //时间倒计时增幅动画
    
    private bool m_bNeedUpdate;         //需要进行刷新

    private int m_nShowTime;            //显示的时间

    public EquipSaveCompoundWgt(GameObject obj)
    {
        m_objWgt = obj;

        m_btnFan = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Save");
        EventDelegate.Add(m_btnFan.onClick, OnBtnFanClick);

        m_aniFan = UIHelper.GetChild(m_objWgt, "act_shanzi/bajiaoshan").GetComponent<Animation>();

        m_sldValue = UIHelper.GetChild<UISlider>(m_objWgt, "Sld_Value");

        m_lblShowTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Time");
        m_tcShowTime = m_lblShowTime.GetComponent<TweenScale>();
    }

    //点击风扇测试按钮
    private void OnBtnFanClick()
    {
        // Clicks less than 0.5 s apart speed the fan clip by 50 fps, but only while it is below
        // 200, so the rate can end just above 200.
        if (Time.realtimeSinceStartup - m_nLastClickTime < 0.5f &&
            m_aniFan.GetClip("Take 001").frameRate < 200.0f)
        {
            m_aniFan.GetClip("Take 001").frameRate += 50.0f;
        }

        m_aniFan.Play();

        m_nLastClickTime = Time.realtimeSinceStartup;

        float nValue = m_sldValue.value + 0.1f;
        m_sldValue.value = nValue <= 1.0f ? nValue : 1.0f;
    }

    //开始保底冲刺
    public void StarSave()
    {
        m_objWgt.SetActive(true);

        m_sldValue.value = 0.0f;

        m_nStarSaveTime = Time.realtimeSinceStartup;
        // Setting the last click to the start time means a click within 0.5 s of starting already
        // counts as fast.
        m_nLastClickTime = m_nStarSaveTime;

        m_nShowTime = m_nCoolTime;
        m_lblShowTime.text = m_nShowTime.ToString();
        m_tcShowTime.ResetToBeginning();
        m_tcShowTime.PlayForward();

        m_bNeedUpdate = true;
    }

    public void OnUpdate()
    {
        if (!m_bNeedUpdate)
        {
            return;
        }

        float nTime = Time.realtimeSinceStartup - m_nStarSaveTime;
        if (nTime < m_nCoolTime)
        {
            //显示冷却时间
            
            if (m_nCoolTime - (int)nTime < m_nShowTime)
            {
                m_tcShowTime.ResetToBeginning();
                m_tcShowTime.PlayForward();
            }

            m_nShowTime = m_nCoolTime - (int)nTime;
            m_lblShowTime.text = m_nShowTime.ToString();

            //进度条的下降以及风扇停止
            if (m_sldValue.value > 0.0f)
            {
                // The drain is per OnUpdate call, so its speed depends on how often OnUpdate runs.
                float nValue = m_sldValue.value - 0.005f;
                m_sldValue.value = nValue > 0.0f ? nValue : 0.0f;
            }

            if (m_aniFan.GetClip("Take 001").frameRate > 30.0f)
            {
                m_aniFan.GetClip("Take 001").frameRate -= 0.5f;
            }
        }
        else
        {
            // Returns before the 0.95 check, so an expired countdown always reports failure.
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSaveEquip(false);
            HideWgt();
            return;
        }

        if (m_sldValue.value >= 0.95f)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSaveEquip(true);
            HideWgt();
        }
    }

    public void HideWgt()
    {
        m_objWgt.SetActive(false);
        m_bNeedUpdate = false;
    }
}
