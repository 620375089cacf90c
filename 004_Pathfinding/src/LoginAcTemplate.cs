/*
 * Drives one login-popup template inside LoginOpActivityView. Show and Hide toggle its root
 * object, and UpdateAwardList fills a grid of item icons from an award. The recharge button either
 * claims the current award or opens the recharge view. The claim decision and the ids sent come
 * from public fields that the owning view sets in PopOpActivity.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginAcTemplate : BaseLoginAc
{

    GameObject m_ObjItemTemplate;
    UIGrid m_GridItem;

    LoginOpActivityView m_View;
    GameObject m_GameObject;

    List<ItemIcon> m_ItemList = new List<ItemIcon>();

    public LoginAcTemplate(GameObject go,LoginOpActivityView view,OP_TEMPLATE type)
    {
        m_View = view;
        m_GameObject = go;
        // The ItemIcon child is the source that new award icons are cloned from.
        m_ObjItemTemplate = UIHelper.GetChild(go, "GridAward/ItemIcon");
        m_GridItem = UIHelper.GetChild<UIGrid>(go, "GridAward");

        UIButton btnReacharge = UIHelper.GetChild<UIButton>(go, "BtnRecharge");
        EventDelegate.Add(btnReacharge.onClick, OnBtnRechargeClick);

        m_Type = type;
    }
    public override void Show()
    {
        m_GameObject.SetActive(true);
    }
    public override void Hide()
    {
        m_GameObject.SetActive(false);
    }

    void OnBtnRechargeClick()
    {
        // The view sets m_CurPopOpCanGet to false when the award state is 0; the button then opens
        // RechargeView instead of sending a claim request.
        if (m_View.m_CurPopOpCanGet)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqGetOpAward(m_View.m_CurPopOpActivityId, m_View.m_CurPopOpActivityAwardId);
        }
        else
        {
            GUIManager.Instance.ShowView<RechargeView>();
        }
    }

    public void UpdateAwardList(OpActivityAward opAward)
    {
        // Every icon is hidden first, so icons from a longer previous award list do not linger.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].Hide();
        }

        if (opAward.BaseData.awardList != null)
        {
            for (int i = 0; i < opAward.BaseData.awardList.Count; i++)
            {
                // Icons are created lazily and kept. The list only grows, so a later, shorter
                // award reuses the first icons and leaves the rest hidden.
                if (i >= m_ItemList.Count)
                {
                    GameObject obj = UIHelper.CloneTemplate(m_ObjItemTemplate);
                    obj.name = i.ToString();
                    ItemIcon icon = new ItemIcon(obj);
                    m_ItemList.Add(icon);
                }

                m_ItemList[i].RefreshIcon(opAward.BaseData.awardList[i].type, opAward.BaseData.awardList[i].tempID, opAward.BaseData.awardList[i].num, (UIEventListener.VoidDelegate)null);
                m_ItemList[i].Show();
            }
        }

        m_GridItem.Reposition();
    }
}
