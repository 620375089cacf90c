/*
 * Tracks which timed activity functions the server reports as open, keeping one FunctionDetails
 * per FUNCTIONTYPE in a dictionary. Init rebuilds the table from a full server list, and Open and
 * Close apply single updates. Every change to isOpen goes through its setter, which raises
 * Act_Func_Ready or Act_Func_Close only on a real state change. Close also hands end-of-activity
 * payloads to the world boss and Chibi managers. GetFunctionBeginTime derives a live countdown
 * from the stored cold time and the local timestamp taken when the record was last opened.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;
public class ActFunctionManager {
    /// <summary>
    /// Values are cast straight from the integer type sent by the server; ForceBattle has no
    /// explicit value, so it follows FESTIVALTYPE as 5.
    /// </summary>
    public enum FUNCTIONTYPE
    {
        WORLDBOSS = 1,
        CHIBIZHIZHAN = 2,
        NEWMYSTERYSHOP = 3,
        FESTIVALTYPE = 4,
        ForceBattle,
    }
	public class FunctionDetails
	{
        ~FunctionDetails()  //析构函数(成员演示系统自动进行) 
        {
            LogicEventDispatcher.Instance.RemoveListener(this);
        }
        //功能类型
        public FUNCTIONTYPE functionType;
        //开启状态
        private bool _isOpen;
        public bool isOpen
        {
            get { return _isOpen; }
            // Events fire only on a transition: false to true sends Act_Func_Ready, true to false
            // sends Act_Func_Close, and assigning the current value sends nothing. Because the
            // event carries functionType, a new record must get functionType before isOpen.
            set { 
                if(!_isOpen && value)
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Act_Func_Ready, functionType);
                else if(_isOpen && !value)
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Act_Func_Close, functionType);
                _isOpen = value;
            }
        }
        //冷却时间
        public int coldTime;

        //活动结束时间
        public int endTime;

        //记录活动开始时获取到的时间，避免冷却时间倒计时出现偏差，
        public float locTime;
	}
	/// <summary>
	/// Holds at most one record per type; existing records are updated in place rather than
	/// replaced.
	/// </summary>
	Dictionary<FUNCTIONTYPE, FunctionDetails> funtionDetails = new Dictionary<FUNCTIONTYPE, FunctionDetails>();
	public void Init(ActFuncData actFuncData)
	{
		// Clearing first drops types missing from the new list without any Act_Func_Close event.
		// Each entry then normally takes the new-record branch, unless the list repeats a type, in
		// which case the later entry overwrites the earlier one.
		funtionDetails.Clear();
		for (int i = 0; i < actFuncData.list.Count; i++)
		{
			if (funtionDetails.ContainsKey((FUNCTIONTYPE)actFuncData.list[i].type))
			{
				funtionDetails[(FUNCTIONTYPE)actFuncData.list[i].type].coldTime = actFuncData.list[i].readyTime;
				funtionDetails[(FUNCTIONTYPE)actFuncData.list[i].type].endTime = actFuncData.list[i].overTime;
				funtionDetails[(FUNCTIONTYPE)actFuncData.list[i].type].isOpen = true;
				funtionDetails[(FUNCTIONTYPE)actFuncData.list[i].type].functionType = (FUNCTIONTYPE)actFuncData.list[i].type;
                funtionDetails[(FUNCTIONTYPE)actFuncData.list[i].type].locTime = Time.realtimeSinceStartup;
			}
			else
			{
				FunctionDetails functionDetails = new FunctionDetails();
				functionDetails.coldTime = actFuncData.list[i].readyTime;
				functionDetails.endTime = actFuncData.list[i].overTime;
				// Set before isOpen so the Act_Func_Ready event raised by the setter carries this
				// type rather than the default.
				functionDetails.functionType = (FUNCTIONTYPE)actFuncData.list[i].type;
				functionDetails.isOpen = true;
                functionDetails.locTime = Time.realtimeSinceStartup;
				funtionDetails.Add(functionDetails.functionType,functionDetails);
			}
		}
	}
	public void Open(FuncData funcData)
	{
		if (funtionDetails.ContainsKey((FUNCTIONTYPE)funcData.type))
		{
			funtionDetails[(FUNCTIONTYPE)funcData.type].coldTime = funcData.readyTime;
			funtionDetails[(FUNCTIONTYPE)funcData.type].endTime = funcData.overTime;
			funtionDetails[(FUNCTIONTYPE)funcData.type].isOpen = true;
			funtionDetails[(FUNCTIONTYPE)funcData.type].functionType = (FUNCTIONTYPE)funcData.type;
            funtionDetails[(FUNCTIONTYPE)funcData.type].locTime = Time.realtimeSinceStartup;
		}
		else
		{
            FunctionDetails functionDetails = new FunctionDetails();
			functionDetails.coldTime = funcData.readyTime;
            functionDetails.endTime = funcData.overTime;
            functionDetails.functionType = (FUNCTIONTYPE)funcData.type;
            functionDetails.isOpen = true;
            functionDetails.locTime = Time.realtimeSinceStartup;
            funtionDetails.Add(functionDetails.functionType, functionDetails);
		}
        // Opening the world boss sets the manager's closeTime to -1, replacing the 60 that Close
        // sets when the boss ends inside the world boss scene.
        if (funcData.type == (int)FUNCTIONTYPE.WORLDBOSS)
        {
            GamePlayer.Instance.GetWorldBossManager().closeTime = -1;
        }
	}
	public void Close(ActFuncOverData overData)
	{
		FUNCTIONTYPE functtype = (FUNCTIONTYPE)overData.type;
		if (funtionDetails.ContainsKey(functtype))
		{
			// Zeroing an open record raises Act_Func_Close through the setter; a record that is
			// already closed raises nothing.
			funtionDetails[functtype].coldTime = 0;
			funtionDetails[functtype].endTime = 0;
			funtionDetails[functtype].isOpen = false;
			funtionDetails[functtype].functionType = functtype;
            funtionDetails[functtype].locTime = 0;
		}
		else
		{
			FunctionDetails functionDetails = new FunctionDetails();
			functionDetails.coldTime = 0;
			functionDetails.endTime = 0;
			functionDetails.functionType = functtype;
			functionDetails.isOpen = false;
            functionDetails.locTime = 0;
		}
        // The boss results in overData.param are read only while the player is in the world boss
        // scene; elsewhere they are ignored. closeLocTime stamps when closeTime was set to 60.
        if (functtype == FUNCTIONTYPE.WORLDBOSS && 
            GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.WorldBoss)
        {
            //退出世界boss 获得资讯和排名  世界boss结束
            BossHurtData netdata = NetworkManager.Instance.Deserialize<BossHurtData>(overData.param) as BossHurtData;
            WorldBossManager manager = GamePlayer.Instance.GetWorldBossManager();
            manager.hurt = netdata.bossInfo.hurt;
            manager.myRank = netdata.bossInfo.myRank;
            manager.myGroup = netdata.bossInfo.group;
            manager.killBossCid = netdata.killBossCid;
            manager.killBossName = netdata.killBossName;
            manager.fiftyCid = netdata.per50Cid;
            manager.fiftyName = netdata.per50Name;
            manager.eightyCid = netdata.per80Cid;
            manager.eightyName = netdata.per80Name;
            manager.closeTime = 60;
            manager.closeLocTime = Time.realtimeSinceStartup;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.World_Boss_Close);
        }

        if (functtype == FUNCTIONTYPE.CHIBIZHIZHAN)
        {
            // Leaves the fight scene first when the game is in the fight state, then passes the
            // deserialized Chibi result to its manager before announcing the close.
            if (GameMain.Instance.IsGameState<GameFight>())
            {
                GamePlayer.Instance.GetSceneManager().ExitFightScene();
            }

            ChibiNetData chibiData = NetworkManager.Instance.Deserialize<ChibiNetData>(overData.param) as ChibiNetData;
            GamePlayer.Instance.GetChiBiManager().OnChiBiFinish(chibiData);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChiBiZhiZhan_Close);
        }
	}
    //获取功能的详细信息
    public FunctionDetails GetFunctionDeatils(FUNCTIONTYPE type)
    {
        FunctionDetails details = null;
        funtionDetails.TryGetValue(type, out details);
        return details;
    }
    //获得功能的开始时间
    public float GetFunctionBeginTime(FUNCTIONTYPE type)
    {
        // coldTime is treated as milliseconds: with coldTime 30000 and 5 s elapsed since locTime,
        // this gives 30000 - 5000 = 25000. The result goes negative once the wait has passed, and
        // unknown types return 0.
        FunctionDetails details = null;
        funtionDetails.TryGetValue(type, out details);
        if (details != null)
        {
            float locSpace = Time.realtimeSinceStartup - details.locTime;
            float minisTime = details.coldTime - locSpace * 1000f;
            return minisTime;
        }
        return 0;
    }
    //判断功能是否开启
    public bool IsOpen(FUNCTIONTYPE type)
    {
        // Unknown types count as closed.
        FunctionDetails details = null;
        funtionDetails.TryGetValue(type, out details);
        if (details != null)
        {
            return details.isOpen;
        }
        return false;
    }
}
