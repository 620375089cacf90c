/*
 * Game state for entering the city. PreLoad chooses which scene resource to load from the player's
 * scene id, the last recorded city id, the server minute and PVE progress. OnLogicStart starts
 * city effects, views and SDK hooks once the scene is running. Exit records the player position
 * and tears down the per-scene managers.
 */
using UnityEngine;

public class GameCity : GameState
{
    public GameCity()
    {
    }

    protected override void PreLoad()
    {
        base.PreLoad();

        CitySceneDesc cityDesc = DataManager.Instance.CitySceneDescContainer.GetData(GamePlayer.Instance.SceneId);
        if (cityDesc == null)
        {
            Debuger.LogError("CityScene is not exist: " + GamePlayer.Instance.SceneId);
            return;
        }

        // Type 2 scenes are never loaded directly; the description is swapped for the last city
        // stored by the scene manager, and the null check below covers that second lookup.
        if (cityDesc.m_sceneType == 2)// 城市类型 为战斗 ，则用上次记录下的城市
        {
            cityDesc = DataManager.Instance.CitySceneDescContainer.GetData(GamePlayer.Instance.GetSceneManager().CitySceneId);
        }

        if (cityDesc == null)
        {
            Debuger.LogError("LastCityScene is not exist: " + GamePlayer.Instance.SceneId);
            return;
        }
		
        m_SceneName = cityDesc.m_sceneRes;

        // 当前城市存在有夜晚场景
		if (!string.IsNullOrEmpty(cityDesc.m_nightSceneRes))
		{
			// 服务器时间当前的分钟数
			int curServerTimeByminute = CommonHelper.GetServerMinute();				
			
			// Integer division by 15 splits the minute value into quarters, and only quotients 1
			// and 3 qualify: 20 gives 1, so the night scene is possible, while 37 gives 2, so the
			// day scene stays.
			if ( ( curServerTimeByminute / 15 == 1 )
			||   ( curServerTimeByminute / 15 == 3 ) )
			{
				// 关卡进度在20以上, 出奇幻绽放夜晚场景
				if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID > 20)
				{
					m_SceneName = cityDesc.m_nightSceneRes;
				}
			}
		}
    }
    
    protected override void CollectAndLoadResources()
    {
    }

    protected override void OnLogicStart(params object[] args)
    {
        base.OnLogicStart(args);
        
        CheatReporter.Instance.StartInjectionDetection();
        
        EffectManager.Instance.LoadCityFX();

        GamePlayer.Instance.GetSceneManager().OnLoadCityScene();

        GUIManager.Instance.ShowView<MarqueesView>();
        GUIManager.Instance.ShowView<UnitHeadView>();
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer && QTGameSdk.IsNeedLogin())
        {
            QTGameSdk.FirstLogin();
        } 

        QTIGAWGameSdk.WhenEnterCity();
        // The SDK milestone hooks fire only when CurrentPveID is exactly 11 or exactly 14 on city
        // entry.
        if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID == 11)
        {
            QTIGAWGameSdk.WhenPassLevel10();
        }
        else if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID == 14)
        {
            QTIGAWGameSdk.WhenPassLevel13();
        }
    }

    public override void Exit()
    {
        Debuger.Log("Exit City...");
        base.Exit();

        // The UI stack is kept when the scene manager already reports a City scene type and is
        // cleared for any other type.
        if (GamePlayer.Instance.GetSceneManager().SceneType != InSceneType.City)
        {
            GUIManager.Instance.ClearUIStack();
        }

		// The position is recorded before Clear runs on the same scene manager.
		GamePlayer.Instance.GetSceneManager().RecordPlayerPosition();
        GamePlayer.Instance.GetSceneManager().Clear();
        RichPopManager.Instance.Clear();
        AvatarCreator.ClearTargetRender();
    }
}
