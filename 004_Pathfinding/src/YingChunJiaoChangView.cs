using UnityEngine;
using netData;

/// <summary>
/// 迎春校场 (festival drill): opened from the festival button of the main UI. On show it asks the
/// server for the drill (festivalDrill); the reply (cbFestivalDrill, key = drill level id, value =
/// fights left) arrives as the YingChunJiaoChang event. The fight button starts the drill battle
/// (fdFight) while fights are left.
/// </summary>
public class YingChunJiaoChangView : IView
{
    #region NGUI UI
    private UILabel m_LblDesc;
    private UILabel m_LblLevel;
    private UILabel m_LblTimes;
    private UIButton m_BtnFight;
    #endregion

    private int m_LevelId;
    private int m_LeftTimes;

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer1;

        m_LblDesc = GetChild<UILabel>("lblDesc");
        m_LblLevel = GetChild<UILabel>("lblLevel");
        m_LblTimes = GetChild<UILabel>("lblTimes");
        m_BtnFight = GetChild<UIButton>("btnFight");
        EventDelegate.Add(m_BtnFight.onClick, OnClickFight);
        EventDelegate.Add(GetChild<UIButton>("btnClose").onClick, OnClickClose);

        m_LblDesc.text = UIHelper.GetReplaceText("JiaoChangDesc");
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.YingChunJiaoChang);
        // Nothing can be fought until the server has answered.
        m_LevelId = 0;
        m_LeftTimes = 0;
        Refresh();
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqFdData();
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.YingChunJiaoChang);
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.YingChunJiaoChang)
        {
            DoubleIntData data = package.EventObject[0] as DoubleIntData;
            if (data != null)
            {
                m_LevelId = data.key;
                m_LeftTimes = data.value;
                Refresh();
            }
        }
    }

    private void Refresh()
    {
        LevelDesc levelDesc = m_LevelId != 0 ? DataManager.Instance.LevelDescContainer.GetData(m_LevelId) : null;
        m_LblLevel.text = levelDesc != null ? levelDesc.m_name : string.Empty;
        m_LblTimes.text = m_LeftTimes.ToString();
        m_BtnFight.isEnabled = m_LevelId != 0 && m_LeftTimes > 0;
    }

    private void OnClickFight()
    {
        if (m_LevelId == 0 || m_LeftTimes <= 0)
        {
            GUIManager.Instance.ShowFloatView("NoFightTimes");
            return;
        }
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OnStartFdFight(m_LevelId);
    }

    private void OnClickClose()
    {
        Hide();
    }
}
