/*
 * Drives an activeness panel that reads the player's ActivenessManager to fill labels, a progress
 * slider, a row of reward chests and a grid of task rows. Chest and task rows are cloned from
 * template objects the first time they are needed. Later refreshes reuse them by hiding every row
 * and showing only the ones the data needs. Clicking a claimable chest calls back into Activeness,
 * which stores the chest index and sends a request. The ActivenessAward_Get event, received only
 * while AddEventListener is in effect, then pops the awards for whichever index was stored last.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

//活跃度信息
public class Activeness
{
    public GameObject m_CacheObj;
    UILabel m_LabTotalActive;//活跃度总值显示
    UILabel m_LabTodayActive;//今天活跃度
    UILabel m_LabActiveValue;//活跃度数值
    UISlider m_ProgressActive;
    GameObject m_GroupChestTemp;
    GameObject m_AwardObj;
    List<GroupChest> m_ChestGroupList;

    UIGrid m_GridActive;
    GameObject m_GroupActiveTemp;
    List<GroupActive> m_ActiveGroupList;
    /// <summary>
    /// Zero-based index of the most recent claim request, read when the award event arrives to
    /// choose which award description to pop.
    /// </summary>
    int m_CurGetAwardIndex;

    public Activeness(GameObject go)
    {
        m_CacheObj = go;
        m_AwardObj = UIHelper.GetChild(m_CacheObj, "Award");
        m_LabTotalActive = UIHelper.GetChild<UILabel>(m_CacheObj, "LabTotalActive");
        m_LabTodayActive = UIHelper.GetChild<UILabel>(m_CacheObj, "AwardBg/Label");
        m_LabActiveValue = UIHelper.GetChild<UILabel>(m_CacheObj, "Award/ProgressActive/LabActiveValue");
        m_ProgressActive = UIHelper.GetChild<UISlider>(m_CacheObj, "Award/ProgressActive");
        m_GroupChestTemp = UIHelper.GetChild(m_CacheObj, "Award/ChestGroup");

        m_ChestGroupList = new List<GroupChest>();

        m_GridActive = UIHelper.GetChild<UIGrid>(m_CacheObj, "Detail/UIGrid");
        m_GroupActiveTemp = UIHelper.GetChild(m_CacheObj, "Detail/ActiveGroup");
        m_ActiveGroupList = new List<GroupActive>();
    }

    public void AddEventListener()
    {
        LogicEventDispatcher.Instance.AddListener(LogicEventType.ActivenessAward_Get, OnReceiveLogicEvent);
    }

    public void RemoveEventListener()
    {
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.ActivenessAward_Get, OnReceiveLogicEvent);
    }

    void OnReceiveLogicEvent(EventPackage package)
    {
        switch (package.EventType)
        {
            case LogicEventType.ActivenessAward_Get:
                OnGetActivenessAward();
                break;
        }
    }

    /// <summary>
    /// Rebuilds the whole panel from current data and can be called repeatedly, because rows are
    /// reused rather than recreated.
    /// </summary>
    public void RefreshView()
    {
        m_LabTotalActive.text = GamePlayer.Instance.TotalActiveness.ToString();
        ActivenessManager am = GamePlayer.Instance.GetActivenessManager();
        int curActiveness = am.TodayActiveness;
        int totalActiveness = am.GetTodayTotalActiveness();
        m_LabTodayActive.text = curActiveness.ToString();
        m_LabActiveValue.text = curActiveness + "/" + totalActiveness; ;
        // A zero total gives an empty bar instead of dividing by zero; for example 30 of 120 gives
        // 0.25.
        m_ProgressActive.value = totalActiveness == 0 ? 0 : curActiveness * 1.0f / totalActiveness;

        HideAllGroupChest();
        int maxIndex = am.GetMaxAwardIndex();
        List<IntData> activenessAward = am.AwardList;
        int dayActive = 0;

        for (int i = 0; i < activenessAward.Count; i++)
        {
            // Only chests up to GetMaxAwardIndex are shown even if AwardList is longer; with
            // maxIndex 2, indices 0 to 2 appear.
            if (i > maxIndex)
            {
                break;
            }
            // The pool grows only when the data needs more chests than already exist.
            if (i >= m_ChestGroupList.Count)
            {
                GameObject objGroup = NGUITools.AddChild(m_AwardObj, m_GroupChestTemp);
                GroupChest group = new GroupChest(objGroup, this);
                m_ChestGroupList.Add(group);
            }
            m_ChestGroupList[i].Show();
            dayActive = DataManager.Instance.ActivenessAwardDescContainer.GetActivenessByIndex(i);
            m_ChestGroupList[i].SetData(i, activenessAward[i].data);
            // The chest sits at its threshold's share of today's total, so a threshold of 60 with
            // a total of 120 places it halfway along the bar.
            SetChestPostion(m_ChestGroupList[i], dayActive * 1.0f / totalActiveness);
        }

        HideAllGroupActive();
        List<ActivesData.ActiveData> activeDataList = am.ActiveDataList;
        for (int i = 0; i < activeDataList.Count; i++)
        {
            if (i >= m_ActiveGroupList.Count)
            {
                GameObject objGroup = NGUITools.AddChild(m_GridActive.gameObject, m_GroupActiveTemp);
                GroupActive group = new GroupActive(objGroup);
                m_ActiveGroupList.Add(group);
            }
            m_ActiveGroupList[i].UpdateData(activeDataList[i]);
            m_ActiveGroupList[i].Show();
        }

        // The grid must lay out again because rows may have been shown or hidden above.
        m_GridActive.repositionNow = true;
        
    }
    
    /// <summary>
    /// Shrinks the foreground widget's local corners by its sliced border and converts them to
    /// world space. It then interpolates by progress from the midpoint of corners 0 and 1 to the
    /// midpoint of corners 2 and 3, so 0 and 1 are the two ends.
    /// </summary>
    void SetChestPostion(GroupChest groupChest, float progress)
    {
        if (groupChest == null)
        {
            return;
        }
        Vector3[] corners = m_ProgressActive.foregroundWidget.localCorners;
        Vector4 border = m_ProgressActive.foregroundWidget.border;
        corners[0].x += border.x;
        corners[1].x += border.x;
        corners[2].x -= border.z;
        corners[3].x -= border.z;
        corners[0].y += border.y;
        corners[1].y -= border.w;
        corners[2].y -= border.w;
        corners[3].y += border.y;

        // Convert to world coordinates
        Transform trans = m_ProgressActive.foregroundWidget.cachedTransform;
        for (int i = 0; i < 4; ++i)
            corners[i] = trans.TransformPoint(corners[i]);
        Vector3 upper = Vector3.Lerp(corners[0], corners[1], 0.5f);
        Vector3 bottom = Vector3.Lerp(corners[2], corners[3], 0.5f);
        Vector3 chestPosition = Vector3.Lerp(upper, bottom, progress);
        groupChest.SetPostion(chestPosition);

    }
    
    public void GetActivenessAward(int index)
    {
        m_CurGetAwardIndex = index;
        // The request uses a one-based number, so chest index 0 is sent as 1.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendGetActiveAward(index + 1);
    }

    void OnGetActivenessAward()
    {
        AudioManager.Instance.Play2DSound("Sound_130020");
        // Nothing pops if no description exists for the stored index.
        ActivenessAwardDesc data = DataManager.Instance.ActivenessAwardDescContainer.GetDataByIndex(m_CurGetAwardIndex);
        if (data != null)
        {
            RichPopManager.Instance.PopPrizeByAwardStrArray(data.m_award);
        }
    }

    void HideAllGroupChest()
    {
        for (int i = 0; i < m_ChestGroupList.Count; i++)
        {
            m_ChestGroupList[i].Hide();
        }
    }
    void HideAllGroupActive()
    {
        for (int i = 0; i < m_ActiveGroupList.Count; i++)
        {
            m_ActiveGroupList[i].Hide();
        }
    }

}

/// <summary>
/// One task row that shows the description with its finished/required count and the award amount,
/// plus either a Go button or a finished marker.
/// </summary>
public class GroupActive
{
    UILabel m_LabContent;
    UILabel m_LabAward;
    UIButton m_BtnGo;
    GameObject m_LabFinish;
    GameObject m_GroupObj;

    ActivenessType m_ContentType;
    public GroupActive(GameObject obj)
    {
        m_GroupObj = obj;
        m_LabContent = UIHelper.GetChild<UILabel>(obj, "LabContent");
        m_LabAward = UIHelper.GetChild<UILabel>(obj, "LabAward");
        m_BtnGo = UIHelper.GetChild<UIButton>(obj, "BtnGo");
        EventDelegate.Add(m_BtnGo.onClick, OnBtnGoHandler);
        m_LabFinish = UIHelper.GetChild(obj, "LabelFinish");
    }

    public void UpdateData(ActivesData.ActiveData activeData)
    {
        ActivenessDesc desc = DataManager.Instance.ActivenessDescContainer.GetData(activeData.id);
        if (desc != null)
        {
            m_LabContent.text = string.Format("{0}({1}/{2})", desc.m_desc, activeData.finishNum, desc.m_finishTimes);
            m_LabAward.text = "+" + desc.m_awardNum;
            // Kept so the Go button can jump to the function tied to this task.
            m_ContentType = (ActivenessType)desc.m_contentType;
            if (activeData.finishNum >= desc.m_finishTimes)
            {
                // The object name puts the finished flag before the id, so a finished task with id
                // 7 becomes "17" and an unfinished one "07".
                m_GroupObj.name = "1" + activeData.id;
                m_LabAward.color = Color.red;
                m_BtnGo.gameObject.SetActive(false);
                m_LabFinish.SetActive(true);
            }
            else
            {
                m_GroupObj.name = "0" + activeData.id;
                m_LabAward.color = Color.green;
                m_BtnGo.gameObject.SetActive(true);
                m_LabFinish.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Go的回调
    /// </summary>
    void OnBtnGoHandler()
    {
        CommonHelper.ActivenessFunctionSkip(m_ContentType);
    }

    public void Show()
    {
        m_GroupObj.SetActive(true);
    }

    public void Hide()
    {
        m_GroupObj.SetActive(false);
    }
}

/// <summary>
/// One chest marker on the progress bar that reports clicks back to its owning Activeness.
/// </summary>
public class GroupChest
{
    GameObject m_GroupObj;
    UIButton m_BtnChest;
    Activeness m_Owner;
    GameObject m_ObjEffect;
    UILabel m_LabNum;

    /// <summary>
    /// Stays -1 until SetData runs, and the click handler ignores clicks until then.
    /// </summary>
    int m_Index = -1;
    /// <summary>
    /// Claim state from AwardList: 0 previews the first award on click, 1 is claimable and shows
    /// the effect, and any other value uses a third sprite with its collider disabled so it cannot
    /// be clicked.
    /// </summary>
    int m_Sign;
    ActivenessAwardDesc m_Data;

    public GroupChest(GameObject group, Activeness view)
    {
        m_GroupObj = group;
        m_Owner = view;
        m_BtnChest = UIHelper.GetChild<UIButton>(group, "Chest");
        m_LabNum = UIHelper.GetChild<UILabel>(group, "Chest/Label");
        m_ObjEffect = UIHelper.GetChild(group, "effect_mapview");
        EventDelegate.Add(m_BtnChest.onClick, OnBtnGetHandler);
    }

    public void SetData(int index, int sign)
    {
        m_Sign = sign;
        m_Index = index;
        // The effect and collider are reset on every call because a reused chest may still carry
        // its previous state.
        m_ObjEffect.SetActive(false);
        m_BtnChest.collider.enabled = true;
        m_Data = DataManager.Instance.ActivenessAwardDescContainer.GetDataByIndex(m_Index);
        m_LabNum.text = m_Data.m_activeness.ToString();
        if (m_Sign == 0)
        {
            m_BtnChest.normalSprite = "icon_baoxiang3";
        }
        else if (m_Sign == 1)
        {
            m_BtnChest.normalSprite = "icon_baoxiang2";
            m_ObjEffect.SetActive(true);

        }
        else
        {
            m_BtnChest.normalSprite = "icon_baoxiang1";
            m_BtnChest.collider.enabled = false;
        }

    }
    public void SetPostion(Vector3 postion)
    {
        // Keeps the current world y, so the chest moves only along the bar's x and z.
        postion.y = m_GroupObj.transform.position.y;
        m_GroupObj.transform.position = postion;
    }

    void OnBtnGetHandler()
    {
        if (m_Index != -1)
        {
            if (m_Sign == 1)
            {
                m_Owner.GetActivenessAward(m_Index);
            }
            else if (m_Sign == 0)
            {
                if (m_Data != null)
                {
                    // Only the first award entry is previewed.
                    RichPopManager.Instance.PopPrizeShowByAwardStr(m_Data.m_award[0]);
                }
            }
        }
    }

    public void Show()
    {
        m_GroupObj.SetActive(true);
    }

    public void Hide()
    {
        m_GroupObj.SetActive(false);
    }

}
