/*
 * Each public method here is an entry point that takes the player to one game feature, created on
 * first access through the lazily built Instance. Most methods first call CheckFunctionOpen, which
 * asks the FunctionManager whether the function id is unlocked and shows the "FunctionNotOpenYet"
 * pop view if it is not. They then open a GUI view, send a forced logic event to a view, or send a
 * network request. The fight-level routes work differently: they refuse while the scene is a world
 * boss or pre-fight dungeon scene, switch to MainUI, set up the PVE level manager and ask the
 * scene manager to path the player to the level door. Several methods read config from DataManager
 * (chapter levels, level energy cost, open level) before they choose a branch. The only state held
 * here is the instance itself, and all effects land in GamePlayer managers, views or static view
 * fields.
 */
using System.Collections.Generic;

public class FunctionGuide
{
    private static FunctionGuide m_Instance = null;
    /// <summary>
    /// Built on the first read and returned on every later read; nothing else assigns m_Instance.
    /// </summary>
    public static FunctionGuide Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new FunctionGuide();
            }
            return m_Instance;
        }
    }

	public void GuideMoneyTree()
    {
        if (CheckFunctionOpen(FUNCTION_ID.MoneyTree))
        {
            GUIManager.Instance.ShowView<MoneyTreeView>();
        }
    }

	public void GuideBeautyLove()
    {
        if(CheckFunctionOpen(FUNCTION_ID.Beauty))
        {
            GUIManager.Instance.ShowView<BeautyView>();
        }
    }

    public void GuideEquipIdentify()
    {
        if (CheckFunctionOpen(FUNCTION_ID.EquipPolish))
        {
            // The backpack manager's show index is written before ShowView, so it is already set
            // when BackpackView opens; the three methods below do the same and differ only in the
            // function id they check.
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
    }

    public void GuideEquipStrength()
    {
        if (CheckFunctionOpen(FUNCTION_ID.EquipStrength))
        {
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
    }

    public void GuideEquipCompound()
    {
        if (CheckFunctionOpen(FUNCTION_ID.EquipStrength))
        {
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
    }

    public void GuideEquipInlay()
    {
        if (CheckFunctionOpen(FUNCTION_ID.EquipInlay))
        {
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
    }

    public void GuideHeroLevelUp()
    {
        if (CheckFunctionOpen(FUNCTION_ID.HeroLevelUp))
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
    }

    public void GuideFightLevel()
    {
        // The scene gates run before any view change. A world boss scene, a pre-fight dungeon
        // scene, or non-null force dungeon team data each show a pop view and return without
        // pathfinding.
        if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.WorldBoss)
        {
            GUIManager.Instance.ShowPopView("InWorldBossState");
            return;
        }
        else if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.FBPreFight || GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData != null)
        {
            GUIManager.Instance.ShowPopView("InFBFighting");
            return;
        }

        GUIManager.Instance.ShowView<MainUI>();
        // isShowLevelView is cleared, so this overload only walks to the door; the overload below
        // takes the flag as an argument.
        GamePlayer.Instance.GetPveLevelManager().isShowLevelView = false;
        GamePlayer.Instance.GetSceneManager().PathfindingLevelDoor();
    }
    public void GuideFightLevel(int levelId, bool isShowLevelInfoView)
    {
        if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.WorldBoss)
        {
            GUIManager.Instance.ShowPopView("InWorldBossState");
            return;
        }
        else if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.FBPreFight || GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData != null)
        {
            GUIManager.Instance.ShowPopView("InFBFighting");
            return;
        }

        GUIManager.Instance.ShowView<MainUI>();
        // CurrentSetID and the clicked level id are both set to levelId before
        // PathfindingLevelDoor is called.
        GamePlayer.Instance.GetPveLevelManager().CurrentSetID = levelId;
        GamePlayer.Instance.GetPveLevelManager().SetClickLevelId(levelId);
        GamePlayer.Instance.GetPveLevelManager().isShowLevelView = isShowLevelInfoView;
        GamePlayer.Instance.GetSceneManager().PathfindingLevelDoor();
    }
    public void GuideFightChapter(int chapterId)
    {
        if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.WorldBoss)
        {
            GUIManager.Instance.ShowPopView("InWorldBossState");
            return;
        }
        else if (GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.FBPreFight)
        {
            GUIManager.Instance.ShowPopView("InFBFighting");
            return;
        }

        GUIManager.Instance.ShowView<MainUI>();
        // The chapter is turned into its highest level id from chapter config and handed to
        // GuideFightLevel with the info view off. That overload repeats the scene gates and the
        // MainUI switch.
        int levelId = DataManager.Instance.ChapterDescContainer.GetHighestLevelId(chapterId);
        GuideFightLevel(levelId, false);
		
    }

    public void GuideFightArena()
    {
        if (CheckFunctionOpen(FUNCTION_ID.Arena))
        {
            GUIManager.Instance.ShowView<PvpView>();
        }
    }

    public void GuideBuyHero()
    {
        if (CheckFunctionOpen(FUNCTION_ID.Raffle))
        {
            GUIManager.Instance.ShowView<RaffleView>();
        }
    }

    public void GuideWifiPK()
    {
        if (CheckFunctionOpen(FUNCTION_ID.WifiFight))
        {
            GUIManager.Instance.ShowView<WifiPKView>();
        }
    }

    public void GuideFriendPK()
    {
        if (CheckFunctionOpen(FUNCTION_ID.Friend))
        {
            GUIManager.Instance.ShowView<FriendView>();
        }
    }

	public void GuideFightTrail()
    {
        if (CheckFunctionOpen(FUNCTION_ID.Trail))
        {
            GUIManager.Instance.ShowView<TrialView>();
        }
    }

    public void GuideFightFB1()
    {
        if(CheckFunctionOpen(FUNCTION_ID.FB1))
        {
            GUIManager.Instance.ShowView<FightWorldView>();
        }
    }

    public void GuideFightFB2()
    {
        if(CheckFunctionOpen(FUNCTION_ID.FB2))
        {
			// FB2 and FB3 do not open a view here; they enter the dungeon through the FuBen
			// manager with their own FB_TYPE.
			GamePlayer.Instance.GetFuBenManager().EnterFB(FB_TYPE.FBDongZhou);
        }
    }

    public void GuideFightFB3()
    {
        if(CheckFunctionOpen(FUNCTION_ID.FB3))
        {
			GamePlayer.Instance.GetFuBenManager().EnterFB(FB_TYPE.FBSheZhan);
        }
    }

    public void GuideBraveTrial(int heroTempId)
    {
        // lastFightHero is stored before the open check, so it changes even when the function is
        // locked.
        GamePlayer.Instance.GetBraveTrialManager().lastFightHero = heroTempId;

        if (CheckFunctionOpen(FUNCTION_ID.BraveTrail))
        {
            GUIManager.Instance.ShowView<BraveTrialView>();
        }
    }

    public void GuideWorldBoss()
    {
        if (CheckFunctionOpen(FUNCTION_ID.WorldBoss))
        {
            // World boss needs two gates: the permanent function unlock, and activity details that
            // are non-null with isOpen set.
            ActFunctionManager.FunctionDetails functionDetail = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);
            if (functionDetail != null && functionDetail.isOpen)
            {
                // MainUI is shown first, and the world boss pop view is then opened over it.
                GUIManager.Instance.ShowView<MainUI>();
                GUIManager.Instance.ShowView<WorldBossPopView>();
            }
            else
            {
                // A missing detail record and a closed activity both give the same pop view as a
                // locked function.
                GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
        }
    }

    public void GuideChiBi()
    {
        if (CheckFunctionOpen(FUNCTION_ID.ChiBiZhiZhan))
        {
            ActFunctionManager.FunctionDetails functionDetail = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
            if (functionDetail != null && functionDetail.isOpen)
            {
                GUIManager.Instance.ShowView<MainUI>();
                GamePlayer.Instance.GetChiBiManager().EnterChiBi();
            }
            else
            {
                GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
        }
    }

    public void GuideFightEliteLevel()
    {
        // No open check and no scene gate; this goes straight to MainUI and the level door.
        GUIManager.Instance.ShowView<MainUI>();
        GamePlayer.Instance.GetSceneManager().PathfindingLevelDoor();
    }

    public void GuideActiveness()
    {
        if (CheckFunctionOpen(FUNCTION_ID.Activeness))
        {
            // The daily view is reached by a forced logic event that carries a tab index rather
            // than by ShowView; each daily method below passes its own index.
            LogicEventDispatcher.Instance.SendLogicEventForce<DailyView>(LogicEventType.DailyView_SetIndex, 4);
        }
    }

    public void GuideDailyTask()
    {
        if (CheckFunctionOpen(FUNCTION_ID.DailyTask))
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<DailyView>(LogicEventType.DailyView_SetIndex, 1);
        }
    }

    public void GuideChapterAward()
    {
        // Unlike its neighbours, this route has no function-open check.
        LogicEventDispatcher.Instance.SendLogicEventForce<DailyView>(LogicEventType.DailyView_SetIndex, 3);
    }

    public void GuideInnateSkill()
    {
        if(CheckFunctionOpen(FUNCTION_ID.InnateSkill))
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
    }

    public void GuideInnateSkillByItem(int tempId)
    {
        if (CheckFunctionOpen(FUNCTION_ID.InnateSkill))
        {
            // UIHelper lists the armies that can use item tempId. With at least one entry,
            // ItemUseView gets an InnateSkillUse request with that list; with none,
            // GuideInnateSkill re-checks the unlock and opens HeroSpecInfoView.
            List<EMili> funcHeroList = UIHelper.GetInnateSkillArmiesByItem(tempId);
            if (funcHeroList.Count > 0)
            {
                LogicEventDispatcher.Instance.SendLogicEventForce<ItemUseView>(LogicEventType.ItemUseView_Req, ItemUseType.InnateSkillUse, funcHeroList);
            }
            else
            {
                GuideInnateSkill();
            }
        }
        else
        {
            // Shown after CheckFunctionOpen has already returned false.
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
        }
    }

    public void GuideCompound()
    {
        if(CheckFunctionOpen(FUNCTION_ID.Compound))
        {
            GUIManager.Instance.ShowView<CompoundView>();
        }
    }

    public void GuideMysteryShop()
    {
        if (CheckFunctionOpen(FUNCTION_ID.MysteryShop))
        {
            // The mystery shop opens through a network request with the SHOP type cast to int; no
            // view is shown from here.
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreGet((int)MysteryShopType.SHOP);
        }
    }

    public void GuideShop()
    {
        // There is no open check; the shop request is sent directly.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqShopGet();
    }


    public void GuideHeroSkillActivate(int armyType)
    {
        if(CheckFunctionOpen(FUNCTION_ID.HeroSkill))
        {
            // The static init index is set before ShowView; the skill-activate and skill-level-up
            // routes share it and differ only in the function id they check.
            HeroSpecInfoView.m_nInitIndex = armyType;
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
    }

    public void GuideHeroSkillLevelUp(int armyType)
    {
        if(CheckFunctionOpen(FUNCTION_ID.HeroSkillUp))
        {
            HeroSpecInfoView.m_nInitIndex = armyType;
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
    }

    public void GuideHeroStarUp()
    {
        if (CheckFunctionOpen(FUNCTION_ID.HeroStarUp))
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
    }

    public void GuideMobai()
    {
        GUIManager.Instance.ShowView<MainUI>();
        // There is no open check; MainUI is shown and the scene manager paths to the worship
        // point.
        GamePlayer.Instance.GetSceneManager().PathfindingMobai();
    }

    public void GuideHeiDian()
    {
        // IsOpen is called directly instead of CheckFunctionOpen, so a locked Heidian returns
        // silently without any pop view.
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Heidian))
            return;
        GUIManager.Instance.ShowView<MainUI>();
        // The target NPC is found by its function type, CallHeiDianView, rather than by an id.
        GamePlayer.Instance.GetSceneManager().PathfindingFindNpcByFunction(NPC_FUNCTION.CallHeiDianView);
    }

    public void GuideForceBattle()
    {
        GUIManager.Instance.ShowView<MainUI>();
        // Pathfinding to the force battle NPC has no open check.
        GamePlayer.Instance.GetSceneManager().PathfindingFindNpcByFunction(NPC_FUNCTION.CallForceBattle);
    }

	public void GuideBingFa()
    {
        if (CheckFunctionOpen(FUNCTION_ID.BingFa))
        {
            GUIManager.Instance.ShowView<BingFaView>();
        }
        else
        {
            // On the locked path CheckFunctionOpen has already shown "FunctionNotOpenYet", and
            // this then shows the required open level from FunctionOpenDescContainer.
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel", DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.BingFa));
            return;
        }
    }

    public void GuideTrainHero()
    {
        if (CheckFunctionOpen(FUNCTION_ID.JiaoChang))
        {
            GUIManager.Instance.ShowView<TrainView>();
        }
        else
        {
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel", DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.JiaoChang));
            return;
        }
    }

    public void GuideDiscovery()
    {
        if(CheckFunctionOpen(FUNCTION_ID.Search))
        {
            GUIManager.Instance.ShowView<DiscoveryView>();
        }
        else
        {
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel", DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.Search));
            return;
        }
    }

    public void GuideFightAssignLevel(int levelId)
    {
        // An unknown level id returns silently.
        LevelDesc desc = DataManager.Instance.LevelDescContainer.GetData(levelId);
        if (desc == null)
        {
            return;
        }
        // Energy gate: with Energy 5 and m_tili 6 the energy buy view opens; with 6 and 6 the
        // request goes ahead.
        if (GamePlayer.Instance.Energy < desc.m_tili)
        {
            GUIManager.Instance.ShowView<TiliBuyView>();
            return;
        }

        // The PVE fight is started through the server directly, without walking to a door.
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartPVE(levelId);
    }

    public void GuideDiscoverAssignLevel(int levelId)
    {
        LevelDesc desc = DataManager.Instance.LevelDescContainer.GetData(levelId);
        if (desc == null)
        {
            return;
        }
        if (GamePlayer.Instance.Energy < desc.m_tili)
        {
            GUIManager.Instance.ShowView<TiliBuyView>();
            return;
        }

        // Same energy gate as above, but this then walks to the level door with the level info
        // view enabled.
        GuideFightLevel(levelId, true);
    }

    /// <summary>
    /// This is the shared unlock gate: false means the pop view has already been shown and the
    /// caller only needs to stop.
    /// </summary>
    private bool CheckFunctionOpen(FUNCTION_ID functionId)
    {
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(functionId))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return false;
        }

        return true;
    }

    public void GuideToStoreComment()
    {
        // With a comment URL the platform opens it; without one, a literal message is shown as the
        // pop view key.
        if (!string.IsNullOrEmpty(CommonDefine.AppCommentUrl))
        {
            UnityEngine.Application.OpenURL(CommonDefine.AppCommentUrl);
        }
        else
        {
            GUIManager.Instance.ShowPopView("can not find comment page");
        }

        // The jump-comment request is sent on both branches.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqJumpComment();
    }
}
