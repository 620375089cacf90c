/*
 * Drives one cloned event card in the discovery list. SetEventData binds a server event, looks up
 * its config row by the event id, sets the name, picture and done marker, and then fills the
 * description and button for gift-box, task or fight events. The operate button is dispatched on
 * the same stored type. A gift box raises an event that the busy view turns into the gift panel. A
 * task either sends the player to its goal or asks the manager to finish it. A fight asks the
 * manager to start the battle. SetEventData must run before any click, since the type and data
 * come from it.
 */
using UnityEngine;
using netData;
/// <summary>
/// 发现事件项
/// </summary>
public class DiscoveryEventObject
{
    //game对象
    public GameObject m_GameObject;
    //事件类型
    public EDiscoveryEventType m_EventType;
    // 是否全部完成
    public bool m_IsEventComplete;
    //完成标识
    public GameObject m_FinishObj;
    //操作按钮
    UIButton m_BtnOperate;
    UILabel m_LblOperate;
    //事件名字
    private UILabel m_LblName;
    //事件介绍
    private UILabel m_LblDesc;
    //未完成、完成的标识
    GameObject m_FinishSign;
    //事件缩略图
    public UISprite m_SpEvent;
    //操作类型
    ActivenessType m_ContentType;
    //服务器数据
    public ExploreEventData m_ServerData;
    //策划数据
    public RandomeventDesc m_BaseData;

    /// <summary>
    /// Children are found under the cloned card's "template" node. m_FinishObj and m_FinishSign are
    /// the same finishSp child, and the template sprite itself shows the event picture.
    /// </summary>
    public DiscoveryEventObject(GameObject go)
    {
        m_GameObject = go;
        m_FinishObj = UIHelper.GetChild(go, "template/finishSp");
        m_BtnOperate = UIHelper.GetChild<UIButton>(go, "template/btnDo");
        m_LblOperate = UIHelper.GetChild<UILabel>(m_BtnOperate.gameObject, "Label");
        m_LblName = UIHelper.GetChild<UILabel>(go, "template/lblName");
        m_FinishSign = UIHelper.GetChild(go, "template/finishSp");
        m_LblDesc = UIHelper.GetChild<UILabel>(go, "template/lblDesc");
        EventDelegate.Add(m_BtnOperate.onClick, OnClickBtnOperate);
        m_SpEvent = UIHelper.GetChild<UISprite>(go, "template");
    }


    public void SetEventData(ExploreEventData data)
    {
        // Reset first because only RefreshTaskData sets the content type. A pooled card rebound
        // from a task to another kind would otherwise keep the old value.
        m_ContentType = ActivenessType.None;
        m_ServerData = data;
        m_BaseData = DataManager.Instance.RandomeventDescContainer.GetData(data.id);
        if (m_BaseData == null)
        {
            Debuger.LogError("RandomEvent id : "+data.id +"   is null");
           
        }
        m_EventType = (EDiscoveryEventType)m_BaseData.m_eventType;
        m_IsEventComplete = m_ServerData.isFinish;
        m_LblName.text = m_BaseData.m_eventName;
        m_SpEvent.spriteName = m_BaseData.m_picture;
        // Completed events hide the operate button and show the done marker. The type-specific
        // refresh below still runs to update the description.
        if (m_IsEventComplete) {
            m_BtnOperate.gameObject.SetActive(false);
            m_FinishSign.SetActive(true);
        } else {
            m_BtnOperate.gameObject.SetActive(true);
            m_FinishSign.SetActive(false);
        }

        // Event types other than these three get only the name, picture and marker. Their
        // description and button keep whatever a previous binding left.
        if (m_EventType == EDiscoveryEventType.GiftBox)
        {
            RefreshBoxData();
        }
        else if (m_EventType == EDiscoveryEventType.Task)
        {
            RefreshTaskData();
        }
        else if (m_EventType == EDiscoveryEventType.Fight)
        {
            RefreshFightData();
        }


    }

    //宝箱:显示开启字样
    private void RefreshBoxData()
    {
        // The label text is skipped once complete, since the button is hidden then. Box buttons
        // always use one sprite for every state.
        if (!m_IsEventComplete)
        {
            m_LblOperate.text = UIHelper.GetReplaceText("Open");
        }
        m_LblDesc.text = m_BaseData.m_eventDes;
        m_BtnOperate.GetComponent<UISprite>().spriteName = "btn_tongyong_04_normal";
        m_BtnOperate.normalSprite = "btn_tongyong_04_normal";
        m_BtnOperate.pressedSprite = "btn_tongyong_04_normal";
        m_BtnOperate.disabledSprite = "btn_tongyong_04_normal";
        m_BtnOperate.hoverSprite = "btn_tongyong_04_normal";
    }

    //任务,显示引导字样
    private void RefreshTaskData()
    {
        if (!m_IsEventComplete)
        {
            m_LblOperate.text = UIHelper.GetReplaceText("GoGuide");
            m_BtnOperate.GetComponent<UISprite>().spriteName = "btn_common_yellow_normal";
            m_BtnOperate.normalSprite = "btn_common_yellow_normal";
            m_BtnOperate.pressedSprite = "btn_common_yellow_normal";
            m_BtnOperate.disabledSprite = "btn_common_yellow_normal";
            m_BtnOperate.hoverSprite = "btn_common_yellow_normal";
        }
        // The content type decides where progress comes from. AssignPveLevel uses the server's
        // needTimes and levelId, and every other type uses the config's m_finishTimes.
        m_ContentType = (ActivenessType)m_BaseData.m_contentType;
        if (m_ContentType == ActivenessType.AssignPveLevel)
        {
            var levelData = DataManager.Instance.LevelDescContainer.GetData(m_ServerData.levelId);
            if (levelData != null)
            {
                string colorStr;
                // Progress is wrapped in NGUI colour tags, green when data equals the target and
                // red otherwise. Example: data 2 of 3 gives "[ff0000](2/3)[-]". Only exact
                // equality counts as reached.
                if (m_ServerData.data == m_ServerData.needTimes)
                {
                    colorStr = string.Format("{0}({1}/{2}){3}", "[00ff00]", m_ServerData.data, m_ServerData.needTimes, "[-]");
                }
                else
                {
                    colorStr = string.Format("{0}({1}/{2}){3}", "[ff0000]", m_ServerData.data, m_ServerData.needTimes, "[-]");
                }
                // The config description is a format string taking the level name, the required
                // count and the coloured progress, in that order.
                m_LblDesc.text = string.Format(m_BaseData.m_eventDes, levelData.m_name, m_ServerData.needTimes, colorStr);
            }
            // When the target is reached, the button is restyled and relabelled "Finish".
            // OnClickGoTask then sends the finish request instead of guiding.
            if (m_ServerData.data == m_ServerData.needTimes)
            {
                //显示完成按钮
                m_BtnOperate.normalSprite = "btn_tongyong_04_normal";
                m_BtnOperate.pressedSprite = "btn_tongyong_04_normal";
                m_BtnOperate.disabledSprite = "btn_tongyong_04_normal";
                m_BtnOperate.hoverSprite = "btn_tongyong_04_normal";
                m_BtnOperate.GetComponent<UISprite>().spriteName = "btn_tongyong_04_normal";
                m_LblOperate.text = UIHelper.GetReplaceText("Finish");
            }
        }
        else
        {
            string colorStr;
            if (m_ServerData.data == m_BaseData.m_finishTimes)
            {
                colorStr = string.Format("{0}({1}/{2}){3}", "[00ff00]", m_ServerData.data, m_BaseData.m_finishTimes, "[-]");

            }
            else
            {
                colorStr = string.Format("{0}({1}/{2}){3}", "[ff0000]", m_ServerData.data, m_BaseData.m_finishTimes, "[-]");
            }
            // For non-level tasks, the description takes only the coloured progress as its single
            // argument.
            m_LblDesc.text = string.Format(m_BaseData.m_eventDes, colorStr);
            if (m_ServerData.data == m_BaseData.m_finishTimes)
            {
                m_LblOperate.text = UIHelper.GetReplaceText("Finish");
                m_BtnOperate.normalSprite = "btn_tongyong_04_normal";
                m_BtnOperate.pressedSprite = "btn_tongyong_04_normal";
                m_BtnOperate.disabledSprite = "btn_tongyong_04_normal";
                m_BtnOperate.hoverSprite = "btn_tongyong_04_normal";
                m_BtnOperate.GetComponent<UISprite>().spriteName = "btn_tongyong_04_normal";
            }
        }
    }

    //战斗,显示前往字样
    private void RefreshFightData()
    {
        if (!m_IsEventComplete)
        {
            m_LblOperate.text = UIHelper.GetReplaceText("GoGuide");
        }
        // For fights, the server's data field is used as a monster id, and its name fills the
        // description format.
        m_LblDesc.text = string.Format(m_BaseData.m_eventDes,DataManager.Instance.MonsterDescContainer.GetMonsterName(m_ServerData.data));
        m_BtnOperate.GetComponent<UISprite>().spriteName = "btn_common_yellow_normal";
        m_BtnOperate.normalSprite = "btn_common_yellow_normal";
        m_BtnOperate.pressedSprite = "btn_common_yellow_normal";
        m_BtnOperate.disabledSprite = "btn_common_yellow_normal";
        m_BtnOperate.hoverSprite = "btn_common_yellow_normal";
    }

    /// <summary>
    /// Dispatches on the type stored by the last SetEventData, matching the branch that styled the
    /// button.
    /// </summary>
    private void OnClickBtnOperate()
    {
        if (m_EventType == EDiscoveryEventType.GiftBox)
        {
            OnOpenBox();
        }
        else if (m_EventType == EDiscoveryEventType.Task)
        {
            OnClickGoTask();
        }
        else if (m_EventType == EDiscoveryEventType.Fight)
        {
            OnClickGoFight();
        }
    }

    //打开宝箱界面
    void OnOpenBox()
    {
        // Passes this card as the payload, so the receiving view can read its config and server
        // ids for the gift panel.
        LogicEventDispatcher.Instance.SendLogicEventForce<DiscoveryBusyView>(LogicEventType.Discovery_OpenGiftBoxView, this);
    }

    //点击了引导按钮
    void OnClickGoTask()
    {
        // Uses the same comparisons as RefreshTaskData, so the click does what the button label
        // shows. Below target, it guides to the level or jumps to the function for the content
        // type. At target, it requests task completion with the event's distId and id.
        if (m_ContentType == ActivenessType.AssignPveLevel)
        {
            if (m_ServerData.data != m_ServerData.needTimes)
            {
                FunctionGuide.Instance.GuideDiscoverAssignLevel(m_ServerData.levelId);
            }
            else
            {
                //已完成
                GamePlayer.Instance.GetDiscoveryManager().ReqFinishDiscoveryTaskEvent(m_ServerData.distId, m_ServerData.id);
            }

        }
        else
        {
            if (m_ServerData.data != m_BaseData.m_finishTimes)
            {
                CommonHelper.ActivenessFunctionSkip(m_ContentType);
            }
            else
            {
                //已完成
                GamePlayer.Instance.GetDiscoveryManager().ReqFinishDiscoveryTaskEvent(m_ServerData.distId, m_ServerData.id);
            }
        }

    }

    //点击了战斗按钮
    void OnClickGoFight()
    {
        // Sends a fight-start request with the event's distId and id. No completion check is made
        // here, since completed events hide this button.
        GamePlayer.Instance.GetDiscoveryManager().ReqStartDiscoveryFight(m_ServerData.distId, m_ServerData.id);
    }

    private void OnClickFinish()
    { }

    public void Show()
    {
        m_GameObject.SetActive(true);
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
    }
}
