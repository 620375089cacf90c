/*
 * Runs a hub view with eight feature buttons, a close button and a record list. Init caches
 * widgets, binds clicks, subscribes to RoyalWorld_TipsUpdata and keeps references to the world
 * manager's normal and special log lists. Each OnShow rechecks which features are open, refreshes
 * tip markers, switches music if needed and rebuilds the record list. Five feature buttons open
 * their own view only when both the version flag and the function manager allow it. The other
 * three only show a not-yet-open popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoyalWorldView : IView
{
    UIButton m_BtnClose;
    UIButton m_btnRoyal;
    UIButton m_btnJiaoLianChang;
    UIButton m_btnTanSuo;
    UIButton m_btnBingFa;
    UIButton m_btnDuoBao;
    UIButton m_btnJunYingZhan;
    UIButton m_btnJunXie;
    UIButton m_btnTrain;
    UIRichGrid m_reportGrid;
    GameObject m_lblNothing;
    UIScrollView m_reportScrollView;
    /// <summary>
    /// Pooled record labels cloned from m_LogLblTemplate; normal logs fill the front indices and
    /// special logs follow them.
    /// </summary>
    private List<UILabel> m_LogLblList;
    private GameObject m_LogLblTemplate;

    /// <summary>
    /// These hold the manager's list objects, taken once in Init, so RefreshLog reads whatever
    /// those same lists contain when it runs.
    /// </summary>
    List<RoyalWorldLogObj> m_NormalLogList;
    List<RoyalWorldLogObj> m_SpecialLogList;
    

    protected override void Init()
    {
        base.Init();
        m_LogLblList = new List<UILabel>();
        m_Layer = UILayer.Layer1;
        m_BtnClose = GetChild<UIButton>("btnClose");
        m_btnRoyal = GetChild<UIButton>("btnContainer/UIGrid/1btnRoyal");
        m_btnJiaoLianChang = GetChild<UIButton>("btnContainer/UIGrid/2btnJiaoLianChang");
        m_btnTanSuo = GetChild<UIButton>("btnContainer/UIGrid/3btnTanSuo");
        m_btnBingFa = GetChild<UIButton>("btnContainer/UIGrid/5btnBingFa");
        m_btnDuoBao = GetChild<UIButton>("btnContainer/UIGrid/4btnDuoBao");
        m_btnJunYingZhan = GetChild<UIButton>("btnContainer/UIGrid/6btnJunYingZhan");
        m_btnJunXie = GetChild<UIButton>("btnContainer/UIGrid/7btnJunXie");
        m_btnTrain = GetChild<UIButton>("btnContainer/UIGrid/8btnTrain");

        m_reportGrid = GetChild<UIRichGrid>("RecordPanel/Scroll View/Grid");
        m_lblNothing = GetChild("RecordPanel/lblNothing");
        m_reportScrollView = GetChild<UIScrollView>("RecordPanel/Scroll View");
        m_LogLblTemplate = GetChild("RecordPanel/Scroll View/Grid/msgTemplate");
         
  
        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
        EventDelegate.Add(m_btnRoyal.onClick, OnClickBtnRoyal);
        EventDelegate.Add(m_btnJiaoLianChang.onClick, OnClickBtnJiaoLianChang);
        EventDelegate.Add(m_btnTanSuo.onClick, OnClickBtnTanSuo);
        EventDelegate.Add(m_btnBingFa.onClick, OnClickBtnBingFa);
        EventDelegate.Add(m_btnDuoBao.onClick, OnClickBtnDuoBao);
        // These three buttons share OnClickNoOpen and never open a view.
        EventDelegate.Add(m_btnJunYingZhan.onClick, OnClickNoOpen);
        EventDelegate.Add(m_btnJunXie.onClick, OnClickNoOpen);
        EventDelegate.Add(m_btnTrain.onClick, OnClickNoOpen);

        // Registers for the tip update that OnReceiveLogicEvent handles.
        AddLogicEventListener(LogicEventType.RoyalWorld_TipsUpdata);
        m_NormalLogList = GamePlayer.Instance.GetRoyalWorldManager().NormalLogList;
        m_SpecialLogList = GamePlayer.Instance.GetRoyalWorldManager().SpecialLogList;
    }



    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.RoyalWorld_TipsUpdata)
        {
            CheckTips();
            // After this view's tip markers are redone, the main UI is told to update its own
            // tips.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
        }
    }

    public override EscapeState OnEscape()
    {
        Hide();
        // Escape only hides the view and reports Hide.
        return EscapeState.Hide;
    }
    protected override void OnShow()
    {
        base.OnShow();
        // Lock state is set before tips, and CheckTips only touches buttons whose feature is open.
        CheckBtnFunctionOpen();
        CheckTips();
        // The music changes only if a different track is playing.
        AudioManager.Instance.PlayMusicIfDifferent("Music_JunYing");
        RefreshLog();
        
        
    }

    protected override void OnHide()
    {
        base.OnHide();
    }
    void RefreshLog()
    {
        // The three managers' check calls run before the list counts are read.
        GamePlayer.Instance.GetTrainManager().CheckReport();
        GamePlayer.Instance.GetDiscoveryManager().CheckCommonLog();
        GamePlayer.Instance.GetRoyalManager().CheckReport();
        int uiLogLenth = m_NormalLogList.Count;
        int BackUpLogLenth = m_SpecialLogList.Count;
        int totalLenth = uiLogLenth + BackUpLogLenth;

        // The empty-record label shows only when both lists are empty.
        m_lblNothing.SetActive(uiLogLenth + BackUpLogLenth <= 0);

        // Normal logs go to indices 0 to uiLogLenth-1, reusing pooled labels and cloning new ones
        // once the pool runs out.
        for (int i = 0; i < uiLogLenth; i++)
		{
			if (i < m_LogLblList.Count)
			{
				m_LogLblList[i].text = m_NormalLogList[i].m_Content;
				m_LogLblList[i].gameObject.SetActive(true);
			}
			else
			{
				var lbl = CloneTemplate(m_LogLblTemplate).GetComponent<UILabel>();
				lbl.text = m_NormalLogList[i].m_Content;
				lbl.gameObject.SetActive(true);
				m_LogLblList.Add(lbl);
			}
		}

        for (int i = 0; i < m_SpecialLogList.Count; i++)
        {
            // Special log i goes to index uiLogLenth + i, and this test checks whether that index
            // already exists in the pool. Example: a pool of 5 with 2 normal and 4 special logs
            // puts special 0 to 2 on indices 2 to 4, and special 3 is cloned and added as index 5.
            if (i < m_LogLblList.Count - uiLogLenth)
            {
                m_LogLblList[i + uiLogLenth].text = m_SpecialLogList[i].m_Content;
                m_LogLblList[i + uiLogLenth].gameObject.SetActive(true);
            }
            else
            {
                var lbl = CloneTemplate(m_LogLblTemplate).GetComponent<UILabel>();
                lbl.text = m_SpecialLogList[i].m_Content;
                lbl.gameObject.SetActive(true);
                m_LogLblList.Add(lbl);
            }
        }

        // Hides labels left over from an earlier, longer refresh.
        for (int i = totalLenth; i < m_LogLblList.Count; i++)
        {
            m_LogLblList[i].gameObject.SetActive(false);
        }

        // The grid is laid out and the scroll view reset first. Only when the content overflows
        // vertically is it dragged to the bottom end.
        m_reportGrid.Reposition();
        m_reportScrollView.ResetPosition();

        if (m_reportScrollView.shouldMoveVertically)
            m_reportScrollView.SetDragAmount(0f, 1f, false);
    }

    /// <summary>
    /// Shows or hides the button's "Sprite" child, which CheckTips uses as the tip marker.
    /// </summary>
    private void SetBtnState(GameObject go, bool isShow)
    {
        GameObject m_NewGo = UIHelper.GetChild(go, "Sprite");
        m_NewGo.SetActive(isShow);
    }
    /// <summary>
    /// Each of the five buttons counts as open only when the function manager and the version flag
    /// both allow it. Closed buttons show their Locked child and are tinted black.
    /// </summary>
    private void CheckBtnFunctionOpen()
    {
        Debuger.Log("CheckBtnFunctionOpen");
        bool b1 = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.GuanZhi) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_GuanZhi);
        UIHelper.GetChild(m_btnRoyal.gameObject, "Locked").gameObject.SetActive(!b1);
        if(b1)
        {
            UIHelper.SetButtonColor(m_btnRoyal, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnRoyal, Color.black);
            // The Locked sprite is set back to white after the button is tinted, so the lock icon
            // keeps its own color.
            UIHelper.GetChild<UISprite>(m_btnRoyal.gameObject, "Locked").color = Color.white;
        }

        bool b2 = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JiaoChang) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_JiaoChang);
        UIHelper.GetChild(m_btnJiaoLianChang.gameObject, "Locked").gameObject.SetActive(!b2);
        if(b2)
        {
            UIHelper.SetButtonColor(m_btnJiaoLianChang, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnJiaoLianChang, Color.black);
            UIHelper.GetChild<UISprite>(m_btnJiaoLianChang.gameObject, "Locked").color = Color.white;
        }

        bool b3 = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Snatch) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Snatch);
        UIHelper.GetChild(m_btnDuoBao.gameObject, "Locked").gameObject.SetActive(!b3);
        if(b3)
        {
            UIHelper.SetButtonColor(m_btnDuoBao, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnDuoBao, Color.black);
            UIHelper.GetChild<UISprite>(m_btnDuoBao.gameObject, "Locked").color = Color.white;
        }

        bool b4 = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.BingFa) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Bingfa);
        UIHelper.GetChild(m_btnBingFa.gameObject, "Locked").gameObject.SetActive(!b4);
        if (b4)
        {
            UIHelper.SetButtonColor(m_btnBingFa, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnBingFa, Color.black);
            UIHelper.GetChild<UISprite>(m_btnBingFa.gameObject, "Locked").color = Color.white;
        }

        bool b5 = GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Search) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Explore);
        UIHelper.GetChild(m_btnTanSuo.gameObject, "Locked").gameObject.SetActive(!b5);
        if (b5)
        {
            UIHelper.SetButtonColor(m_btnTanSuo, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnTanSuo, Color.black);
            UIHelper.GetChild<UISprite>(m_btnTanSuo.gameObject, "Locked").color = Color.white;
        }
    }

    /// <summary>
    /// Tip markers are set only for open features; a closed feature's marker is left as it was.
    /// </summary>
    private void CheckTips()
    {
        if(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JiaoChang) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_JiaoChang))
        {
            SetBtnState(m_btnJiaoLianChang.gameObject, GamePlayer.Instance.GetTrainManager().CheckCanOperate());
        }
        if(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.GuanZhi) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_GuanZhi))
        {
            SetBtnState(m_btnRoyal.gameObject, GamePlayer.Instance.GetRoyalManager().CheckHasEmptyPos());
        }
        if(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Snatch) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Snatch))
        {
            SetBtnState(m_btnDuoBao.gameObject, GamePlayer.Instance.GetSnatchManager().m_bIfHaveTip);
        }
        if(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Search) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Explore))
        {
            SetBtnState(m_btnTanSuo.gameObject, GamePlayer.Instance.GetDiscoveryManager().CheckCanOperate());
        }
        if(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.BingFa) && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Bingfa))
        {
            SetBtnState(m_btnBingFa.gameObject, GamePlayer.Instance.GetBingFaManager().m_IsShowTip);
        }
    }


    #region UI_Event
    private void OnClickBtnClose()
    {
        Hide();
    }
    private void OnClickBtnRoyal()
    {
        // Each feature click checks the version flag first and shows a generic not-open popup. It
        // then checks the function manager and shows a popup with the required level. Only after
        // both checks pass does it open the view.
        if(!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_GuanZhi))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if(!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.GuanZhi))
        {
            GUIManager.Instance.ShowPopView("UnlockRoyal", 
                DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.GuanZhi));
            return;
        }

        GUIManager.Instance.ShowView<RoyalView>();
    }

    private void OnClickBtnJiaoLianChang()
    {
        if(!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_JiaoChang))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if(!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JiaoChang))
        {
            // The training lock popup passes the hero-count limit instead of a level.
            GUIManager.Instance.ShowPopView("UnlockTrain",
                DataManager.Instance.FunctionOpenDescContainer.GetOpenHeroLimit(FUNCTION_ID.JiaoChang));
            return;
        }

        GUIManager.Instance.ShowView<TrainView>();
    }

    private void OnClickBtnDuoBao()
    {
        if(!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Snatch))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if(!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Snatch))
        {
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel",
                DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.Snatch));
            return;
        }

        GUIManager.Instance.ShowView<SnatchMainView>();
    }

    private void OnClickBtnBingFa()
    {
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Bingfa))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.BingFa))
        {
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel",
                DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.BingFa));
            return;
        }
        GUIManager.Instance.ShowView<BingFaView>();
        // The BingFa tip flag is cleared after its view opens; this button's marker only changes
        // on the next CheckTips.
        GamePlayer.Instance.GetBingFaManager().m_IsShowTip = false;
    }

    private void OnClickBtnTanSuo()
    {
        if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Explore))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Search))
        {
            GUIManager.Instance.ShowPopView("OpenOnSpecLevel",
                DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.Search));
            return;
        }

        GUIManager.Instance.ShowView<DiscoveryView>();
    }

    private void OnClickNoOpen()
    {
        // Used by the three buttons with no feature behind them.
        GUIManager.Instance.ShowPopView("OpenNextVersion");
    }

    #endregion
}
