/*
 * Shows the latest force chat message in a small banner. AddChatMsg writes an incoming message
 * into the second group and plays a tween. When that tween finishes, ShowCurMsg resets it and
 * writes the current force message from SocialMsgManager into the first group. UpdateData chooses
 * between the banner and a "no chat" label depending on whether a current message exists. GroupMsg
 * turns a chat record into either a text line or an audio line.
 */
using UnityEngine;
using System.Text;

public class ForceView_Chat
{
    /// <summary>
    /// These values are compared against the byte msgType of a chat record.
    /// </summary>
    private enum ChatMsgType
    {
        Text = 1,
        Audio = 2
    }

    private GameObject m_objWgt;
    private GameObject m_objNotChat;

    private UIPlayTweenExtend2 m_playTween;
    private GameObject m_objChatMesg;
    private GroupMsg m_MsgChat_1;
    private GroupMsg m_MsgChat_2;

    public ForceView_Chat(GameObject obj)
    {
        m_objWgt = obj;

        m_objNotChat = UIHelper.GetChild(m_objWgt, "Bg/Lbl_NotChat");
        m_objChatMesg = UIHelper.GetChild(m_objWgt, "Bg/Mesg");
        m_playTween = m_objChatMesg.GetComponent<UIPlayTweenExtend2>();
        GameObject group_1 = UIHelper.GetChild(m_objWgt, "Bg/Mesg/1");
        m_MsgChat_1 = new GroupMsg(group_1);

        GameObject group_2 = UIHelper.GetChild(m_objWgt, "Bg/Mesg/1");
        m_MsgChat_2 = new GroupMsg(group_2);

        // Set replaces any existing handlers, so ShowCurMsg is the only callback run when the
        // tween finishes.
        EventDelegate.Set( m_playTween.onFinished, ShowCurMsg);
    }

    public void UpdateData()
    {
        if (SocialMsgManager.Instance.ForceCurMsg != null)
        {
            m_objChatMesg.SetActive(true);
            m_objNotChat.SetActive(false);

            ShowCurMsg();
        }
        else
        {
            m_objChatMesg.SetActive(false);
            m_objNotChat.SetActive(true);
        }
    }

    private void ShowCurMsg()
    {
        if (SocialMsgManager.Instance.ForceCurMsg != null)
        {
            m_playTween.ResetOp();

            m_MsgChat_1.Update(SocialMsgManager.Instance.ForceCurMsg);
        }
    }

    public void AddChatMsg(netData.ChatData data)
    {
        if (data == null)
        {
            return;
        }

        m_objChatMesg.SetActive(true);
        m_objNotChat.SetActive(false);

        // The tween is played first and the new message written to the second group right after.
        // ShowCurMsg then swaps the first group's content in when the tween ends.
        m_playTween.Play(true);

        m_MsgChat_2.Update(data);
    }

    public class GroupMsg
    {
        private UILabel m_LabelText;

        private GameObject m_AudioMsg;
        private UILabel m_LabelAudio;

        public netData.ChatData m_ChatData;

        private GameObject m_GroupObj;

        public GroupMsg(GameObject group)
        {
            m_GroupObj = group;
            m_LabelText = UIHelper.GetChild<UILabel>(group, "LabelText");
            m_AudioMsg = UIHelper.GetChild(group, "AudioMsg");
            m_LabelAudio = UIHelper.GetChild<UILabel>(group, "AudioMsg/LabelAudio");
        }

        public void Update(netData.ChatData chatData)
        {
            m_ChatData = chatData;
            m_GroupObj.SetActive(true);
            // The group's GameObject is renamed to the message timestamp.
            m_GroupObj.name = chatData.atTime.ToString();
            // Only msgType 1 counts as text; every other value is drawn as an audio message.
            if (chatData.msgType == (byte)ChatMsgType.Text)
            {
                m_AudioMsg.SetActive(false);
                m_LabelText.gameObject.SetActive(true);

                SetTextMsgShow();
            }
            else
            {
                m_AudioMsg.SetActive(true);
                m_LabelText.gameObject.SetActive(false);

                SetAudioMsgShow();
            }
        }

        private void SetTextMsgShow()
        {
            // The label is only rewritten for union-channel messages; for other channels it keeps
            // its previous text.
            if (m_ChatData.channel == (byte)ChatChannelType.UnionChannel)
            {
                string strTextMsg = ProcessTextMsg();

                m_LabelText.text = UIHelper.GetReplaceText("ChatContent", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), strTextMsg);
            }
        }

        private string ProcessTextMsg()
        {
            // The message bytes are decoded as UTF-8.
            string strTextMsg = Encoding.UTF8.GetString(m_ChatData.msg);
            ChatFunctionType type = (ChatFunctionType)m_ChatData.functionType;

            // For FBTeam and UnionFB, the decoded text is used as a replace template, filled with
            // the sender name, the function type and, for FBTeam, the dungeon name looked up from
            // functionValue. For Hero and Equip, the text is wrapped in underlined url markup
            // whose target is the function type. Any other type is returned unchanged.
            if (type == ChatFunctionType.FBTeam)
            {
                string strFBName = DataManager.Instance.FBDescContainer.GetFBName((int)(m_ChatData.functionValue));
                strTextMsg = UIHelper.GetReplaceText(strTextMsg, m_ChatData.name, strFBName, m_ChatData.functionType);
            }
            else if (type == ChatFunctionType.Hero)
            {
                string strHeroName = strTextMsg;
                strTextMsg = string.Format("【[url={0}][u]{1}[/u][/url]】", m_ChatData.functionType, strHeroName);
            }
			else if (type == ChatFunctionType.Equip)
			{
				string strEquipName = strTextMsg;
				strTextMsg = string.Format("【[url={0}][u]{1}[/u][/url]】", m_ChatData.functionType, strEquipName);
			}
            else if (type == ChatFunctionType.UnionFB)
            {
                strTextMsg = UIHelper.GetReplaceText(strTextMsg, m_ChatData.name, m_ChatData.functionType);
            }
            return strTextMsg;
        }

        private void SetAudioMsgShow()
        {
            if (m_ChatData.channel == (byte)ChatChannelType.UnionChannel)
            {
                // Audio lines carry no message content, only the sender name and the formatted
                // time.
                m_LabelAudio.text = UIHelper.GetReplaceText("AudioGroupChat", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
            }
        }
    }
}
