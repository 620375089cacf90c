/// <summary>
/// One state of the game (login, role creation, town, battle). GameMain calls Enter on the new
/// state after Exit on the old one. Enter runs PreLoad, loads the scene named m_SceneName, then
/// CollectAndLoadResources, then OnLogicStart. A state whose CollectAndLoadResources queues module
/// loads with OnLogicStart as their callback starts from that callback; otherwise OnLogicStart runs
/// once the download queue has passed everything queued before it.
/// </summary>
public abstract class GameState
{
    protected string m_SceneName = string.Empty;
    protected bool m_IsLoadFinished = false;

    public void Enter()
    {
        m_IsLoadFinished = false;
        PreLoad();
        if (string.IsNullOrEmpty(m_SceneName))
        {
            OnSceneLoaded();
        }
        else
        {
            DownloadManager.Instance.LoadScene(m_SceneName, OnSceneLoaded);
        }
    }

    private void OnSceneLoaded(params object[] args)
    {
        CollectAndLoadResources();
        // An empty module list goes through the same queue, so it completes after the loads that
        // CollectAndLoadResources queued.
        DownloadManager.Instance.LoadModulesAssetAdditive(new string[0], OnResourcesLoaded);
    }

    private void OnResourcesLoaded(params object[] args)
    {
        if (!m_IsLoadFinished)
        {
            OnLogicStart();
        }
    }

    /// <summary>
    /// Shows the loading view; a state sets m_SceneName here.
    /// </summary>
    protected virtual void PreLoad()
    {
        GUIManager.Instance.ShowView<LoadingView>();
    }

    protected abstract void CollectAndLoadResources();

    /// <summary>
    /// Marks the state loaded and hides the loading view.
    /// </summary>
    protected virtual void OnLogicStart(params object[] args)
    {
        m_IsLoadFinished = true;
        GUIManager.Instance.HideView<LoadingView>();
    }

    /// <summary>
    /// Tears down the views; the back stack is kept, so the next state can rebuild its top view.
    /// </summary>
    public virtual void Exit()
    {
        m_IsLoadFinished = false;
        GUIManager.Instance.DestroyAllView();
    }
}
