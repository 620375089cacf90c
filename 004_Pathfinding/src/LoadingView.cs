    /*
     * Shows a loading screen with a random background, a progress bar and a rotating tip. Two
     * sources feed the bar: ConfigInitProgress events while the view is shown, and the
     * DownloadManager progress event, which is subscribed in Init and only removed in OnDestroy.
     * Update picks the tip again whenever the interval from the current tip's LoadingTipsDesc has
     * passed. Escape is held with EscapeState.Wait.
     */
    using UnityEngine;

public class LoadingView : IView
{
    /// <summary>
    /// Background names indexed by the random index 0..4 chosen in OnShow.
    /// </summary>
    private readonly string[] TEXTURENAME = new string[] { "loading_1", "loading_2", "loading_3", "loading_4", "loading_5" };

    UISlider m_ProgressLoad;
    UILabel m_LabLoadingTips;

    UITexture m_TexLoading;

    /// <summary>
    /// Rotation interval taken from the current tip row; a value of 0 stops Update from rotating
    /// tips.
    /// </summary>
    float m_TipsTime;
    float m_LastTipTime;

    protected override void Init()
    {
        m_Layer = UILayer.Mode;
        m_IsStack = false;
        NeedUpdate = true;
        m_TexLoading = GetChild<UITexture>("Texture");
        m_ProgressLoad = GetChild<UISlider>("ProgressLoad");
        m_LabLoadingTips = GetChild<UILabel>("ProgressLoad/LabLoadingTips");
        DownloadManager.Instance.UpdateProgressEvent += UpdateProgress;
    }

    protected override void OnShow()
    {
        //需要一个随机索引保证两次不重复显示
        int randomTexIndex = Random.Range(0, 5);
        // Random.Range with int arguments excludes the upper bound, giving 0..4. A repeat of the
        // last index is moved forward by one with wraparound; for example, 4 becomes 0.
        if (randomTexIndex == CommonDefine.LoadingTexIndex)
        {
            randomTexIndex = (randomTexIndex + 1) % 5;
        }
        CommonDefine.LoadingTexIndex = randomTexIndex;

        m_TexLoading.mainTexture = ResourcesManager.Instance.LoadUITexture(TEXTURENAME[randomTexIndex]);

        m_ProgressLoad.value = 0;

        RefreshTips();
        AddLogicEventListener(LogicEventType.ConfigInitProgress);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ConfigInitProgress)
        {
            // EventObject[0] must be a boxed float for this cast.
            float value = (float)package.EventObject[0];
            m_ProgressLoad.value = value;
        }
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ConfigInitProgress);
    }

    public override void Update()
    {
        if (m_TipsTime == 0)
        {
            return;
        }

        if (RealTime.time - m_LastTipTime > m_TipsTime)
        {
            RefreshTips();
        }
    }

    void RefreshTips()
    {
        LoadingTipsDesc tipDesc = null;
        // Tip row 2 is used in the city state, row 3 in a fight, and row 1 otherwise.
        if (GameMain.Instance.IsGameState<GameCity>())
        {
            tipDesc = DataManager.Instance.LoadingTipsDescContainer.GetData(2);
        }
        else if (GameMain.Instance.IsGameState<GameFight>()) //战斗，根据规则处理
        {
            tipDesc = DataManager.Instance.LoadingTipsDescContainer.GetData(3);
        }
        else
        {
            tipDesc = DataManager.Instance.LoadingTipsDescContainer.GetData(1);
        }

        if (tipDesc != null)
        {
            m_TipsTime = tipDesc.m_time;
            //多语言情况下特殊处理
            if (GameMain.Instance.IsGameState<GameFight>() && FightData.Instance().eBattleType == EBattleType.BT_PVE && DataManager.Instance.LevelDescContainer.GetWinDesc(FightData.Instance().m_levelId) != string.Empty)
            {
                // In a PVE fight whose level has a win description, the row's content is replaced
                // by a formatted level hint.
                int levelID = FightData.Instance().m_levelId;
                int tempChapterID = DataManager.Instance.LevelDescContainer.GetChapterId(levelID);
                // For example, level 1023 with chapter id 102 gives 1023 + 10 - 1020 = 13.
                int chapterID = levelID + 10 - tempChapterID * 10;
                // Ids above 1000000 use the Raiders2 format with 100000 subtracted from the
                // chapter id; other ids use Raiders1.
                if (levelID > 1000000)
                {
                    m_LabLoadingTips.text = UIHelper.GetReplaceText("Raiders2", tempChapterID - 100000, chapterID, DataManager.Instance.LevelDescContainer.GetWinDesc(levelID));
                }
                else
                {
                    m_LabLoadingTips.text = UIHelper.GetReplaceText("Raiders1", tempChapterID, chapterID, DataManager.Instance.LevelDescContainer.GetWinDesc(levelID));
                }
            }
            else
            {
                m_LabLoadingTips.text = tipDesc.m_content;
            }
        }
        // The timestamp is reset even when no row was found, so Update waits a full interval
        // before trying again.
        m_LastTipTime = RealTime.time;
    }

    void UpdateProgress()
    {
        m_ProgressLoad.value = DownloadManager.Instance.DownloadProgress;
    }

    protected override void OnDestroy()
    {
        // 注销
        DownloadManager.Instance.UpdateProgressEvent -= UpdateProgress;
    }
    public override EscapeState OnEscape()
    {
        return EscapeState.Wait;
    }
}
