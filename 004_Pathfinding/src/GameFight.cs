/*
 * Game state for a battle scene. SetLevelId must run before loading: it maps a level id to a scene
 * id and caches that scene's description, which PreLoad uses for the scene resource and the music
 * methods use for audio. PVP and other battles differ in which loading view is shown and in how
 * the end of loading is signalled.
 */
using UnityEngine;

public class GameFight : GameState
{
	/// <summary>
	/// Starts at 0 and keeps its last value when a level lookup fails, so SetLevelId then searches
	/// the scene table with the previous id.
	/// </summary>
	private int m_SceneId = 0;
	private LevelSceneDesc m_SceneDesc = null;
	
    public GameFight()
    {
    }

    public LevelSceneDesc SceneDesc
    {
        get
        {
            return m_SceneDesc;
        }
    }

    protected override void PreLoad()
    {
        if (FightData.Instance().eBattleType == EBattleType.BT_PVP)
		{
			GUIManager.Instance.ShowView<FightLoadingView>();
		}
		else
		{
			GUIManager.Instance.ShowView<LoadingView>();
		}

        // A null description, left when SetLevelId was not called or failed, leaves m_SceneName
        // unchanged and only logs an error.
        if (m_SceneDesc != null)
        {
            m_SceneName = m_SceneDesc.m_sceneRes;
        }
        else
        {
            Debuger.LogError("SceneDesc is null");
        }
    }

    public void PlayPreFightMusic()
    {
        if (m_SceneDesc != null)
        {
            // Both music methods play at volume 0.4 and do nothing when no scene description is
            // cached.
            AudioManager.Instance.PlayMusic(m_SceneDesc.m_preAudioRes, 0.4f);
        }
    }

    public void PlayFightMusic()
    {
        if (m_SceneDesc != null)
        {
            AudioManager.Instance.PlayMusic(m_SceneDesc.m_audioRes, 0.4f);
        }
    }

	public void SetLevelId(int levelId)
	{
		// 查找关卡表
		LevelDesc levelDesc = DataManager.Instance.LevelDescContainer.GetData(levelId);
		if(levelDesc != null)
			m_SceneId = levelDesc.m_scene;
		else
			Debuger.LogError( levelId + " level is not exist...") ;
		
		// 查找场景表
		m_SceneDesc = DataManager.Instance.LevelSceneDescContainer.GetData(m_SceneId);
		if(m_SceneDesc == null)
			Debuger.LogError( m_SceneId + " scene id is not exist");
	}
	
    protected override void CollectAndLoadResources()
    {
    }

    protected override void OnLogicStart(params object[] args)
    {
        // The load-finished flag is set here directly.
        m_IsLoadFinished = true;

        CheatReporter.Instance.StartMemoryDetection();
        CheatReporter.Instance.StartInjectionDetection();

        GameObject mainCamera = GameObject.FindWithTag("MainCamera");
        if (mainCamera != null)
        {
            // FightMain is stored on FightData; when no object is tagged MainCamera, kFightMain is
            // not assigned.
            FightData.Instance().kFightMain = mainCamera.AddComponent<FightMain>();
        }

        // For PVP the loading view is not hidden here; the FinishPvpLoading event is sent instead.
        if (FightData.Instance().eBattleType == EBattleType.BT_PVP)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FinishPvpLoading);
		}
		else
		{
			GUIManager.Instance.HideView<LoadingView>();
		}
    }

    public override void Exit()
    {
        // Exit destroys every view instead of clearing the UI stack as the city state does.
        GUIManager.Instance.DestroyAllView();
        SpringTextManager.Instance.Dispose();
        RichPopManager.Instance.Clear();
        AvatarCreator.CloseTargetRender();
    }
}
