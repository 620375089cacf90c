/*
 * Shows snatch reports in two scrollable lists, one public and one for the player's own, with two
 * toggles choosing which list is visible and a close button. The constructor finds the child
 * widgets by path, wraps each list in a MessageWgt and registers the callbacks. UpdateInfo pulls
 * both lists from the SnatchManager fetched at construction and hands each one to its own
 * MessageWgt. ShowWgt and HideWgt switch the root object and keep m_IsShow in step with it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnatchView_Report
{
    private GameObject  m_objWgt;
    private UIButton    m_btnHide;
    private UIToggle    m_togAll;
    private UIToggle    m_togSelf;

    private GameObject m_objPublicMesg;
    private MessageWgt m_PublicMessage;

    private GameObject m_objSelfMesg;
    private MessageWgt m_SelfMessage;

    /// <summary>
    /// Cleared by HideWgt so that the toggle change it triggers runs silently; OnMesgTog sets it
    /// again, so later switches by the player play the click sound.
    /// </summary>
    private bool m_bPlayerSound = false;

    SnatchManager m_SnatchManager = null;

    public bool m_IsShow = false;

    /// <summary>
    /// Fills one scroll list from a report list, growing a pool of labels cloned from the LabelMsg
    /// template; clones are never destroyed.
    /// </summary>
    private class MessageWgt
    {
        private GameObject m_objWgt;

        private UIScrollView m_scrollView;
        private UIRichGrid2 m_grid;
        private GameObject m_objMessage;
        List<UILabel> m_lblMessageList = new List<UILabel>();

        public MessageWgt(GameObject obj)
        {
            m_objWgt = obj;
            m_scrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "ScrollView");
            m_grid = UIHelper.GetChild<UIRichGrid2>(m_objWgt, "ScrollView/Grid");
            m_objMessage = UIHelper.GetChild(m_objWgt, "ScrollView/Grid/LabelMsg");
        }

        public void UpdateInfo(List<SnatchManager.SpecSnatchReport> msgList, bool bPublic)
        {
            for (int i = 0; i < msgList.Count; i++)
            {
                // A label is cloned only when the pool is shorter than the list, so repeated
                // updates reuse earlier clones.
                if (m_lblMessageList.Count <= i)
                {
                    GameObject clone = UIHelper.CloneTemplate(m_objMessage);
                    UILabel lblMessage = clone.GetComponent<UILabel>();
                    m_lblMessageList.Add(lblMessage);
                }

                string strMessage = string.Empty;
                List<object> listPara = new List<object>();
                // Reads the list backwards: with three reports, label 0 shows report 2 and label 2
                // shows report 0. The formatted time and the report text fill the
                // SystemChatContent template.
                listPara.Add(CommonHelper.GetTime(msgList[msgList.Count - 1 - i].time));
                listPara.Add(msgList[msgList.Count - 1 - i].report);
                strMessage = UIHelper.GetReplaceText("SystemChatContent", listPara.ToArray());

                m_lblMessageList[i].text = strMessage;

                if (strMessage != string.Empty)
                {
                    m_lblMessageList[i].gameObject.SetActive(true);
                }
            }

            // Surplus labels stay pooled but hidden; five clones and three reports hide labels 3
            // and 4.
            for (int i = msgList.Count; i < m_lblMessageList.Count; i++)
            {
                m_lblMessageList[i].gameObject.SetActive(false);
            }

            // The grid lays out the shown and hidden labels again, then the scroll view's drag
            // amount is set to (0, 1) without updating its scroll bars.
            m_grid.repositionNow = true;

            m_scrollView.SetDragAmount(0.0f, 1.0f, false);
        }
    }

    public SnatchView_Report(GameObject obj) 
    {
        m_objWgt = obj;

        m_objPublicMesg = UIHelper.GetChild(m_objWgt, "Msg1Content");
        m_PublicMessage = new MessageWgt(m_objPublicMesg);

        m_objSelfMesg = UIHelper.GetChild(m_objWgt, "Msg2Content");
        m_SelfMessage = new MessageWgt(m_objSelfMesg);

        m_togAll = UIHelper.GetChild<UIToggle>(m_objWgt, "GridTog/Tog_All");
        m_togSelf = UIHelper.GetChild<UIToggle>(m_objWgt, "GridTog/Tog_Self");
        EventDelegate.Add(m_togAll.onChange, OnMesgTog);
        EventDelegate.Add(m_togSelf.onChange, OnMesgTog);

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Close");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
    }

    public void ShowWgt()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_objWgt.SetActive(true);
        m_IsShow = true;
    }

    public void UpdateInfo()
    {
        m_PublicMessage.UpdateInfo(m_SnatchManager.GetPublicMessage(), true);
        m_SelfMessage.UpdateInfo(m_SnatchManager.GetSelfMessage(), false);
    }

    private void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        HideWgt();
    }

    public void HideWgt()
    {
        m_bPlayerSound = false;
        // Selecting the All toggle makes the public list the default for the next showing; any
        // onChange this fires reaches OnMesgTog while m_bPlayerSound is false, so no sound plays.
        m_togAll.value = true;

        m_objWgt.SetActive(false);
        m_IsShow = false;
    }

    private void OnMesgTog()
    {
        // Both toggles share this handler, and onChange also fires when a toggle turns off; only
        // the toggle being turned on goes on to switch lists.
        if (!UIToggle.current.value)
        {
            return;
        }

        if (m_bPlayerSound == true)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
        }

        m_bPlayerSound = true;

        string strWgtName = UIToggle.current.name;
        if (strWgtName == "Tog_All")
        {
            m_objPublicMesg.SetActive(true);
            m_objSelfMesg.SetActive(false);
        }
        else if (strWgtName == "Tog_Self")
        {
            m_objPublicMesg.SetActive(false);
            m_objSelfMesg.SetActive(true);
        }
    }
}
