/*
 * Game state for the role-creation scene. It downloads the fixed modules plus each player
 * description's model and sound, and starts the scene logic only from the download callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCreateRole : GameState
{
    public string InitRoleName = String.Empty;

    public GameCreateRole()
    {
    }

    protected override void PreLoad()
    {
        base.PreLoad();
        m_SceneName = "CreateRole";
    }

    protected override void CollectAndLoadResources()
    {
        List<string> moduleList = new List<string>();
		moduleList.Add("GameCreateRole");
        moduleList.Add("Common");

        // Each description adds two entries, so three descriptions give eight modules in total;
        // duplicate entries are not filtered.
        PlayerDesc[] ps = DataManager.Instance.PlayerDescContainer.PlayerDescList;
        for (int i = 0; i < ps.Length; ++i)
        {
            moduleList.Add(ps[i].m_modelCode);
            moduleList.Add(ps[i].m_actionSound);
        }

        DownloadManager.Instance.LoadModulesAssetAdditive(moduleList.ToArray(), OnLogicStart);
    }

    protected override void OnLogicStart(params object[] args)
    {
        base.OnLogicStart(args);

        AudioManager.Instance.PlayMusic("Music_20002");

        if (Camera.main != null)
        {
            // Without a main camera the CreateRole component is skipped, but the view still opens.
            Camera.main.gameObject.AddComponent<CreateRole>();
        }
        GUIManager.Instance.ShowView<CreateRoleView>();

        QTIGAWGameSdk.LogCreateRole();
    }
}
