/*
 * Tracks which function ids are unlocked and which are unlocked but still waiting for their
 * opening show; two dictionaries serve as sets, and every stored value is 0. Init rebuilds both
 * sets from server data. UpdateOpen files a newly unlocked id into one set or the other, according
 * to config. ReqOpenFunction moves a pending id into the opened set, tells the server, and ends
 * the show. StartOpeningFunction and EndOpeningFunction bracket that show through a flag, and
 * logic events report each change to listeners.
 */
using System.Collections.Generic;

public class FunctionManager
{
    /// <summary>
    /// Keys are function ids cast to int; IsOpen is true only for keys in this set.
    /// </summary>
    private Dictionary<int, int> m_OpenedFunctionList;
    private Dictionary<int, int> m_OpeningFunctionList;
    private bool m_IsOpeningFunction;

    public FunctionManager()
	{
		m_OpenedFunctionList = new Dictionary<int, int>();
        m_OpeningFunctionList = new Dictionary<int, int>();
	}

    public bool IsOpeningFunction
    {
        get
        {
            return m_IsOpeningFunction;
        }
    }

    public void Init(netData.FunctionData functionData)
    {
        m_OpenedFunctionList.Clear();
        m_OpeningFunctionList.Clear();
        // Dictionary.Add throws if the server list repeats an id, which would stop Init partway
        // through.
        for (int i = 0; i < functionData.functionList.Count; ++i)
        {
            m_OpenedFunctionList.Add(functionData.functionList[i], 0);
            // One guide event is sent per opened id; OpenFunctionUpdate follows once after both
            // lists are loaded.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OpenFunction", functionData.functionList[i]);
        }
        for (int i = 0; i < functionData.openList.Count; ++i)
        {
            m_OpeningFunctionList.Add(functionData.openList[i], 0);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpenFunctionUpdate);
    }

    public bool IsOpen(FUNCTION_ID functionId)
    {
        return m_OpenedFunctionList.ContainsKey((int)functionId);
    }

    public void ReqOpenFunction(FUNCTION_ID functionId)
    {
        // Local sets change first, then the server is told, the opening flag is cleared, and the
        // rich pop function show is ended.
        OpenShow((int)functionId);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendOpenFunction((int)functionId);
        EndOpeningFunction();
        RichPopManager.Instance.EndPopShow(RichPopShowType.Function_Open);
    }

    private void OpenShow(int functionId)
    {
        // The ContainsKey guards make repeated calls for the same id harmless.
        if (!m_OpenedFunctionList.ContainsKey(functionId))
        {
            m_OpenedFunctionList.Add(functionId, 0);
        }
        if (m_OpeningFunctionList.ContainsKey(functionId))
        {
            m_OpeningFunctionList.Remove(functionId);
        }
    }

    public void UpdateOpen(int functionId)
    {
        Debuger.Log("Update Opening: " + functionId);
        // The FuBen manager caches every update, whether or not a show is needed.
        GamePlayer.Instance.GetFuBenManager().CacheFubenbOpen((FUNCTION_ID)functionId);
        bool needShow = DataManager.Instance.FunctionOpenDescContainer.IsNeedOpenShow(functionId);
        // An id that needs a show only becomes pending, so IsOpen stays false until
        // ReqOpenFunction; an id without a show is opened immediately.
        if (needShow)
        {
            if (!m_OpeningFunctionList.ContainsKey(functionId))
            {
                m_OpeningFunctionList.Add(functionId, 0);
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpeningFunctionUpdate);
            }
        }
        else
        {
            if (!m_OpenedFunctionList.ContainsKey(functionId))
            {
                m_OpenedFunctionList.Add(functionId, 0);
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpenFunctionUpdate);
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OpenFunction", functionId);
            }
        }
    }

    public FUNCTION_ID GetOpeningFunction()
    {
        if (m_OpeningFunctionList.Count > 0)
        {
            // Returns the first pending key whose config still needs a show. Dictionary
            // enumeration order is not guaranteed, and the method returns NONE when no key
            // qualifies.
            foreach (int openingId in m_OpeningFunctionList.Keys)
            {
                if (DataManager.Instance.FunctionOpenDescContainer.IsNeedOpenShow(openingId))
                {
                    return (FUNCTION_ID)openingId;
                }
            }
        }
        return FUNCTION_ID.NONE;
    }

    public void StartOpeningFunction()
    {
        m_IsOpeningFunction = true;
    }

    public void EndOpeningFunction()
    {
        m_IsOpeningFunction = false;
        // The update event is raised again while ids remain pending, so listeners can start the
        // next show.
        if (m_OpeningFunctionList.Count > 0)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpeningFunctionUpdate);
        }
    }

    public void GuideUpLevel(int level)
    {
       // level is passed both as the confirm callback's argument and as the message format
       // argument.
       GUIManager.Instance.ShowConfirmView("EndTalkUpLevel", OnSureUpLevel, new object[] { level }, null, level);
    }

    void OnSureUpLevel(object[] args)
    {
        // args[0] is unboxed to int; only level 20 starts the task manager's level-up guide.
        int level = (int)args[0];
        if (level == 20)
        {
            GamePlayer.Instance.GetTaskManager().GuideToPlayerLevelUp();
        }
    }

	public void GuideBeautyGet()
	{
        LogicEventDispatcher.Instance.SendLogicEventForce<MainUI>(LogicEventType.Pop_DiaoChan);
	}
}
