/*
 * Runs the startup and update screen, showing a status strip, a progress bar, an OK popup and an
 * update prompt in response to logic events and to callbacks from the resources updater and the
 * download manager. Init reads every message text once from hidden child labels, and the handlers
 * later copy or format those strings into the visible labels. The view subscribes to the resources
 * updater only after a ResourcesPrepare event arrives, and OnDestroy unhooks it together with the
 * download progress handler. Each popup stores a one-shot callback from its event, which the OK
 * button runs before closing the popup.
 */
using UnityEngine;

public class PreUpdateView : IView
{

    private UISlider m_SliderProgress;
    private UILabel m_LabProgress;
    private UILabel m_LabTips;
    private string m_FirstTipDesc;
    private string m_UpdateTipDesc;
    private string m_EnterTipDesc;

    private string m_InitConfigDesc;

    #region 弹框

    private GameObject m_PopGroup;
    private UILabel m_LabPopDesc;

    private string m_ConfigGetFailedDesc;
    private string m_ChannelGetFailedDesc;
    private string m_InitSDKFailedDesc;
    private string m_ChannelNotDefineDesc;
    private string m_NewVersionDesc;
    private string m_ResVersionErrorDesc;
    private string m_ResConfigErrorDesc;
    private string m_ResWriteErrorDesc;
    private string m_ResValidErrorDesc;
    private string m_ResDownloadErrorDesc;

    /// <summary>
    /// Callback taken from the event that opened the popup. OnPopSureBtnHandler runs it once and
    /// then clears it.
    /// </summary>
    private CommonObjectDelegate m_SureHandler;
    #endregion

    #region 更新

    private GameObject m_UpdateGroup;
    private UILabel m_LabelUpdateDesc;
    private string m_UpdateDesc;

    #endregion

    private GameObject m_GroupState;
    private UILabel m_LabState;
    private string m_InitSDKDesc;
    private string m_GetChannelDesc;
    private string m_GetVersionDesc;
    private string m_GetResVersionDesc;

    /// <summary>
    /// Stays null until the first ResourcesPrepare event. Once it is non-null, its three events are
    /// subscribed to this view.
    /// </summary>
    private ResourcesUpdater m_ResUpdater;

    /// <summary>
    /// The message texts come from label children in the prefab, so changing a message means
    /// editing those labels. The templates passed to string.Format (new version, channel not
    /// defined, update size) must keep a {0} placeholder. The download progress hook is added here
    /// and removed only in OnDestroy, so it keeps updating the slider while the view is hidden.
    /// </summary>
    protected override void Init()
    {
        m_IsAudio = false;
        m_IsStack = false;

        // 进度条
        m_SliderProgress = GetChild<UISlider>("ProgressLoad");
        m_LabProgress = GetChild<UILabel>("ProgressLoad/LabProgress");
        m_LabTips = GetChild<UILabel>("ProgressLoad/LabTips");
        m_FirstTipDesc = GetChild<UILabel>("ProgressLoad/LabFirstTip").text;
        m_UpdateTipDesc = GetChild<UILabel>("ProgressLoad/LabUpdateTip").text;
        m_EnterTipDesc = GetChild<UILabel>("ProgressLoad/LabEnterTip").text;

        m_InitConfigDesc = GetChild<UILabel>("ProgressLoad/LabInitConfigTip").text;

        // 弹框
        m_PopGroup = GetChild("PopGroup");
        m_LabPopDesc = GetChild<UILabel>("PopGroup/LabDesc");
        m_ConfigGetFailedDesc = GetChild<UILabel>("PopGroup/ConfigGetFailedDesc").text;
        m_ChannelGetFailedDesc = GetChild<UILabel>("PopGroup/ChannelGetFailedDesc").text;
        m_InitSDKFailedDesc = GetChild<UILabel>("PopGroup/InitSDKFailedDesc").text;
        m_ChannelNotDefineDesc = GetChild<UILabel>("PopGroup/ChannelNotDefineDesc").text;
        m_NewVersionDesc = GetChild<UILabel>("PopGroup/NewVersionDesc").text;
        m_ResVersionErrorDesc = GetChild<UILabel>("PopGroup/ResVersionErrorDesc").text;
        m_ResConfigErrorDesc = GetChild<UILabel>("PopGroup/ResConfigErrorDesc").text;
        m_ResWriteErrorDesc = GetChild<UILabel>("PopGroup/ResWriteErrorDesc").text;
        m_ResValidErrorDesc = GetChild<UILabel>("PopGroup/ResValidErrorDesc").text;
        m_ResDownloadErrorDesc = GetChild<UILabel>("PopGroup/ResDownloadErrorDesc").text;

        UIButton btnSure = GetChild<UIButton>("PopGroup/BtnSure");
        EventDelegate.Add(btnSure.onClick, OnPopSureBtnHandler);

        // 更新
        m_UpdateGroup = GetChild("UpdateGroup");
        m_LabelUpdateDesc = GetChild<UILabel>("UpdateGroup/LabelDesc");

        UILabel lbUpdateDesc = GetChild<UILabel>("UpdateGroup/Desc");
        m_UpdateDesc = lbUpdateDesc.text;

        UIButton btnUpdate = GetChild<UIButton>("UpdateGroup/BtnSure");
        EventDelegate.Add(btnUpdate.onClick, OnUpdateSureBtnHandler);

        UIButton btnQuit = GetChild<UIButton>("UpdateGroup/BtnCancel");
        EventDelegate.Add(btnQuit.onClick, OnUpdateCancelBtnHandler);

        m_GroupState = GetChild("GroupState");
        m_LabState = GetChild<UILabel>("GroupState/LabelState");
        m_InitSDKDesc = GetChild<UILabel>("GroupState/InitSDKDesc").text;
        m_GetChannelDesc = GetChild<UILabel>("GroupState/GetChannelDesc").text;
        m_GetVersionDesc = GetChild<UILabel>("GroupState/GetVersionDesc").text;
        m_GetResVersionDesc = GetChild<UILabel>("GroupState/GetResVersionDesc").text;

        DownloadManager.Instance.UpdateProgressEvent += UpdateProgress;
    }

    protected override void OnShow()
    {
        // The slider starts at 0 each time the view is shown. ConfigInitProgress is listened to
        // only while the view is visible, because OnHide removes the listener.
        m_SliderProgress.value = 0;
        AddLogicEventListener(LogicEventType.ConfigInitProgress);
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ConfigInitProgress);
    }

    protected override void OnDestroy()
    {
        // Removes the three handlers added in the ResourcesPrepare branch so the updater stops
        // calling into this destroyed view.
        if (m_ResUpdater != null)
        {
            m_ResUpdater.MoveResFinishedEvent -= OnResUnCompressFinished;
            m_ResUpdater.CheckUpdateEvent -= OnResCheckStateResult;
            m_ResUpdater.OnUpdatingEvent -= OnResProgressUpdate;
            m_ResUpdater = null;
        }

        DownloadManager.Instance.UpdateProgressEvent -= UpdateProgress;
    }

    /// <summary>
    /// Every popup branch takes its OK callback from EventObject[0]. If that object is not a
    /// CommonObjectDelegate, `as` gives null and OK only closes the popup. A newer popup event
    /// replaces a callback that has not run yet.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // 弹框
        if (package.EventType == LogicEventType.GetVersionConfigFailed)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;
            m_LabPopDesc.text = m_ConfigGetFailedDesc;
        }
        else if (package.EventType == LogicEventType.GetNewVersion)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;

            // For a new version, EventObject[1] holds a URL, which is formatted into the {0} of
            // the template.
            string newUrl = package.EventObject[1].ToString();
            m_LabPopDesc.text = string.Format(m_NewVersionDesc, newUrl);
        }
        else if (package.EventType == LogicEventType.InitSDKFailed)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;
            m_LabPopDesc.text = m_InitSDKFailedDesc;
        }
        else if (package.EventType == LogicEventType.ChannelGetFailed)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;
            m_LabPopDesc.text = m_ChannelGetFailedDesc;
        }
        else if (package.EventType == LogicEventType.ChannelNotDefine)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;
            string ts = package.EventObject[1].ToString();
            m_LabPopDesc.text = string.Format(m_ChannelNotDefineDesc, ts);
        }

        // 资源初始化
        else if (package.EventType == LogicEventType.ResourcesPrepare)
        {
            // The null check makes sure the handlers are attached only once, even if
            // ResourcesPrepare arrives more than once.
            if (m_ResUpdater == null)
            {
                m_ResUpdater = GameMain.Instance.ResUpdater;
                m_ResUpdater.MoveResFinishedEvent += OnResUnCompressFinished;
                m_ResUpdater.CheckUpdateEvent += OnResCheckStateResult;
                m_ResUpdater.OnUpdatingEvent += OnResProgressUpdate;
            }
        }

        // 过度不明显状态提示
        else if (package.EventType == LogicEventType.InitSDK)
        {
            // Status events carry a bool in EventObject[0] that shows or hides the state strip.
            // The unboxing cast throws if the payload is not a bool.
            bool state = (bool)package.EventObject[0];
            m_LabState.text = m_InitSDKDesc;
            m_GroupState.SetActive(state);
        }
        else if (package.EventType == LogicEventType.GetChannelConfig)
        {
            bool state = (bool)package.EventObject[0];
            m_GroupState.SetActive(state);
            m_LabState.text = m_GetChannelDesc;
        }
        else if (package.EventType == LogicEventType.GetVersionConfig)
        {
            bool state = (bool)package.EventObject[0];
            m_GroupState.SetActive(state);
            m_LabState.text = m_GetVersionDesc;
        }
        else if (package.EventType == LogicEventType.GetResVersionConfig)
        {
            bool state = (bool)package.EventObject[0];
            m_GroupState.SetActive(state);
            m_LabState.text = m_GetResVersionDesc;
        }
        else if (package.EventType == LogicEventType.ResUpdateError)
        {
            m_PopGroup.SetActive(true);
            m_SureHandler = package.EventObject[0] as CommonObjectDelegate;
            ResourcesUpdater.ErrorState error = (ResourcesUpdater.ErrorState)package.EventObject[1];
            m_LabPopDesc.text = GetResUpdateErrorDesc(error);
        }

        // 进度条
        if (package.EventType == LogicEventType.ConfigInitProgress)
        {
            m_SliderProgress.gameObject.SetActive(true);
            m_LabTips.text = m_InitConfigDesc;
            float value = (float)package.EventObject[0];
            m_SliderProgress.value = value;
            // The value is a fraction shown as a percent with one decimal, for example 0.4567
            // becomes "45.7%".
            m_LabProgress.text = string.Format("{0}%", (value * 100).ToString("f1"));
        }
        else
        {
            m_SliderProgress.gameObject.SetActive(false);
        }
    }

    private void OnResUnCompressFinished()
    {
        // Clears the first-run tip once the resource move reports that it has finished.
        m_LabTips.text = string.Empty;
    }

    /// <summary>
    /// NeedMove shows the first-run tip over the bar. NeedUpdate swaps the bar for the update
    /// prompt and fills it with the total size as text from CommonHelper.GetSizeText. None clears
    /// the numbers and shows the enter tip.
    /// </summary>
    private void OnResCheckStateResult(ResourcesUpdater.ResState state)
    {
        m_SliderProgress.gameObject.SetActive(true);

        if (state == ResourcesUpdater.ResState.NeedMove)
        {
            m_LabTips.text = m_FirstTipDesc;
        }
        else if (state == ResourcesUpdater.ResState.NeedUpdate)
        {
            m_SliderProgress.gameObject.SetActive(false);

            m_UpdateGroup.SetActive(true);
            m_LabelUpdateDesc.text = string.Format(m_UpdateDesc, CommonHelper.GetSizeText(m_ResUpdater.UpdateTotalSize));
        }
        else if (state == ResourcesUpdater.ResState.None)
        {
            m_LabProgress.text = string.Empty;
            m_LabTips.text = m_EnterTipDesc;

        }
    }

    private void OnResProgressUpdate()
    {
        // Multiplying by 1.0f forces float division, so 300 of 1200 gives 0.25 rather than an
        // integer 0. The label shows the raw counts, here "300/1200".
        m_SliderProgress.value = m_ResUpdater.UpdatedSize * 1.0f / m_ResUpdater.UpdateTotalSize;
        m_LabProgress.text = string.Format("{0}/{1}", m_ResUpdater.UpdatedSize, m_ResUpdater.UpdateTotalSize);
    }

    private void UpdateProgress()
    {
        // DownloadProgress is used as a fraction for the slider and multiplied by 100 for the
        // label.
        m_SliderProgress.value = DownloadManager.Instance.DownloadProgress;

        m_LabProgress.text = string.Format("{0}%", (DownloadManager.Instance.DownloadProgress * 100).ToString("f1"));
    }

    #region 弹框

    private void OnPopSureBtnHandler()
    {
        // The callback is cleared after it runs so that a second click cannot run it again. The
        // popup is hidden whether or not a callback was set.
        if (m_SureHandler != null)
        {
            m_SureHandler();
            m_SureHandler = null;
        }

        m_PopGroup.SetActive(false);
    }

    #endregion

    #region 更新

    private void OnUpdateSureBtnHandler()
    {
        // The bar and the update tip are shown before StartUpdate, so progress from
        // OnResProgressUpdate appears on a visible slider.
        m_SliderProgress.gameObject.SetActive(true);
        m_LabTips.text = m_UpdateTipDesc;

        m_UpdateGroup.SetActive(false);

        m_ResUpdater.StartUpdate();
    }

    private void OnUpdateCancelBtnHandler()
    {
        // Declining the required update closes the application.
        Application.Quit();
    }

    #endregion

    /// <summary>
    /// WriteFileError and DeleteFileError share the write message. Any code not listed here falls
    /// back to the server version error text.
    /// </summary>
    private string GetResUpdateErrorDesc(ResourcesUpdater.ErrorState errorCode)
    {
        if (errorCode == ResourcesUpdater.ErrorState.ServerRVLError)
        {
            return m_ResVersionErrorDesc;
        }
        else if (errorCode == ResourcesUpdater.ErrorState.LocalRVLError)
        {
            return m_ResConfigErrorDesc;
        }
        else if (errorCode == ResourcesUpdater.ErrorState.WriteFileError ||
                 errorCode == ResourcesUpdater.ErrorState.DeleteFileError)
        {
            return m_ResWriteErrorDesc;
        }
        else if (errorCode == ResourcesUpdater.ErrorState.FileMD5InValid)
        {
            return m_ResValidErrorDesc;
        }
        else if (errorCode == ResourcesUpdater.ErrorState.NetError)
        {
            return m_ResDownloadErrorDesc;
        }

        return m_ResVersionErrorDesc;
    }
}
