/*
 * Runs the world boss entry popup: a countdown to the event's start or end, and, once the server
 * sends the boss list, one row per boss with its HP share and charNum. OnShow refreshes the
 * countdown, starts a half-second repeating timer, subscribes to World_BossListGet and requests
 * the list; OnHide removes the timer and the subscription. m_currentIndex holds the boss chosen
 * for entry and is sent by btnGoToWorldBoss with ReqEnterWorldBoss. It starts as the server's
 * current index and can move to another row only when no boss at that index has HP above 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using netData;

public class WorldBossPopView : IView
{
    /// <summary>
    /// One row cloned from the BossItem template under the same grid, holding its labels, the
    /// Select and Current markers and the boss index it stands for.
    /// </summary>
    class BossItem
    {
        GameObject m_obj;
        UILabel m_name;
        UILabel m_num;
        UILabel m_hp;
        GameObject m_sel;
        GameObject m_cur;
        int m_index;

        public BossItem(GameObject obj, UIEventListener.VoidDelegate onClick)
        {
            m_obj = GameObject.Instantiate(obj) as GameObject;
            m_obj.transform.parent = obj.transform.parent;
            m_obj.transform.localScale = Vector3.one;
            // Position is reset to zero because the grid lays the rows out when repositioned.
            m_obj.transform.localPosition = Vector3.zero;
            m_obj.SetActive(true);

            m_name = m_obj.transform.Find("Name").GetComponent<UILabel>();
            m_num = m_obj.transform.Find("Num").GetComponent<UILabel>();
            m_hp = m_obj.transform.Find("Hp").GetComponent<UILabel>();
            m_sel = m_obj.transform.Find("Select").gameObject;
            m_cur = m_obj.transform.Find("Current").gameObject;

            // Assignment replaces any existing click handler on the clone, so each row calls just
            // the delegate passed in.
            UIEventListener.Get(m_obj).onClick = onClick;
        }

        public void SetInfo(int index, int num, long cuHp, long hpMax,int bossId)
        {
            // Only an HP of exactly 0 shows the dead text in red. Otherwise the row shows
            // cuHp/hpMax as a percent with one decimal, e.g. 3500 of 10000 gives 35.0%.
            if (cuHp == 0)
            {
                m_hp.text = DataManager.Instance.LanguageContainer.GetText("AlreadyDead");
                m_hp.color = Color.red;
                m_name.color = Color.red;
                m_num.color = Color.red;
            }
            else
            {
                m_hp.text = string.Format("{0:0.0}", ((float)cuHp / (float)hpMax) * 100) + "%";
                m_hp.color = new Color32(255, 230, 164, 255);
                m_name.color = new Color32(255, 230, 164, 255);
                m_num.color = new Color32(255, 230, 164, 255);
            }
            var monsterDesc = DataManager.Instance.MonsterDescContainer.GetData(bossId);
            // The display name is the monster name followed by the boss index and a trailing
            // space.
            m_name.text = monsterDesc.m_name + " " + index + " ";
            m_num.text = num.ToString();
            m_index = index;
        }

        public GameObject GetObj()
        {
            return m_obj;
        }

        public int GetIndex()
        {
            return m_index;
        }

        public void OnSelect()
        {
            m_sel.SetActive(true);
        }

        public void OnCurrent()
        {
            m_cur.SetActive(true);
        }

        /// <summary>
        /// Only the Select marker is cleared; a Current marker, once shown, stays on.
        /// </summary>
        public void UnSelect()
        {
            m_sel.SetActive(false);
        }
    }

    UILabel TimeLabel;
    UILabel TimeTitleLabel;
    UIButton m_BtnHelp;
    GameObject m_NotJoinObj;
    GameObject m_JoinObj;

    GameObject m_BossItemObj;
    int m_currentIndex;

    List<BossItem> m_bossItemList;
    UIGrid m_bossItemGrid;

    GameObject btnGoToWorldBoss;

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;

        btnGoToWorldBoss = GetChild("btnGoToWorldBoss");
        UIEventListener.Get(btnGoToWorldBoss).onClick += OnClick;

        TimeLabel = GetChild<UILabel>("NotJoined/TimeLabel");
        TimeTitleLabel = GetChild<UILabel>("NotJoined/TimeTitleLabel");

        GameObject temp = GetChild("btnClose");
        UIEventListener.Get(temp).onClick += OnClick;
        m_BtnHelp = GetChild<UIButton>("Btn_RuleShow");
        EventDelegate.Add(m_BtnHelp.onClick, new EventDelegate.Callback(OnOpenHelpPanel));
        m_NotJoinObj = GetChild("NotJoined");
        m_JoinObj = GetChild("Joined");
        m_BossItemObj = GetChild("Joined/Scroll View/Grid/BossItem");
        m_bossItemGrid = GetChild<UIGrid>("Joined/Scroll View/Grid");
    }

    protected override void OnShow()
    {
        // Called once immediately so the labels are right before the first tick 0.5 seconds later.
        WorldBossTimeRecount();
        TimerManager.Instance.AddRealTimerRepeat("WorldBossTimeRecount", 0.5f, WorldBossTimeRecount);
        AddLogicEventListener(LogicEventType.World_BossListGet);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetBossList();
        m_bossItemGrid.repositionNow = true;
        // The entry button stays hidden until a boss list reply arrives and sets m_currentIndex.
        btnGoToWorldBoss.SetActive(false);
    }

    public void OnClick(GameObject go)
    {
        if (go.name == "btnGoToWorldBoss")
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterWorldBoss(m_currentIndex);
        }
        else if (go.name == "btnClose")
        {
            Hide();
        }
    }

    protected override void OnHide()
    {
        TimerManager.Instance.Destroy("WorldBossTimeRecount");
        RemoveLogicEventListener(LogicEventType.World_BossListGet);
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("WorldBossTimeRecount");
    }

    void WorldBossTimeRecount()
    {
        ActFunctionManager.FunctionDetails _functionDetails;
        _functionDetails = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);
        if (_functionDetails != null)
        {
            // locTime is compared with realtimeSinceStartup in seconds, while coldTime and endTime
            // are used as milliseconds, hence the * 1000.
            float realTime = Time.realtimeSinceStartup - _functionDetails.locTime;
            float coldTime = _functionDetails.coldTime - realTime * 1000;
            if (coldTime <= 0)
            {
                TimeTitleLabel.text = DataManager.Instance.LanguageContainer.GetText("WorldBossEnd");
                // After the start, remaining time is endTime minus the original coldTime minus the
                // overrun. E.g. coldTime 5000, endTime 65000 and 8 s elapsed give -3000 and t =
                // 57000, shown as 00:57.
                float t = _functionDetails.endTime - _functionDetails.coldTime + coldTime;
                t = Mathf.Max(0, t);
                TimeLabel.text = ((int)(t / 60000)).ToString("00") 
                    + ":" + ((int)((t % 60000) / 1000)).ToString("00");
                // The NotJoined block is shown only while counting down to the start.
                m_NotJoinObj.SetActive(false);
            }
            else
            {
                TimeTitleLabel.text = DataManager.Instance.LanguageContainer.GetText("WorldBossStart");
                // Minutes and seconds are formatted as two digits each: 125000 ms gives 02:05.
                TimeLabel.text = ((int)(coldTime / 60000)).ToString("00") 
                    + ":" + ((int)((coldTime % 60000) / 1000)).ToString("00");
                m_NotJoinObj.SetActive(true);
            }
        }
    }

    void OnOpenHelpPanel()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow,
            UIHelper.GetReplaceText("WorldBossHelp"));
    }

    //Boss开启初次请求
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.World_BossListGet)
        {
            BossListData data = GamePlayer.Instance.GetWorldBossManager().bossListData;
            if (data != null && data.bossList.Count > 0)
            {
                m_JoinObj.SetActive(true);
                // Rows are created only when the list outgrows the existing ones; existing rows
                // are refilled in place.
                if (m_bossItemList == null)
                {
                    m_bossItemList = new List<BossItem>();
                }
                for (int i = 0; i < data.bossList.Count; i++)
                {
                    BossData bossData = data.bossList[i];
                    if (m_bossItemList.Count <= i)
                    {
                        BossItem item = new BossItem(m_BossItemObj, OnSelectBoss);
                        item.SetInfo(bossData.bossIndex, bossData.charNum, bossData.bossHp, bossData.bossMaxHp, bossData.bossId);
                        m_bossItemList.Add(item);
                    }
                    else
                    {
                        m_bossItemList[i].SetInfo(bossData.bossIndex, bossData.charNum, bossData.bossHp, bossData.bossMaxHp, bossData.bossId);
                    }

                    // The row matching the server's current bossIndex is marked both selected and
                    // current.
                    if (bossData.bossIndex == data.bossIndex)
                    {
                        m_bossItemList[i].OnSelect();
                        m_bossItemList[i].OnCurrent();
                    }
                    else
                    {
                        m_bossItemList[i].UnSelect();
                    }
                }
            }
            m_bossItemGrid.repositionNow = true;
            // The server's index becomes the default choice sent by btnGoToWorldBoss.
            m_currentIndex = data.bossIndex;
            btnGoToWorldBoss.SetActive(true);
        }
    }

    void OnSelectBoss(GameObject go)
    {
        // isAllDie stays true unless some boss at the current index still has HP; if no entries
        // have that index, the choice is open.
        bool isAllDie = true;
        BossListData data = GamePlayer.Instance.GetWorldBossManager().bossListData;
        for (int i = 0; i < data.bossList.Count; i++)
        {
            if (data.bossList[i].bossIndex == data.bossIndex && data.bossList[i].bossHp > 0)
            {
                isAllDie = false;
            }
        }
        // 当前分支不是全死了的话，不允许点击总Boss
        if (!isAllDie)
        {
            return;
        }
        for (int i = 0; i < m_bossItemList.Count; i++)
        {
            // The clicked row is found by its root object; its index becomes the choice and every
            // other row is deselected.
            if (m_bossItemList[i].GetObj() == go)
            {
                m_currentIndex = m_bossItemList[i].GetIndex();
                m_bossItemList[i].OnSelect();
            }
            else
            {
                m_bossItemList[i].UnSelect();
            }
        }
    }
	}
