/*
 * Builds the chat emoticon panel once, in the constructor: it clones one button from the template
 * for each face description and names it after that face's icon. ShowChatFaceGroup only
 * reactivates the panel. A click uses the pressed button's name to look up the face's replacement
 * text, hands that text to the ChatView to send and hides the panel.
 */
using UnityEngine;
using netData;

public class ChatFaceGroup
{
        private GameObject m_ChatFaceTemp;
        private GameObject m_FaceGroupObj;
        private UIGrid m_GridChatFace;
        public UILabel m_LabelText;
        private ChatData m_ChatData;

        private GameObject m_MsgFace;

        private ChatView m_ChatFaceMsg;

        public ChatFaceGroup(GameObject obj,ChatView parentView)
        {
            m_ChatFaceMsg = parentView;
            m_FaceGroupObj = obj;
            m_GridChatFace = UIHelper.GetChild<UIGrid>(obj, "FacePanel/UIGrid");
            m_ChatFaceTemp = UIHelper.GetChild(obj, "FacePanel/UIGrid/BtnFace");
            UIButton btnClose = UIHelper.GetChild<UIButton>(obj, "BtnClose");
            EventDelegate.Add(btnClose.onClick, OnCloseFace);
            ShowChatFace();
        }

        public void ShowChatFaceGroup()
        {
            m_FaceGroupObj.SetActive(true);
        }

        private void ShowChatFace()
        {
            var faceContainer = DataManager.Instance.FaceDescContainer;
            FaceDesc[] faceArray = faceContainer.FaceDescList;
            if(faceArray!=null && faceArray.Length > 0)
             {
                for (int i = 0; i < faceArray.Length; ++i)
                {
                    // The clone's name carries the icon name, which OnBtnFaceClick reads back to
                    // find the replacement text.
                    GameObject facePreObj = UIHelper.CloneTemplate(m_ChatFaceTemp);
                    facePreObj.name = faceArray[i].m_iconName;
                    var spIcon = facePreObj.GetComponent<UISprite>();
                    spIcon.spriteName = faceArray[i].m_iconName;
                    facePreObj.SetActive(true);
                    var btn = facePreObj.GetComponent<UIButton>();
                    EventDelegate.Add(btn.onClick,OnBtnFaceClick);
                }
            }
            // Runs even when no faces were added, laying out whatever children the grid holds.
            m_GridChatFace.Reposition();
        }

        private void OnBtnFaceClick()
        {
            // When no current button is set, nothing is sent and the panel stays open.
            if(UIButton.current!= null)
            {
                string faceIconName = UIButton.current.gameObject.name;
                string face = DataManager.Instance.FaceDescContainer.GetReplaceTextByIcon(faceIconName);

                m_ChatFaceMsg.SendChatFace(face);
                OnCloseFace();
            }
        }

        private void OnCloseFace()
        {
            m_FaceGroupObj.SetActive(false);
        }

}
