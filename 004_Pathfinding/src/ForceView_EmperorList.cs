/*
 * Drives the emperor-list panel. It shows the force announcement in an input field and lists force
 * events, newest first, in labels cloned from a template. The input is only shown when the
 * player's office allows changing the announcement. Closing the panel submits an edited
 * announcement instead of hiding, when the office allows it and the text has changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceView_EmperorList
{
    private GameObject m_objWgt;
    private ForceView m_parent;

    private UIButton m_btnHide;

    private UIInput m_inputChangeAnnoucement;

    private UIScrollView m_svEvent;
    private UIRichGrid m_gridEvent;
    private UILabel m_lblEventTemplate;
    /// <summary>
    /// A pool of event labels that grows as needed and is never trimmed; surplus labels are hidden.
    /// </summary>
    private List<UILabel> m_lblEventList = new List<UILabel>();

    private ForceManager m_ForceManager;

    public ForceView_EmperorList(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;

        m_ForceManager = GamePlayer.Instance.GetForceManager();

        InitUI();
    }

    private void InitUI()
    {
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_inputChangeAnnoucement = UIHelper.GetChild<UIInput>(m_objWgt, "Input_Annoucement");
        UIEventListener.Get(m_inputChangeAnnoucement.gameObject).onClick = OnBtnChangeAnnoucementClick;

        m_svEvent = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridEvent = UIHelper.GetChild<UIRichGrid>(m_objWgt, "Scroll View/Grid");
        m_lblEventTemplate = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/tempate");
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

        // An empty announcement leaves the input empty, so the input shows its default text as a
        // placeholder without it becoming the value.
        if (m_ForceManager.ForceAnnoucement != string.Empty)
        {
            m_inputChangeAnnoucement.value = m_ForceManager.ForceAnnoucement;
        }
        else
        {
            m_inputChangeAnnoucement.value = string.Empty;
        }

        int eventCount = m_ForceManager.ForceEventList.Count;
        for (int i = 0; i < eventCount; i++)
        {
            if (i >= m_lblEventList.Count)
            {
                GameObject newObj = UIHelper.CloneTemplate(m_lblEventTemplate.gameObject);
                UILabel lblEvent = newObj.GetComponent<UILabel>();
                m_lblEventList.Add(lblEvent);
            }

			m_lblEventList[i].gameObject.SetActive(true);
            // Labels are filled in reverse, so the last event in the list appears at the top. For
            // example, events [a, b, c] produce labels c, b, a.
            m_lblEventList[i].text = m_ForceManager.TransferEmperorList(m_ForceManager.ForceEventList[eventCount - 1 - i]);
        }

        for (int i = eventCount; i < m_lblEventList.Count; i++)
        {
            m_lblEventList[i].gameObject.SetActive(false);
        }

        // The scroll view is reset before the grid is repositioned.
        m_svEvent.ResetPosition();
        m_gridEvent.Reposition();

        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableChangeAnnoucement(m_ForceManager.CurForceOffice))
        {
            m_inputChangeAnnoucement.gameObject.SetActive(true);
        }
        else
        {
            m_inputChangeAnnoucement.gameObject.SetActive(false);
        }
    }

    private void SendChangeAnnoucement()
    {
        // Spaces are stripped only from the copy that goes through the word filter.
        string strAnnoucement = m_inputChangeAnnoucement.value.Replace(" ", string.Empty);
        // If the filter matches, the filtered text is written back into the input, a popup reports
        // it, and nothing is sent. Otherwise the input's current value is sent.
        if (DataManager.Instance.FilterWordContainer.IsMatch(ref strAnnoucement))
        {
            DataManager.Instance.FilterWordContainer.ReplaceWord(ref strAnnoucement);
            m_inputChangeAnnoucement.value = strAnnoucement;

            GUIManager.Instance.ShowPopView("ForceEmperorListIllegal");
        }
        else
        {
            m_ForceManager.SendChangeAnnoucement(m_inputChangeAnnoucement.value);
        }
    }

    /// <summary>
    /// Clicking the input only plays a sound; the edit is submitted when the panel is closed.
    /// </summary>
    private void OnBtnChangeAnnoucementClick(GameObject obj)
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
    }

    private void OnBtnHideClick()
    {
        // Only a permitted office with a changed announcement goes through SendChangeAnnoucement.
        // That path does not call HideWgt, so the panel stays open; every other case hides it.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableChangeAnnoucement(m_ForceManager.CurForceOffice) &&
            m_inputChangeAnnoucement.value != m_ForceManager.ForceAnnoucement)
        {
            SendChangeAnnoucement();
        }
        else
        {
            HideWgt();
        }
    }

    /// <summary>
    /// Public, so the panel can also be closed from outside; it plays the click sound and returns
    /// to the parent menu.
    /// </summary>
    public void HideWgt()
    {
		AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
    }
}
