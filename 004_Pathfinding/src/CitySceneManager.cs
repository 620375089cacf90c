/*
 * Keeps the client-side state of the scene the local player is in: it builds the main player,
 * transfer doors and config NPCs from the scene description, and mirrors other players and server
 * NPCs from lists the server pushes in. OnLoadCityScene runs Init, which reads the scene type for
 * GamePlayer.Instance.SceneId, then branches to an entry routine per type that plays music, spawns
 * units and opens the matching view. Leaving a fight, walking through a door or pathing to another
 * scene all end in ReqEnterScene with a target id and position. A pathing request for another
 * scene is stored in two fields and replayed by OnEnterCity after the next load, and Clear undoes
 * Init's listener and destroys the players and NPCs.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class CitySceneManager
{
    /// <summary>
    /// Scene ids passed to ReqEnterScene; CreateTransDoor also uses CHAPTER_SCENE to recognise the
    /// level door, and EnterForceScene compares against FORCE_SCENE to avoid re-entering.
    /// </summary>
    public const int CHAPTER_SCENE = 30001;
    public const int WORLDBOSS_SCENE = 20001;
    public const int FORCE_SCENE = 10004;

    /// <summary>
    /// Raw other-player data as sent by the server; it can hold more entries than
    /// m_OtherPlayersList, because only up to the quality show count get a spawned OtherPlayer.
    /// </summary>
    private List<PlayerData> m_OtherPlayerDataList = new List<PlayerData>();
    /// <summary>
    /// Server NPC data for CreateServerNPC; its npcId values are also how ClearServerNPC tells
    /// which entries of m_SceneNpcList came from the server.
    /// </summary>
    private List<npcData> m_ServerNPCDataList = new List<npcData>();

    private MainPlayer m_MainPlayer = null;
    /// <summary>
    /// Last city scene entered. Init loads this scene's description instead of SceneId for chapter
    /// scenes, and BackCityScene and the task-finished exit return here.
    /// </summary>
    private int m_CitySceneId = 10001;

    /// <summary>
    /// Description loaded by Init; many getters fall back to fixed values when it is null, which is
    /// the case when the lookup in Init fails.
    /// </summary>
    private CitySceneDesc m_MainSceneInfo = null;

    /// <summary>
    /// Holds config NPCs, server NPCs and the scene boss in one list; every id lookup returns the
    /// first match.
    /// </summary>
    private List<SceneNpc> m_SceneNpcList = new List<SceneNpc>();
    /// <summary>
    /// Spawned other players plus the worshiper, which sits here too so it shares the destroy and
    /// lookup paths.
    /// </summary>
    private List<OtherPlayer> m_OtherPlayersList = new List<OtherPlayer>();
    private List<TransferDoor> m_TransferDoorList = new List<TransferDoor>();

    /// <summary>
    /// Main player position saved by RecordPlayerPosition; it is the return spot for BackCityScene
    /// and EnterChapterScene and the default for the task-finished exit.
    /// </summary>
    private Vector3 m_RecordPosition = CommonDefine.INVALID_POINT;

    /// <summary>
    /// Stays INVALID_POINT until SetBornPosition is called or CreateMainPlayer copies the scene's
    /// born point in; after that the stored value is reused for later main players.
    /// </summary>
    private Vector3 m_BornPosition = CommonDefine.INVALID_POINT;//User input born point.

    /// <summary>
    /// Found by tag and cached lazily by ShowSceneCamera and GetCameraTrans.
    /// </summary>
    private Camera m_SceneCamera = null;
    private InSceneType m_SceneType = InSceneType.City;

    /// <summary>
    /// Position of the door leading to CHAPTER_SCENE and that door's exit position; Init resets
    /// both, and CreateTransDoor sets them only when such a door is created.
    /// </summary>
    private Vector3 m_LevelTransferPoint = CommonDefine.INVALID_POINT;
    private Vector3 m_LevelExitPoint = CommonDefine.INVALID_POINT;

    //Path finding.
    private int m_PathfindingNpcId = 0;
    /// <summary>
    /// Pending cross-scene target, set by CrossScenePathing before leaving and consumed once by
    /// OnEnterCity; None means nothing is pending.
    /// </summary>
    private CSPathingType m_PathfindingType = CSPathingType.None;

    /// <summary>
    /// Maps an other player's cid to the waypoint index GetRandomPoint gave it, so two players are
    /// not handed the same waypoint; DeleteOtherPlayer frees the entry.
    /// </summary>
    private Dictionary<int, int> m_OtherPlayerPaths = new Dictionary<int, int>();
    /// <summary>
    /// Last BossNpc made by CreateClientNpcs; ClickSceneBoss talks to it.
    /// </summary>
    private SceneBoss m_SceneBoss = null;
    /// <summary>
    /// The single worshiper; ClearOtherPlayers nulls it so the next city entry can build a new one.
    /// </summary>
    private WorshiperPlayer m_WorshiperPlayer = null;
    /// <summary>
    /// Set the first time each pop view is cached; Clear does not reset them, so each shows at most
    /// once for the life of this manager.
    /// </summary>
    private bool m_EnterNoticeFirstPop = false;
    private bool m_EnterLoginOpFirstPop = false;

    public List<PlayerData> OtherPlayersData { get { return m_OtherPlayerDataList; } }

    public List<npcData> ServerNPCDataList { get { return m_ServerNPCDataList; } }
    public MainPlayer MainPlayer { get { return m_MainPlayer; } }
    public List<SceneNpc> SceneNpcList { get { return m_SceneNpcList; } }
    public List<OtherPlayer> OtherPlayersList { get { return m_OtherPlayersList; } }

    public int CitySceneId { get { return m_CitySceneId; } }
    public InSceneType SceneType { get { return m_SceneType; } }

    public Vector3 RecordPosition { get { return m_RecordPosition; } }


    /// <summary>
    /// Init must run first because it sets m_SceneType and m_MainSceneInfo, which every branch
    /// below reads.
    /// </summary>
    public void OnLoadCityScene()
    {
        this.Init();
        this.ShowSceneCamera(false);

        if (m_SceneType == InSceneType.City)
        {
            // Entering a different city than last time clears the UI stack and records the new id;
            // returning to the same city, such as after a chapter or fight, keeps the stack.
            if (m_CitySceneId != GamePlayer.Instance.SceneId)
            {
                GUIManager.Instance.ClearUIStack();
                m_CitySceneId = GamePlayer.Instance.SceneId;
            }

            this.OnEnterCity();

        }
        else if (m_SceneType == InSceneType.Chapter)
        {
            this.OnEnterChapter();
        }
        else if (m_SceneType == InSceneType.WorldBoss)
        {
            GUIManager.Instance.ClearUIStack();
            this.OnEnterWorldBoss();
        }
        else if (m_SceneType == InSceneType.FBPreFight)
        {
            GUIManager.Instance.ClearUIStack();
            this.OnEnterFBPreFight();
        }
        else if (m_SceneType == InSceneType.SLFight)
        {
            GUIManager.Instance.ClearUIStack();
            this.OnEnterSLFight();
        }
    }

    /// <summary>
    /// Level points are reset first, so a scene with no chapter door leaves them INVALID_POINT.
    /// When the description is missing it returns before creating any unit or adding the listener.
    /// </summary>
    private void Init()
    {
        m_LevelTransferPoint = CommonDefine.INVALID_POINT;
        m_LevelExitPoint = CommonDefine.INVALID_POINT;

        m_SceneType = DataManager.Instance.CitySceneDescContainer.GetSceneType(GamePlayer.Instance.SceneId);
        int sceneId = GamePlayer.Instance.SceneId;
        // For a chapter the city's description is loaded instead, so doors, NPCs and the born
        // point stay the city's; e.g. SceneId of a chapter with city 10001 loads description
        // 10001.
        if (m_SceneType == InSceneType.Chapter)
        {
            sceneId = m_CitySceneId;
        }

        m_MainSceneInfo = DataManager.Instance.CitySceneDescContainer.GetData(sceneId);
        if (m_MainSceneInfo == null)
        {
            Debuger.LogError("SceneDes is null: " + sceneId);
            return;
        }

        // The main player comes first; CreateMainPlayer keeps an existing one, so only the first
        // Init after Clear spawns a new player.
        this.CreateMainPlayer();
        this.CreateTransDoor();
        this.CreateClientNpcs();

        // Added on each Init; Clear holds the matching RemoveListener.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Npc_Life_Update, this.OnNpcLifeUpdate);
        //Other players is created by service data.
    }

    /// <summary>
    /// Switches between city and chapter without Init: only m_SceneType is re-read, while units,
    /// doors and the description stay as they are. PathfindingLevelDoor calls this when already in
    /// a chapter.
    /// </summary>
    public void TransferCityChapter()
    {
        this.ShowSceneCamera(false);

        m_SceneType = DataManager.Instance.CitySceneDescContainer.GetSceneType(GamePlayer.Instance.SceneId);
        if (m_SceneType == InSceneType.Chapter)
        {
            this.OnEnterChapter();
        }
        else
        {
            this.OnEnterCity();
        }
    }

    public void ExitFightScene()
    {
        // The return target follows the type that was current before the fight; FBPreFight and
        // SLFight both re-enter the current scene at its born point, and any other type, City
        // included, goes back to m_CitySceneId at the recorded spot.
        if (m_SceneType == InSceneType.Chapter)
        {
            this.EnterChapterScene();
        }
        else if (m_SceneType == InSceneType.WorldBoss)
        {
            this.EnterWorldBossScene();
        }
        else if (m_SceneType == InSceneType.FBPreFight)
        {
            this.BackFBPreFightScene();
        }
        else if (m_SceneType == InSceneType.SLFight)
        {
            this.BackFBPreFightScene();
        }
        else
        {
            this.BackCityScene();  
        }      
    }

    /// <summary>
    /// 任务完成退出副本时使用：回到关卡出口附近的随机位置，防止再次进入副本遇到敌人
    /// </summary>
    public void ExitFightSceneOnTaskFinished()
    {
        // Defaults to the recorded position; with a level exit point, x and z each get a random
        // offset in -5..5 and y stays, e.g. exit (10,0,20) may become (13.2,0,16.5).
        Vector3 post = m_RecordPosition;
        if (m_LevelExitPoint != CommonDefine.INVALID_POINT)
        {
            post = m_LevelExitPoint + new Vector3(UnityEngine.Random.Range(-5.0f, 5.0f), 0, UnityEngine.Random.Range(-5.0f, 5.0f));
        }

        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(m_CitySceneId, post);
    }

    public void BackCityScene()
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(m_CitySceneId, m_RecordPosition);
    }

    public void EnterChapterScene()
    {
        // PathfindingLevelDoor passes this as the callback run when the main player reaches the
        // level door.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(CHAPTER_SCENE, m_RecordPosition);
    }

    public void EnterWorldBossScene()
    {
        // The world boss scene is always entered at its configured born point, never at the
        // recorded position.
        Vector3 postion = DataManager.Instance.CitySceneDescContainer.GetBornPoint(WORLDBOSS_SCENE);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(WORLDBOSS_SCENE, postion);
    }

    public void EnterForceScene()
    {
		// Already in the force scene: the view opens and no request is sent.
		if(m_CitySceneId == FORCE_SCENE)
		{
			GUIManager.Instance.ShowView<ForceView>();
			return;
		}
        Vector3 postion = DataManager.Instance.CitySceneDescContainer.GetBornPoint(FORCE_SCENE);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(FORCE_SCENE, postion);
    }

    private void BackFBPreFightScene()
    {
        // Re-enters whatever scene GamePlayer.Instance.SceneId currently holds, at that scene's
        // configured born point.
        int sceneId = GamePlayer.Instance.SceneId;
        Vector3 postion = DataManager.Instance.CitySceneDescContainer.GetBornPoint(sceneId);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(sceneId, postion);
    }

    private void OnEnterCity()
    {
        AudioManager.Instance.PlayMusic(m_MainSceneInfo.m_audioRes, 0.2f);
        //Create other players.
        this.CreateOtherPlayers();

		var killerData = GamePlayer.Instance.GetWorldBossManager().m_lastKiller;
		if(killerData != null)
		{
            this.CreateWorshipPlayer(killerData);
		}
		else
		{
            this.CreateWorshipPlayer("npc10002");
		}


        // The stack is initialised before the first pop views are cached into it.
        GUIManager.Instance.InitUIStack();
        this.ShowSomeFirstPopView();

        // Pending pathing and the top view run only when CheckTaskComplete returns false; when it
        // returns true the pending target stays stored for a later entry.
        bool ret = GamePlayer.Instance.GetTaskManager().CheckTaskComplete();
        if (ret == false)
        {
            GUIManager.Instance.ShowStackTopView();
            if (m_PathfindingType != CSPathingType.None)
            {
                this.AutoPathFinding(m_PathfindingType, m_PathfindingNpcId);
                // Cleared after one use so later loads do not repeat it.
                m_PathfindingType = CSPathingType.None;
                m_PathfindingNpcId = 0;
            }
        }
    }

    private void ShowSomeFirstPopView()
    {
        // Each check sets its flag before caching the view, so each fires at most once per
        // manager.
        if (!m_EnterLoginOpFirstPop && GamePlayer.Instance.GetOpActivityManager().HasLoginOpActivity())
        {
            m_EnterLoginOpFirstPop = true;
            GUIManager.Instance.CacheStackView<LoginOpActivityView>();
        }

        if (!m_EnterNoticeFirstPop && CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            m_EnterNoticeFirstPop = true;
            GamePlayer.Instance.GetSceneManager().ShowSceneCamera(true);
            this.ShowInnerNotice();
        }
    }

    private void ShowInnerNotice()
    {
        // The web notice wins when both URLs are set; with ShowNotice off or both empty, nothing
        // is cached.
        if (CommonDefine.ShowNotice)
        {
            if (!string.IsNullOrEmpty(CommonDefine.NoticeWebUrl))
            {
                GUIManager.Instance.CacheStackView<NoticeWebView>();
            }
            else if (!string.IsNullOrEmpty(CommonDefine.NoticeUrl))
            {
                GUIManager.Instance.CacheStackView<NoticeView>();
            }
        }
    }

    private void OnEnterChapter()
    {
        AudioManager.Instance.PlayMusic("Music_30001");
        GamePlayer.Instance.GetGuideManager().CheckGuideSpecialCondition();

        // With more than one view on the stack the chapter view goes in as a sub-view, otherwise
        // it is shown directly. Other players are not rebuilt, and IsSyncServerUnit refuses server
        // units while the type is Chapter.
        if (GUIManager.Instance.GetUIStackCount() > 1)
        {
            GUIManager.Instance.InsertSubView<ChapterView>();
        }
        else
        {
            GUIManager.Instance.ShowView<ChapterView>();
        }
    }

    private void OnEnterWorldBoss()
    {
        AudioManager.Instance.PlayMusic(m_MainSceneInfo.m_audioRes, 0.2f);
        //Create other players.
        this.CreateOtherPlayers();
        // A positive worship level adds a buff whose id is the inspire start id plus the level,
        // e.g. start 100 and level 3 give buff 103.
        if(GamePlayer.Instance.GetWorldBossManager().worshipLv > 0)
        {
            int buffId = CommonDefine.FightDefine.m_BossInspireStartId + GamePlayer.Instance.GetWorldBossManager().worshipLv;
            m_MainPlayer.AddBuff(buffId);
        }
        GUIManager.Instance.ShowView<WorldBossView>();
    }
    private void OnEnterFBPreFight()
    {
        AudioManager.Instance.PlayMusic(m_MainSceneInfo.m_audioRes, 0.2f);
        //Create other players.
        this.CreateOtherPlayers();
        // Server NPCs come after other players; CreateServerNPC first removes those matching the
        // current server list.
        this.CreateServerNPC();
        GUIManager.Instance.ShowView<ForceFBPrepareView>();
    }
    
    private void OnEnterSLFight()
    {
        // SLFight only plays music; no units or views are set up here.
        AudioManager.Instance.PlayMusic(m_MainSceneInfo.m_audioRes, 0.2f);
    }

    public void PlayCityMusic()
    {
        // Does nothing until a description is loaded.
        if(m_MainSceneInfo != null)
        {
            AudioManager.Instance.PlayMusicIfDifferent(m_MainSceneInfo.m_audioRes, 0.2f);
        }
    }

    /// <summary>
    /// Each transfer point entry is read by field index: 0 position, 1 target scene, 2 required
    /// chapter, 3 effect prefab path, 4 exit point. A missing prefab skips that door with an error.
    /// </summary>
    private void CreateTransDoor()
    {
        if (m_MainSceneInfo == null)
        {
            return;
        }

        string effectPath = string.Empty;
        Vector3 postion = Vector3.zero;

        int nextSceneId = 0;
        int reqChapter = 0;
        Vector3 exitPoint = Vector3.zero;
        for (int i = 0; i < m_MainSceneInfo.m_tranferPoints.Length; i++)
        {
            reqChapter = XmlHelper.GetIntValue(m_MainSceneInfo.m_tranferPoints[i], 2);
            // A door is made only once the player's chapter is past the required one: with
            // reqChapter 2, chapter 2 skips the door and chapter 3 creates it.
            if (GamePlayer.Instance.GetPveLevelManager().GetChapter() <= reqChapter)
            {
                continue;
            }
            postion = XmlHelper.GetVector3Value(m_MainSceneInfo.m_tranferPoints[i], 0);
            nextSceneId = XmlHelper.GetIntValue(m_MainSceneInfo.m_tranferPoints[i], 1);
            effectPath = XmlHelper.GetStrValue(m_MainSceneInfo.m_tranferPoints[i], 3);
            exitPoint = XmlHelper.GetVector3Value(m_MainSceneInfo.m_tranferPoints[i], 4);
            
            GameObject prefab = ResourcesManager.Instance.LoadEffectPrefab(effectPath);
            if (prefab == null)
            {
                Debuger.LogError(effectPath + " is not exist...");
                continue;
            }
            GameObject transObj = Object.Instantiate(prefab, postion, Quaternion.identity) as GameObject;
            TransferDoor trans = transObj.AddComponent<TransferDoor>();
            trans.Init(m_MainSceneInfo.m_id, nextSceneId, exitPoint);
            m_TransferDoorList.Add(trans);

            // If several doors lead to CHAPTER_SCENE, the last one created sets the level points.
            if (nextSceneId == CHAPTER_SCENE)
            {
                m_LevelTransferPoint = postion;
                m_LevelExitPoint = trans.ExitPostion;
            }
        }
    }

    public void UpdateOtherPlayers(PlayersData playersData)
    {
        // The manager keeps the caller's list object itself, so AddOtherPlayer and
        // DeleteOtherPlayer add to and remove from that same list; spawned players change only on
        // CreateOtherPlayers.
        m_OtherPlayerDataList = playersData.playerList;
    }

    public void UpdateServerNPC(npcListData npcList)
    {
        // Stores the caller's list object; spawned server NPCs change only when CreateServerNPC
        // runs.
        m_ServerNPCDataList = npcList.npcList;
    }

    private void CreateMainPlayer()
    {
        // An existing main player is kept, so a scene change without Clear reuses it where it
        // stands.
        if (m_MainPlayer != null)
        {
            return;
        }

        // A position set by SetBornPosition wins; otherwise the scene's born point is copied in
        // and reused on later creations.
        if (m_BornPosition == CommonDefine.INVALID_POINT)
        {
            m_BornPosition = m_MainSceneInfo.m_bornPoint;
        }
        m_MainPlayer = new MainPlayer(m_BornPosition);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_MainPlayerUpdate);
    }

    private void CreateClientNpcs()
    {
        if (m_MainSceneInfo == null)
        {
            return;
        }

        List<CitySceneDesc.NPC> npcList = m_MainSceneInfo.m_NPCList;
        NpcType type = NpcType.None;
        
        for (int i = 0; i < npcList.Count; i++)
        {
            // NPCs the task manager reports as not alive are skipped, and ServerNpc hatch types
            // are left to CreateServerNPC.
            if (!GamePlayer.Instance.GetTaskManager().IsNpcLife(npcList[i].m_id))
            { 
                continue; 
            }

            if (npcList[i].m_hatchType == (int)NPC_HATCH_TYPE.ServerNpc)
            {
                continue;
            }

            // Only CommonNpc and BossNpc types get objects; a second BossNpc replaces m_SceneBoss
            // but both stay in the list.
            type = (NpcType)DataManager.Instance.NpcDescContainer.GetNpcType(npcList[i].m_id);
            if (type == NpcType.CommonNpc)
            {
                SceneNpc npcObj = new SceneNpc(npcList[i]);
                m_SceneNpcList.Add(npcObj);
            }
            else if (type == NpcType.BossNpc)
            {
                SceneBoss sceneBoss = new SceneBoss(npcList[i]);
                m_SceneBoss = sceneBoss;
                m_SceneNpcList.Add(sceneBoss);
            }
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_NpcUpdate);
    }

    public void CreateOtherPlayers()
    {
        // Clearing comes first, worshiper included, so with syncing off the list ends empty.
        this.ClearOtherPlayers();

        if (!this.IsSyncServerUnit())
        {
            return;
        }

        for (int i = 0; i < m_OtherPlayerDataList.Count; i++)
        {
            // Once the show cap is reached the loop keeps going but spawns nothing more, e.g. cap
            // 10 with 25 entries spawns the first 10 distinct cids.
            if (m_OtherPlayersList.Count >= QualityManager.Instance.GetCityPlayersShowNum())
            {
                continue;
            }

            // The list was just cleared, so this only catches a cid repeated within the data list;
            // each cid spawns once.
            if (this.IsCreatePlayer(m_OtherPlayerDataList[i].cid))
            { 
                continue; 
            }

            OtherPlayer player = new OtherPlayer(m_OtherPlayerDataList[i]);
            m_OtherPlayersList.Add(player);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_OtherPlayersList);
    }

    public void AddOtherPlayer(PlayerData playerData)
    {
        if (!this.IsSyncServerUnit())
        {
            return;
        }

        // A known cid is deleted first, which destroys its object and frees its waypoint, so a
        // re-sent player is rebuilt from the new data.
        if (this.IsExistPlayer(playerData.cid))
        {
            this.DeleteOtherPlayer(playerData.cid);
        }
        m_OtherPlayerDataList.Add(playerData);

        // The data is kept even without a description; spawning needs a description and room under
        // the show cap, otherwise the player stays data-only until the next CreateOtherPlayers.
        if (m_MainSceneInfo == null)
        {
            return;
        }
        if (m_OtherPlayersList.Count < QualityManager.Instance.GetCityPlayersShowNum())
        {
            OtherPlayer player = new OtherPlayer(playerData);
            m_OtherPlayersList.Add(player);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_OtherPlayersList);
    }

    public void DeleteOtherPlayer(int id)
    {
        // Removes the first match in the spawned list, the data list and the waypoint map; an id
        // found in none of them still sends the update event.
        for (int i = 0; i < m_OtherPlayersList.Count; i++)
        {
            if (m_OtherPlayersList[i].Id == id)
            {
                var otherPlayer = m_OtherPlayersList[i];
                m_OtherPlayersList.RemoveAt(i);

                otherPlayer.DestroyGameObject();

                break;
            }
        }

        for (int i = 0; i < m_OtherPlayerDataList.Count; i++)
        {
            if (m_OtherPlayerDataList[i].cid == id)
            {
                m_OtherPlayerDataList.RemoveAt(i);
                break;
            }
        }

        if (m_OtherPlayerPaths.ContainsKey(id))
        {
            m_OtherPlayerPaths.Remove(id);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_OtherPlayersList);
    }

    private bool IsSyncServerUnit()
    {
        // Server units are made only in the GameCity state and never while the type is Chapter.
        if (!GameMain.Instance.IsGameState<GameCity>())
        {
            return false;
        }
        if (m_SceneType == InSceneType.Chapter)
        {
            return false;
        }
        return true;
    }

    public bool IsExistPlayer(int cid)
    {
        // Checks the data list, while IsCreatePlayer checks the spawned list; a player over the
        // show cap exists here without being created.
        for (int i = 0; i < m_OtherPlayerDataList.Count; i++)
        {
            if (m_OtherPlayerDataList[i].cid == cid)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsCreatePlayer(int cid)
    {
        if (m_OtherPlayersList == null)
        {
            return false;
        }

        for (int i = 0; i < m_OtherPlayersList.Count; i++)
        {
            if (m_OtherPlayersList[i].Id == cid)
            {
                return true;
            }
        }
        return false;
    }

    //Create Worshiper: Who was killed by boss.
    private void CreateWorshipPlayer(CharInfoData charInfoData)
    {
        // At most one worshiper is kept, and only while m_CitySceneId is 10001, the same id
        // PathfindingMobai targets.
        if (m_WorshiperPlayer == null && m_CitySceneId == 10001)
        {
             var wp = new WorshiperPlayer(charInfoData);
             m_WorshiperPlayer = wp;
             m_OtherPlayersList.Add(wp);
        }
    }

	// create worshiper 
	private void CreateWorshipPlayer(string modelName)
	{
		// Same guard as the overload above; OnEnterCity uses this one when no last killer is
		// known.
		if(m_WorshiperPlayer == null && m_CitySceneId == 10001)
		{
            var wp = new WorshiperPlayer(modelName);
            m_WorshiperPlayer = wp;
            m_OtherPlayersList.Add(wp);
		}
	}

    private void ClearOtherPlayers()
    {
        // The reference is dropped even on an empty list; the worshiper's object is destroyed with
        // the rest because it sits in the same list.
        m_WorshiperPlayer = null;
        if (m_OtherPlayersList.Count == 0)
        {
            return;
        }
        for (int i = m_OtherPlayersList.Count - 1; i >= 0; i--)
        {
            OtherPlayer player = m_OtherPlayersList[i];
            player.DestroyGameObject();
        }
        m_OtherPlayersList.Clear();
    }

    private void CreateServerNPC()
    {
        this.ClearServerNPC();
        
        if (!this.IsSyncServerUnit())
        {
            return;
        }

        // One FBSceneNpc per server entry for the current SceneId, with no show cap.
        for (int i = 0; i < m_ServerNPCDataList.Count; i++)
        {
            FBSceneNpc npcObj = new FBSceneNpc(GamePlayer.Instance.SceneId, m_ServerNPCDataList[i]);
            m_SceneNpcList.Add(npcObj);
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_NpcUpdate);
    }

    public int GetNpcNumInServerNpcByType(NpcType type)
    {
        // Counts server entries whose spawned FBSceneNpc is not Dead and whose configured type
        // matches, e.g. three Boss entries with one dead and one not spawned give 1.
        int numType = 0;
        for (int i = 0; i < m_ServerNPCDataList.Count; ++i)
        {
            FBSceneNpc npc = this.GetSceneNpc(m_ServerNPCDataList[i].npcId) as FBSceneNpc;
            if (npc != null && npc.State != NPC_STATE.Dead)
            {
                NpcType tempType = (NpcType)DataManager.Instance.NpcDescContainer.GetNpcType(m_ServerNPCDataList[i].npcId);
                if (tempType == type)
                {
                    ++numType;
                }
            }
        }

        return numType;
    }

    public void UpdateNpcState(int npcId, int state)
    {
        // The server's int goes straight into NPC_STATE; the event carries the id and new state
        // only when the NPC is found.
        NPC_STATE npcState = (NPC_STATE)state;
        SceneNpc npc = this.GetSceneNpc(npcId);
        if (npc != null)
        {
            npc.UpdateState(npcState);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_NpcUpdateState, npcId, npcState);
        }
        else
        {
            Debuger.LogWarning("UpdateNpcState: The npc is not exist, id: " + npcId);
        }
    }

    public void ClearSpecNpc(int npcId)
    {
        // Destroys the first NPC with this id; an unknown id does nothing.
        SceneNpc npc = this.GetSceneNpc(npcId);
        if (npc != null)
        {
            npc.DestroyGameObject();
            m_SceneNpcList.Remove(npc);
        }
    }

    private void ClearServerNPC()
    {
        // Only NPCs whose ids appear in the current server list are removed, so config NPCs and
        // the boss remain.
        if (m_SceneNpcList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_ServerNPCDataList.Count; ++i)
        { 
            SceneNpc npc = this.GetSceneNpc(m_ServerNPCDataList[i].npcId);
            if (npc != null)
            {
                npc.DestroyGameObject();
                m_SceneNpcList.Remove(npc);
            }
        }
    }

    private void OnNpcLifeUpdate(EventPackage package)
    { 
        if(m_SceneNpcList == null)
        {
            return;
        }

        // Re-syncs config NPCs with the task manager: dead ones still present are destroyed and
        // live ones missing are added as plain SceneNpc, whatever their configured type or hatch
        // type.
        bool isNpcLife = false;
        List<CitySceneDesc.NPC> npcList = m_MainSceneInfo.m_NPCList;
        for (int i = 0; i < npcList.Count; i++)
        {
            isNpcLife = GamePlayer.Instance.GetTaskManager().IsNpcLife(npcList[i].m_id);
            SceneNpc npcObj = this.GetSceneNpc(npcList[i].m_id);
            if (npcObj != null)
            {
                if (!isNpcLife)
                {
                    m_SceneNpcList.Remove(npcObj);
                    npcObj.DestroyGameObject();
                    npcObj = null;
                }
            }
            else
            {
                if(isNpcLife)
                {
                    SceneNpc newNpcObj = new SceneNpc(npcList[i]);
                    m_SceneNpcList.Add(newNpcObj);
                }
            }
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_NpcUpdate);
    }

    public SceneNpc GetSceneNpc(int id)
    {
        if (m_SceneNpcList == null)
        { 
            return null;
        }

        // Linear search for the first NPC with the id; null if none.
        for (int i = 0; i < m_SceneNpcList.Count; i++)
        {
            if (m_SceneNpcList[i].Id == id)
            {
                return m_SceneNpcList[i];
            }
        }
        return null;
    }

    public SceneNpc GetSceneNpcByFunction(NPC_FUNCTION function)
    {
        for (int i = 0; i < m_SceneNpcList.Count; i++)
        {
            // Compares BaseData.m_fuction with the enum's int value; the first hit wins.
            if (m_SceneNpcList[i].BaseData.m_fuction == (int)function)
            {
                return m_SceneNpcList[i];
            }
        }

        return null;
    }

    public SceneNpc GetSceneNpc(GameObject obj)
    {
        // Matches by GameObject reference, such as a clicked object; a null object gives null.
        if (m_SceneNpcList == null || obj == null)
        { 
            return null;
        }

        for (int i = 0; i < m_SceneNpcList.Count; i++)
        {
            if (m_SceneNpcList[i].m_GameObj == obj)
            {
                return m_SceneNpcList[i];
            }
        }

        return null; 
    }

    public bool IsExistNpcInScene(int npcId)
    {
        if (m_SceneNpcList == null)
        { 
            return false;
        }

        for (int i = 0; i < m_SceneNpcList.Count; i++)
        {
            if (m_SceneNpcList[i].Id == npcId)
            {
                return true;
            }
        }
        return false;
    }

    public void UpdateOtherPlayerState(int playerCid, int state)
    {
        // The server's int is cast to NPC_STATE; players not spawned only log a warning.
        NPC_STATE playerState = (NPC_STATE)state;
        OtherPlayer player = this.GetOtherPlayer(playerCid);
        if (player != null)
        {
            player.UpdateState(playerState);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_OtherPlayerUpdateState, playerCid, playerState);
        }
        else
        {
            Debuger.LogWarning("UpdateNpcState: The otherPlayer is not exist, id: " + playerCid);
        }
    }

    public OtherPlayer GetOtherPlayer(int id)
    {
        // First spawned player with this cid, or null; data-only players over the show cap are not
        // found.
        if (m_OtherPlayersList == null)
        {
            return null;
        }

        for (int i = 0; i < m_OtherPlayersList.Count; i++)
        {
            if (m_OtherPlayersList[i].Id == id)
            {
                return m_OtherPlayersList[i];
            }
        }
        return null;
    }

    public OtherPlayer GetOtherPlayer(GameObject obj)
    {
        if (m_OtherPlayersList == null || obj == null)
        {
            return null;
        }

        for (int i = 0; i < m_OtherPlayersList.Count; i++)
        {
            if (m_OtherPlayersList[i].m_GameObj == obj)
            {
                return m_OtherPlayersList[i];
            }
        }
        return null;
    }

    private void ClearNpcs()
    {
        // The boss reference is dropped and every NPC, config and server alike, is destroyed.
        m_SceneBoss = null;
        if (m_SceneNpcList.Count == 0)
        {
            return;
        }
        for (int i = m_SceneNpcList.Count - 1; i >= 0; i--)
        {
            SceneNpc npc = m_SceneNpcList[i];
            npc.DestroyGameObject();
        }
        m_SceneNpcList.Clear();
    }

    public void SyncOtherPlayerMove(MoveData moveData)
    {
        // Moves only reach spawned players; moves for cids over the show cap are dropped.
        OtherPlayer player = this.GetOtherPlayer(moveData.cid);
        if (player != null)
        {
            player.MoveTo(new Vector3(moveData.pos.x, moveData.pos.y, moveData.pos.z));
        }
    }
    
    public void OnOtherPlayerAutoControl(int cid)
    {
        OtherPlayer player = this.GetOtherPlayer(cid);
        if (player != null)
        {
            player.AutoControl();
        }
    }

    public void OnOtherWearFashion(int cid, CharFashionData fashionData)
    {
        OtherPlayer player = this.GetOtherPlayer(cid);
        if (player != null)
        {
            player.WearFashion(fashionData);
        }
    }
    
    public void OnOtherUnloadFashion(int cid, int pos)
    {
        OtherPlayer player = this.GetOtherPlayer(cid);
        if (player != null)
        {
            player.UnloadFashion(pos);
        }
    }

    public Vector3 GetCameraOffset()
    {
        // Without a description the camera getters return INVALID_POINT, GetCurSceneId returns 0
        // and GetBornPoint returns Vector3.zero.
        if (m_MainSceneInfo != null)
        {
            return m_MainSceneInfo.m_cameraOffset;
        }
        return CommonDefine.INVALID_POINT;
    }

    public Vector3 GetCameraAngle()
    {
        if (m_MainSceneInfo != null)
        {
            return m_MainSceneInfo.m_cameraAngle;
        }
        return CommonDefine.INVALID_POINT;
    }

    public int GetCurSceneId()
    {
        if (m_MainSceneInfo != null)
        {
            return m_MainSceneInfo.m_id;
        }
        return 0;
    }

    public Vector3 GetBornPoint()
    {
        if (m_MainSceneInfo != null)
        {
            return m_MainSceneInfo.m_bornPoint;
        }
        return Vector3.zero;
    }

    public Vector3 GetLevelTransPoint()
    {
        return m_LevelTransferPoint;
    }

    public Vector3 GetTransferPoint(int sceneId)
    {
        // Returns the first door leading to sceneId; no door list gives Vector3.zero, and no
        // matching door gives INVALID_POINT with a warning.
        if (m_TransferDoorList == null)
        {
            return Vector3.zero;
        }
        for (int i = 0; i < m_TransferDoorList.Count; i++)
        { 
            if (m_TransferDoorList[i] != null)
            {
                if (m_TransferDoorList[i].TransferSceneId == sceneId)
                {
                    return m_TransferDoorList[i].CacheTransform.position;
                }
            }
        }
        Debuger.LogWarning("TransferDoor is not exist: " + sceneId);
        return CommonDefine.INVALID_POINT;
    }

    public TransferDoor GetNearestTransferPoint(Vector3 position)
    {
        if(m_TransferDoorList == null)
        {
            return null;
        }

        // Returns the first door within 3 units in list order, not the closest one.
        for(int i = 0; i < m_TransferDoorList.Count; ++i)
        {
            if (m_TransferDoorList[i] == null)
            {
                continue;
            }

            if (Vector3.Distance(position, m_TransferDoorList[i].CacheTransform.position) <= 3.0f)
            {
                return m_TransferDoorList[i];
            }
        }
        return null;
    }

    public void SetBornPosition(Vector3 pos)
    {
        m_BornPosition = pos;
    }

    public void RecordPlayerPosition()
    {
        // Only City and Chapter positions are recorded, so a fight or world boss position never
        // becomes the return spot.
        if (m_SceneType == InSceneType.City || m_SceneType == InSceneType.Chapter)
        { 
            if (m_MainPlayer != null && m_MainPlayer.m_Transform != null)
            {
                m_RecordPosition = m_MainPlayer.m_Transform.position;
            }
        }
    }

    public void ShowSceneCamera(bool visable)
    {
        // Outside GameCity it does nothing; if no camera has the MainCamera tag the call does
        // nothing and the lookup is retried next time.
        if (!GameMain.Instance.IsGameState<GameCity>())
        {
            return;
        }
        if (m_SceneCamera == null)
        {
            GameObject mainCamera = GameObject.FindWithTag("MainCamera");
            if (mainCamera != null)
            {
                m_SceneCamera = mainCamera.GetComponent<Camera>();
            }
        }
        if (m_SceneCamera != null)
        {
            m_SceneCamera.enabled = visable;
        }
    }

    public Transform GetCameraTrans()
    {
        // Same lazy tag lookup and cache as ShowSceneCamera.
        if (!GameMain.Instance.IsGameState<GameCity>())
        {
            return null;
        }
        if (m_SceneCamera == null)
        {
            GameObject mainCamera = GameObject.FindWithTag("MainCamera");
            if (mainCamera != null)
            {
                m_SceneCamera = mainCamera.GetComponent<Camera>();
            }
        }
        return m_SceneCamera.transform;
    }

    public bool NeedSyncMove()
    {
        // With no description it answers true; otherwise only scenes whose sync type is UnitData
        // need move sync.
        if (m_MainSceneInfo == null)
        {
            return true;
        }

        return m_MainSceneInfo.m_syncType == (int)SCENE_SYNC_TYPE.UnitData;
    }

    public void ClickSceneBoss()
    {
        if (m_SceneBoss != null)
        {
            m_SceneBoss.Talk();
        }
    }

    public void CrossScenePathing(int sceneId, CSPathingType pathType, int npcId)
    {
        // In the target scene it acts at once; otherwise the target is stored, the player walks to
        // the door leading there, and OnEnterCity replays the request after the load.
        if (GamePlayer.Instance.SceneId == sceneId)
        {
            this.AutoPathFinding(pathType, npcId);
        }
        else
        {
            m_PathfindingType = pathType;
            m_PathfindingNpcId = npcId;
            this.GuideToNextScene(sceneId);
        }
    }

    public void CancelCrossScene()
    {
        m_PathfindingType = CSPathingType.None;
        m_PathfindingNpcId = 0;
    }

    private void GuideToNextScene(int sceneId)
    {
        Vector3 targetPoint = this.GetTransferPoint(sceneId);
        // The walk target is 2 units along world -Z from the door, e.g. door (5,0,10) gives
        // (5,0,8); with no door to sceneId nothing moves and the stored target stays pending.
        if (targetPoint != CommonDefine.INVALID_POINT)
        {
            m_MainPlayer.PathFinding(targetPoint - Vector3.forward * 2, this.OnReachTransPoint);
        }
    }
    
    private void OnReachTransPoint()
    {
        if (m_MainPlayer == null)
        {
            return;
        }
        // The door is found again by distance rather than by scene id, and the request uses that
        // door's target scene and exit position.
        Vector3 postion = m_MainPlayer.m_Transform.position;
        TransferDoor trans = this.GetNearestTransferPoint(postion);
        if (trans != null)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(trans.TransferSceneId, trans.ExitPostion);
        }
    }

    private void AutoPathFinding(CSPathingType pathType, int npcId)
    {
        if (pathType == CSPathingType.Npc)
        {
            // The NPC's scene comes from config; 0 means unknown and stops, and only when it
            // equals the current scene is the NPC told to talk. Other path types do nothing.
            int findedNpcSceneId = DataManager.Instance.NpcDescContainer.GetNpcSceneId(npcId);
            if (findedNpcSceneId == 0)
            {
                return;
            }
            
            if (GamePlayer.Instance.SceneId == findedNpcSceneId)
            {
                SceneNpc aimNpc = this.GetSceneNpc(npcId);
                if (aimNpc != null)
                {
                    aimNpc.Talk();
                }
                else
                {
                    Debuger.LogWarning("AutoPathFindingCrossScene:NPC is not exist: " + npcId);
                }
            }
            else
            {
                Debuger.LogWarning("AutoPathFindingCrossScene: scene error.");
            }
        }
        else if (pathType == CSPathingType.WorshiperPlayer)
        {
            if (m_WorshiperPlayer != null)
            {
                m_WorshiperPlayer.Talk();
            }
        }
    }

    public Vector3 GetRandomPoint(int cid)
    {
        if (m_MainSceneInfo == null)
        {
            Debuger.LogError("SceneDesc is null: "+ GamePlayer.Instance.SceneId);
            return m_BornPosition;
        }

        Vector3 bornPoint = Vector3.zero;
        // Takes the first waypoint index no cid holds and records it for cid, e.g. with 0 and 2
        // taken of four, cid gets 1.
        Vector4[] wayPoints = DataManager.Instance.WayPointDescContainer.GetWayPointList(m_MainSceneInfo.m_id);
        for (int i = 0; i < wayPoints.Length; i++)
        {
            if (m_OtherPlayerPaths.ContainsValue(i))
            { 
                continue;
            }
            bornPoint = new Vector3(wayPoints[i].x, wayPoints[i].y, wayPoints[i].z);
            m_OtherPlayerPaths[cid] = i;
            break;
        }

        // A waypoint at exactly the origin counts as none found, though its index stays claimed by
        // cid; then the born point, a spot near a random NPC, and sometimes a door take over.
        if (bornPoint != Vector3.zero)
        {
            return bornPoint;
        }

        if (m_MainSceneInfo != null)
        { 
            bornPoint = m_MainSceneInfo.m_bornPoint;
        }

        if (m_SceneNpcList.Count > 0)
        {
            int npcIndex = Random.Range(0, m_SceneNpcList.Count);
            SceneNpc npcObj = m_SceneNpcList[npcIndex];
            if (npcObj != null)
            {
                // The NPC's forward x and z are each scaled by their own random 1 to 5 factor,
                // e.g. NPC at (10,0,10) facing (0,0,1) with factor 2.5 gives (10,0,12.5).
                bornPoint = npcObj.m_Transform.position + new Vector3(npcObj.m_Transform.forward.x * Random.Range(1.0f, 5.0f), 0, npcObj.m_Transform.forward.z * Random.Range(1.0f, 5.0f));
            }
        }

        // Range(0,100) yields 0..99, so values 0 to 5 give a 6 in 100 chance to spawn near a door
        // instead.
        int randnum = Random.Range(0, 100);
        if (randnum <= 5 && m_TransferDoorList.Count > 0)
        {
            int doorIndex = Random.Range(0, m_TransferDoorList.Count);
            TransferDoor trans = m_TransferDoorList[doorIndex];
            if (trans != null)
            {
                bornPoint = trans.CacheTransform.position + new Vector3(trans.CacheTransform.forward.x * Random.Range(1.0f, 5.0f), 0, trans.CacheTransform.forward.z * Random.Range(1.0f, 5.0f));
            }
        }

        return bornPoint;
    }

    public void PlayLevelUpEffect(int cid)
    {
        // The same buff id goes on the main player when cid is the local player, else on that
        // spawned other player; players not spawned get nothing.
        if (cid == GamePlayer.Instance.Cid)
        {
            if (m_MainPlayer == null)
            {
                return;
            }

            this.m_MainPlayer.AddBuff(10020);
        }
        else
        { 
            OtherPlayer otherPlayer = this.GetOtherPlayer(cid);
            if (otherPlayer == null)
            { 
                return;
            }
            otherPlayer.AddBuff(10020);
        }
    }

    public void PathfindingLevelDoor()
    {
        if (m_MainPlayer == null)
        {
            return;
        }

        // Needs a level door from CreateTransDoor. In a chapter it calls TransferCityChapter
        // without walking; elsewhere the player walks to 2 units along -Z of the door and
        // EnterChapterScene runs on arrival.
        if (m_LevelTransferPoint == CommonDefine.INVALID_POINT)
        {
            Debuger.LogWarning("This scene is not exist Level TransferPoint.");
            return;
        }

        if (m_SceneType == InSceneType.Chapter)
        {
            this.TransferCityChapter();
        }
        else
        {
            m_MainPlayer.PathFinding(m_LevelTransferPoint - Vector3.forward * 2, this.EnterChapterScene);            
        }
    }

    public void PathfindingMobai()
    {
        if (m_MainPlayer == null)
        {
            return;
        }

        // Outside city 10001 it goes through CrossScenePathing, so the worshiper is talked to
        // after arriving; inside, a missing worshiper shows a popup.
        if (m_CitySceneId != 10001)
        {
            this.CrossScenePathing(10001, CSPathingType.WorshiperPlayer, 0);
        }
        else
        {
            if (m_WorshiperPlayer == null)
            {
                GUIManager.Instance.ShowPopView("NoWorshiperInScene");
                return;
            }
            m_WorshiperPlayer.Talk();
        }
    }

    public void PathfindingFindNpc(int npcId)
    {
        if (m_MainPlayer == null)
        {
            return;
        }
        // Acts only when the NPC is already in this scene; an unknown id does nothing.
        SceneNpc findedNpc = this.GetSceneNpc(npcId);
        if (findedNpc == null)
        {
            return;
        }
        
        findedNpc.Talk();
    }

    public void PathfindingFindNpcByFunction(NPC_FUNCTION function)
    {
        if (m_MainPlayer == null)
        {
            return;
        }

        // Uses the first NPC with the matching function; none found does nothing.
        SceneNpc findedNpc = this.GetSceneNpcByFunction(function);
        if (findedNpc == null)
        {
            return;
        }

        findedNpc.Talk();
    }
    

    public void ResetPlayer()
    {
        // Uses the description's born point, ignoring any value from SetBornPosition.
        if (m_MainSceneInfo != null && m_MainPlayer != null)
        {
            m_MainPlayer.ForceSetPos(m_MainSceneInfo.m_bornPoint);
        }
    }

    public void Clear()
    {
        // The door list is emptied without destroying door objects. m_CitySceneId,
        // m_MainSceneInfo, the recorded and born positions, pending pathing and the pop flags all
        // survive Clear.
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Npc_Life_Update, this.OnNpcLifeUpdate);
        m_OtherPlayerDataList.Clear();
        m_ServerNPCDataList.Clear();
        m_TransferDoorList.Clear();
        m_OtherPlayerPaths.Clear();

        this.ClearOtherPlayers();
        this.ClearNpcs();

        if (m_MainPlayer != null)
        {
            // Destroyed and nulled so the next Init's CreateMainPlayer builds a new main player.
            m_MainPlayer.DestroyGameObject();
            m_MainPlayer = null;
        }
    }
}
