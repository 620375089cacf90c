/*
 * Runs the popup for opening a gift-box event with coins or gold. Show takes the clicked event
 * card, reads its config costs and hides any currency row whose cost is zero. It also fills pooled
 * award icons from the config award list. Each currency button checks the player's balance against
 * the card's config cost, then sends an open-box request with the event's distId and id and hides
 * the popup. The gold path may first pass through a spend confirmation. Clicking the panel root or
 * its mask closes it.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

public class DiscoveryOpenGift {
    //对象
    public GameObject m_GameObject;
    //遮罩
    GameObject m_Mask;
    //金币选择按钮 
    UIButton m_BtnCoin;
    //钻石选择按钮
    UIButton m_BtnGold;
    //奖品
    UIGrid m_PrizeGrid;
    GameObject m_PrizeTemplate;
    //金币消耗
    UILabel m_LblCoinCost;
    //钻石消耗
    UILabel m_LblGoldCost;

    RandomeventDesc m_BaseData;
    DiscoveryEventObject m_DiscoveryEvent;

    List<ItemIcon> m_AwardList;
    GameObject m_GbCoin;
    GameObject m_GbGold;
    /// <summary>
    /// The root and the mask both get the same click handler, so a click anywhere not caught by a
    /// button closes the popup.
    /// </summary>
    public DiscoveryOpenGift(GameObject go) {
        m_GameObject = go;
        m_AwardList = new List<ItemIcon>();
        UIEventListener.Get(go).onClick = OnClickMask;


        m_PrizeTemplate = UIHelper.GetChild(go, "prizeGrid/prizeTemplate");

        m_PrizeGrid = UIHelper.GetChild<UIGrid>(go, "prizeGrid");
        m_BtnCoin = UIHelper.GetChild<UIButton>(go, "Grid/btnCoin");
        m_BtnGold = UIHelper.GetChild<UIButton>(go, "Grid/btnGold");
        m_LblCoinCost = UIHelper.GetChild<UILabel>(go, "spCoin/lblNum");
        m_LblGoldCost = UIHelper.GetChild<UILabel>(go, "spGold/lblNum");

        EventDelegate.Add(m_BtnCoin.onClick, OnClickMoneyOpen);
        EventDelegate.Add(m_BtnGold.onClick, OnClickGoldOpen);
        m_Mask = UIHelper.GetChild(go, "mask");
        m_GbCoin = UIHelper.GetChild(go, "spCoin");
        m_GbGold = UIHelper.GetChild(go, "spGold");
        UIEventListener.Get(m_Mask).onClick = OnClickMask;
    }

    public void Show(DiscoveryEventObject obj) {
        m_GameObject.SetActive(true);
        m_DiscoveryEvent = obj;
        // The config row is fetched again by the card's config id. The buy handlers compare
        // against the card's own row for the same id.
        m_BaseData = DataManager.Instance.RandomeventDescContainer.GetData(obj.m_BaseData.m_id);
        if (m_BaseData.m_money == 0) {
            m_GbCoin.SetActive(false);
        } else {
            m_GbCoin.SetActive(true);
            m_LblCoinCost.text = m_BaseData.m_money.ToString();
        }
        if (m_BaseData.m_gold == 0) {
            m_GbGold.SetActive(false);

        } else {
            m_GbGold.SetActive(true);
            m_LblGoldCost.text = m_BaseData.m_gold.ToString();
        }
        var awards = m_BaseData.m_award;

        // Award icons are pooled by index like the event cards. Example: 4 pooled icons and 2
        // awards refresh icons 0 and 1 and hide icons 2 and 3.
        for (int i = 0; i < awards.Length; i++) {
            ItemIcon icon ;
            if (i < m_AwardList.Count) {
                icon = m_AwardList[i];
                icon.RefreshIcon(awards[i]);
                icon.Show();
            } else {
                icon = new ItemIcon(UIHelper.CloneTemplate(m_PrizeTemplate));    
                icon.RefreshIcon(awards[i]);
                icon.Show();
                m_AwardList.Add(icon);
            }
            // The amount label is forced on for every award shown, whatever state the icon had
            // before.
            icon.lblNum.gameObject.SetActive(true);

        }

        for (int i = awards.Length; i < m_AwardList.Count; i++) {
            m_AwardList[i].Hide();
        }

        m_PrizeGrid.Reposition();
    }


    public void Hide() {
        m_GameObject.SetActive(false);
    }

    private void OnClickMask(GameObject go) {
        Hide();
    }

    private void OnClickMoneyOpen() {
        // The balance is checked before any request is sent. A shortfall only shows a popup and
        // keeps the panel open.
        if (GamePlayer.Instance.Coin >= m_DiscoveryEvent.m_BaseData.m_money) {
            ExploreEventBoxData data = new ExploreEventBoxData();
            data.distId = m_DiscoveryEvent.m_ServerData.distId;
            data.eventId = m_DiscoveryEvent.m_ServerData.id;
            data.consumeType = 3;
            GamePlayer.Instance.GetDiscoveryManager().OnReqOpenDiscoveryBox(data);
            Hide();
        } else {
            GUIManager.Instance.ShowPopView("NoEnoughCoin");
        }
    }

    private void OnClickGoldOpen() {
        if (GamePlayer.Instance.Gold >= m_DiscoveryEvent.m_BaseData.m_gold) {
            // A version switch decides whether a gold confirmation with the cost is shown first or
            // the spend goes straight to EnsureGoldCost.
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold)) {
                GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething",
              EnsureGoldCost, null, m_DiscoveryEvent.m_BaseData.m_gold);
            }
            else {
                EnsureGoldCost(null);
            }
        } else {
            GUIManager.Instance.ShowPopView("NoGold");
        }
    }

    /// <summary>
    /// Runs as the confirmation callback or directly. The gold balance was already checked in
    /// OnClickGoldOpen, and the request differs from the coin path only in its consumeType.
    /// </summary>
    private void EnsureGoldCost(params object[] args) {
        ExploreEventBoxData data = new ExploreEventBoxData();
        data.distId = m_DiscoveryEvent.m_ServerData.distId;
        data.eventId = m_DiscoveryEvent.m_ServerData.id;
        data.consumeType = 4;
        GamePlayer.Instance.GetDiscoveryManager().OnReqOpenDiscoveryBox(data);
        Hide();
    }
}
