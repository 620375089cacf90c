/*
 * Cycles the public snatch report list through two labels that take turns. One shows the current
 * report while the other is filled with the next, and their tweens slide the new one into place.
 * m_nShowIndex picks the label on screen and m_nShowLabelIndex the report position; UpdateLabel
 * advances both. UpdateLabel is also the finish callback of the up tweens, so each finished scroll
 * starts the next. Init resets tweens and both indices before its first call.
 */
using UnityEngine;
using System.Collections.Generic;
public class SnatchView_FloatingReport
{
    /// <summary>
    /// Position in the public report list. It wraps to 0 after the last report.
    /// </summary>
    private int m_nShowLabelIndex;
    /// <summary>
    /// Which of the two labels (0 or 1) is currently on screen.
    /// </summary>
    private int m_nShowIndex;
    public GameObject m_objWgt;
    private UILabel[] m_lblReport = new UILabel[2];
    private UIScrollView m_svReport;
    private UIButton m_btnItem;
    private TweenPosition[] m_tpUp = new TweenPosition[2];
    private TweenPosition[] m_tpDown = new TweenPosition[2];

    private SnatchManager m_SnatchManager;
    public bool m_IsShow;
    public SnatchView_FloatingReport(GameObject obj, EventDelegate.Callback btnCallBack)
    {
        m_objWgt = obj;
        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();

        for (int i = 0; i < 2; ++i)
        {
            m_lblReport[i] = UIHelper.GetChild<UILabel>(m_objWgt, string.Format("Scroll View/{0}/{1}", i, i));
            m_tpUp[i] = UIHelper.GetChild(m_objWgt, "Scroll View/" + i.ToString()).GetComponent<TweenPosition>();
            // Chains the scroll: when a container tween finishes, UpdateLabel prepares and starts
            // the next one.
            m_tpUp[i].SetOnFinished(UpdateLabel);
            m_tpDown[i] = m_lblReport[i].GetComponent<TweenPosition>();
        }
        m_btnItem = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_ShowReport");
        EventDelegate.Add(m_btnItem.onClick, btnCallBack);
    }

    public void Init()
    {
        m_nShowLabelIndex = 0;
        m_nShowIndex = 0;
        m_tpUp[0].ResetToBeginning();
        m_tpUp[1].ResetToBeginning();
        m_tpDown[0].enabled = false;
        // Label 0 is placed at its resting position while its down tween is disabled, so the first
        // report appears without sliding.
        m_lblReport[0].transform.localPosition = new Vector3(-75, 0, 0);
        m_tpDown[1].ResetToBeginning();

        List<SnatchManager.SpecSnatchReport> reportList = m_SnatchManager.GetPublicMessage();
        if (reportList.Count > 0)
        {
            SnatchManager.SpecSnatchReport report = m_SnatchManager.GetPublicMessage()[m_nShowLabelIndex];
            m_lblReport[m_nShowIndex].text = UIHelper.GetReplaceText("SystemChatContent", CommonHelper.GetTime(report.time), report.report);
        }
        else
        {
            m_lblReport[m_nShowIndex].text = string.Empty;
        }
        UpdateLabel();
    }

    public void Update()
    {
        // With -1, the next UpdateLabel scrolls in report 0, because (-1 + 1) % count is 0, and
        // then stores index 0.
        m_nShowLabelIndex = -1;
    }
    public void UpdateLabel()
    {
        List<SnatchManager.SpecSnatchReport> reportList = m_SnatchManager.GetPublicMessage();
        // With an empty list, label 0 shows the Loot0 text, label 1 is cleared, and the indices
        // stay unchanged.
        if (reportList.Count == 0)
        {
            m_lblReport[0].text = UIHelper.GetReplaceText("Loot0");
            m_lblReport[1].text = string.Empty;
        }
        else if (m_nShowLabelIndex == reportList.Count - 1)
        {
            // The >= 0 guard maps the -1 set by Update to report 0.
            m_lblReport[m_nShowIndex].text = reportList[(m_nShowLabelIndex) >= 0 ? m_nShowLabelIndex : 0].report;
            m_lblReport[(m_nShowIndex + 1) % 2].text = string.Empty;
        }
        else
        {
            // The off-screen label gets the next report. The visible label's container scrolls up
            // while the other label's down tween brings it in.
            m_lblReport[(m_nShowIndex + 1) % 2].text = reportList[(m_nShowLabelIndex + 1) % reportList.Count].report;
            if (m_nShowIndex == 0)
            {
                m_tpUp[0].ResetToBeginning();
                m_tpUp[0].PlayForward();

                m_tpUp[1].ResetToBeginning();
                m_tpDown[1].ResetToBeginning();
                m_tpDown[1].PlayForward();
            }
            else
            {
                m_tpUp[1].ResetToBeginning();
                m_tpUp[1].PlayForward();

                m_tpUp[0].ResetToBeginning();
                m_tpDown[0].ResetToBeginning();
                m_tpDown[0].PlayForward();
            }
            // The roles of the two labels swap after each scroll.
            m_nShowIndex = (m_nShowIndex + 1) % 2;
        }
        if(reportList.Count > 0)
        {
            // The list length can change between calls, so the index is wrapped with the current
            // count.
            m_nShowLabelIndex = (m_nShowLabelIndex + 1) % reportList.Count;
        }       
    }
}
