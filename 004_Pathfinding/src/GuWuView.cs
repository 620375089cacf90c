/*
 * Shows the world boss inspire panel. It fills the description, cost, chance and owned-amount
 * labels, and shows either the Gold group or the TongQian group depending on the static IsYuanBao
 * flag. When the inspire button is pressed it sends the matching request. Init wires both buttons
 * to OnClick, which tells them apart by GameObject name. A World_Boss_Inspire event re-runs OnShow
 * to refresh everything, while World_Boss_InspireFailed only refreshes the owned Gold and Coin
 * amounts.
 */
using System;
using UnityEngine;

public class GuWuView : IView
{
    private UILabel CurrentLabelContent;
    private UILabel NextLabelContent;
    private GameObject GoldObj;
    private UILabel GoldNeedLabelContent;
    private UILabel GoldProbLabelContent;
    private UILabel GoldHaveLabelContent;
    private GameObject TongQianObj;
    private UILabel TongQianNeedLabelContent;
    private UILabel TongQianProbLabelContent;
    private UILabel TongQianHaveLabelContent;

    /// <summary>
    /// Static, so it must be set before the view is shown; it decides both which group OnShow
    /// activates and which request OnClick sends.
    /// </summary>
    public static bool IsYuanBao = false;//默认是铜钱

    protected override void Init()
    {
        m_Layer = UILayer.Layer2;
        m_IsStack = false;
        CurrentLabelContent = GetChild<UILabel>("CurrentLabelContent");
        NextLabelContent = GetChild<UILabel>("NextLabelContent");

        GoldObj = GetChild("Gold");
        GoldNeedLabelContent = GetChild<UILabel>("Gold/NeedLabelContent");
        GoldProbLabelContent = GetChild<UILabel>("Gold/ProbLabelContent");
        GoldHaveLabelContent = GetChild<UILabel>("Gold/HaveLabelContent");

        TongQianObj = GetChild("TongQian");
        TongQianNeedLabelContent = GetChild<UILabel>("TongQian/NeedLabelContent");
        TongQianProbLabelContent = GetChild<UILabel>("TongQian/ProbLabelContent");
        TongQianHaveLabelContent = GetChild<UILabel>("TongQian/HaveLabelContent");

        GameObject btnCancel = GetChild("btnCancel");
        // Both buttons share one handler, so renaming either GameObject breaks the name check in
        // OnClick.
        UIEventListener.Get(btnCancel).onClick += OnClick;
        GameObject btnInspire = GetChild("btnInspire");
        UIEventListener.Get(btnInspire).onClick += OnClick;
        AddLogicEventListener(LogicEventType.World_Boss_Inspire);
        AddLogicEventListener(LogicEventType.World_Boss_InspireFailed);
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.World_Boss_Inspire)
        {
            OnShow();
        }
        else if (package.EventType == LogicEventType.World_Boss_InspireFailed)
        {
            GoldHaveLabelContent.text = GamePlayer.Instance.Gold.ToString();
            TongQianHaveLabelContent.text = GamePlayer.Instance.Coin.ToString();
        }
    }

    protected override void OnShow()
    {
        // Looks up the description for the current worshipLv here and for worshipLv + 1 below; a
        // missing entry shows "-" instead.
        SkillDesc curData = DataManager.Instance.SkillDescContainer.GetData(13, GamePlayer.Instance.GetWorldBossManager().worshipLv);
        if (curData != null)
        {
            // The data stores line breaks as a literal backslash-n, which is replaced with a real
            // newline.
            CurrentLabelContent.text = curData.m_strDesc.Replace("\\n", "\n");
        }
        else
        {
            CurrentLabelContent.text = "-";
        }
        SkillDesc nextData = DataManager.Instance.SkillDescContainer.GetData(13, GamePlayer.Instance.GetWorldBossManager().worshipLv + 1);
        if (nextData != null)
        {
            NextLabelContent.text = nextData.m_strDesc.Replace("\\n", "\n");
        }
        else
        {
            NextLabelContent.text = "-";
        }

        //元宝鼓舞
        GoldNeedLabelContent.text = VersionDifferenceConstantManager.Instance.GetWorldBossInspireCost().ToString();
        // The rate is printed with a percent sign, so a rate of 30 shows as "30%".
        GoldProbLabelContent.text = string.Format("{0}%", CommonDefine.WorldBossDefine.m_GoldInspreRate);
        GoldHaveLabelContent.text = GamePlayer.Instance.Gold.ToString();

        //铜钱鼓舞
        TongQianNeedLabelContent.text = CommonDefine.WorldBossDefine.m_CoinInspireCost.ToString();
        TongQianProbLabelContent.text = string.Format("{0}%", CommonDefine.WorldBossDefine.m_CoinInspireRate);
        TongQianHaveLabelContent.text = GamePlayer.Instance.Coin.ToString();

        if (IsYuanBao)
        {
            GoldObj.SetActive(true);
            TongQianObj.SetActive(false);
        }
        else
        {
            GoldObj.SetActive(false);
            TongQianObj.SetActive(true);
        }
    }

    public void OnClick(GameObject go)
    {
        if (go.name == "btnCancel")
        {
            Hide();
        }
        else if (go.name == "btnInspire")
        {
            if (IsYuanBao)
            {
                // When the TipShowCostGold switch is open, the player first confirms the cost in a
                // ConsumeGold popup, with EnsureGoldCost as the confirm callback; otherwise the
                // request goes out at once.
                if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold) == true)
                {
                    GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, null, new object[] { VersionDifferenceConstantManager.Instance.GetWorldBossInspireCost() });
                }
                else
                {
                    EnsureGoldCost();
                }
            }
            else
            {
                // The TongQian path sends argument 1 with no confirmation; the Gold path sends 2
                // from EnsureGoldCost.
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBossInspire(1);
            }
        }
    }

    /// <summary>
    /// Takes params object[] so it can be handed to ShowPopView as a callback and also be called
    /// with no arguments.
    /// </summary>
    private void EnsureGoldCost(params object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBossInspire(2);
    }

}
