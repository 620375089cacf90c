/*
 * Drives the equipment enhancement panel. The constructor finds child widgets by path and wires
 * three buttons. UpdateData fills the icons, the current and next value of each attribute, the
 * next level's coin cost and the button tint from a given Equip. The click handlers check player
 * level and coin before asking PlayerNetLogic to enhance the stored equip. UpdateData must run
 * before any click, because the handlers read m_curEquip and m_curOwnerUid, which it sets. The
 * effect object is registered for replay once at setup and is then shown or hidden by
 * ShowLevelUpEffect and HideLevelEffect.
 */
using UnityEngine;
using System.Collections.Generic;

public class WgtEquipLevelUp {
    private GameObject m_objWgt;

    private GameObject m_wgtEquipLevelUp;

    private UILabel m_lblEquipLevelUpCost;
    private UIButton m_btnLevelUp;
    private UIButton m_btnLevelUpMax;
    private UIButton m_btnLevelSub;

    /// <summary>
    /// Three rows of attribute labels, filled in order by UpdateData; rows it does not use are
    /// blanked.
    /// </summary>
    private UILabel[] m_lblEquipBasicAttrTitle = new UILabel[3];
    private UILabel[] m_lblEquipBasicAttr = new UILabel[3];
    private UILabel[] m_lblEquipAdvancedAttr = new UILabel[3];

    private UISprite m_sprIntensifyEquip;
    private UISprite m_sprIntensifyEffect;
    private UISprite m_sprIntensifyRank;
    private UILabel m_lblIntensifyLevel;

    private GameObject m_objEffect;

    private Equip m_curEquip;
    /// <summary>
    /// Owner uid copied from the equip when UpdateData runs and sent with each enhancement request.
    /// </summary>
    private long m_curOwnerUid;

    public WgtEquipLevelUp(GameObject obj, EquipIntensify view) {
        m_objWgt = obj;
        WidgetInit();
    }

    private void WidgetInit() {
        for (int i = 0; i < 3; ++i) {
            // Row names use 1-based suffixes, so index 0 maps to Lbl_BasicAttr_1 and
            // Lbl_BasicAttr_1_Title.
            m_lblEquipBasicAttrTitle[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_BasicAttr_" + (i + 1) + "_Title");
            m_lblEquipBasicAttr[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_BasicAttr_" + (i + 1));
        }
        m_lblEquipAdvancedAttr[0] = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_AdvancedAttr_1");
        m_lblEquipAdvancedAttr[1] = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_AdvancedAttr_2");
        m_lblEquipAdvancedAttr[2] = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_AdvancedAttr_3");

        m_lblEquipLevelUpCost = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_LevelUpCost");
        m_btnLevelUp = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_LevelUp");
        EventDelegate.Add(m_btnLevelUp.onClick, new EventDelegate.Callback(OnBtnLevelUpClick));
        m_btnLevelUpMax = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_LevelUpMax");
        EventDelegate.Add(m_btnLevelUpMax.onClick, new EventDelegate.Callback(OnBtnLevelUpMaxClick));
        m_btnLevelSub = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_LevelSub");
        EventDelegate.Add(m_btnLevelSub.onClick, new EventDelegate.Callback(OnBtnLevelSubClick));

        m_sprIntensifyEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Equipment_Image/Spr_Equipment");
        m_sprIntensifyEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Equipment_Image/Spr_Equipment/sprEffect");
        m_sprIntensifyRank = UIHelper.GetChild<UISprite>(m_objWgt, "Equipment_Image/Spr_Equipment/Spr_EquipmentRank");
        m_lblIntensifyLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Equipment_Image/Lbl_IntenLv");
        m_objEffect = UIHelper.GetChild(m_objWgt, "Equipment_Image/effect_zhuangbeiqianghua");
        // Registered for replay here so that ShowLevelUpEffect can run the same effect again each
        // time it is called.
        NsEffectManager.SetReplayEffect(m_objEffect);
    }

    public void UpdateData(Equip _specEquip) {
        m_curEquip = _specEquip;
        m_curOwnerUid = m_curEquip.OwnerUid;
        int nCount = 0;

        UIHelper.SetEquipIcon(m_sprIntensifyEquip, _specEquip.BaseData.m_resCode);
        UIHelper.SetItemEffect(m_sprIntensifyEffect, _specEquip.BaseData.m_color);
        m_sprIntensifyRank.spriteName = UIHelper.GetQualityIcon(_specEquip.BaseData.m_color);
        // Level 0 shows no badge; level 5 shows "+5".
        if (_specEquip.IntenLv != 0) {
            m_lblIntensifyLevel.text = string.Format("+{0}", _specEquip.IntenLv);
        } else {
            m_lblIntensifyLevel.text = string.Empty;
        }
        // nCount tracks i, so the values for entry i go to row i. With three rows of labels,
        // CurAttrList is expected to hold at most three entries, and NextAttrList at least as many
        // as CurAttrList.
        for (int i = 0; i < _specEquip.CurAttrList.Count; ++i) {
            m_lblEquipBasicAttrTitle[nCount].text = UIHelper.GetReplaceText(_specEquip.CurAttrList[i].m_AttrName) + "：";
            // The current value goes through GetAttrTypeValue before it is cut to int, while the
            // next value on the following line is cut to int as it is.
            m_lblEquipBasicAttr[nCount].text = ((int)UIHelper.GetAttrTypeValue(_specEquip.CurAttrList[i].m_AttrName, _specEquip.CurAttrList[i].m_AttrValue)).ToString();
            m_lblEquipAdvancedAttr[nCount].text = ((int)_specEquip.NextAttrList[i].m_AttrValue).ToString();
            nCount++;
        }

        // Clears text left by a previous equip; with two attributes only index 2 is cleared.
        for (int i = nCount; i < 3; ++i) {
            m_lblEquipBasicAttrTitle[i].text = string.Empty;
            m_lblEquipBasicAttr[i].text = string.Empty;
            m_lblEquipAdvancedAttr[i].text = string.Empty;
        }

        // The cost is looked up at the current level, which is the price of the next single step.
        int nCost = UIHelper.GetEquipLevelUpCost(_specEquip.IntenLv);
        m_lblEquipLevelUpCost.text = nCost.ToString();
        // The coin icon's anchors are refreshed so it follows the new width of the cost text.
        UISprite sprCoin = UIHelper.GetChild<UISprite>(m_lblEquipLevelUpCost.gameObject, "Sprite");
        sprCoin.UpdateAnchors();
        // Enhancement level is capped by player level. Both buttons are tinted white while below
        // the cap and black at or above it. The click handlers repeat this check rather than
        // relying on the tint.
        if (m_curEquip.IntenLv < GamePlayer.Instance.Lv) {
            UIHelper.SetButtonColor(m_btnLevelUp, Color.white);
            UIHelper.SetButtonColor(m_btnLevelUpMax, Color.white);
        } else {
            UIHelper.SetButtonColor(m_btnLevelUp, Color.black);
            UIHelper.SetButtonColor(m_btnLevelUpMax, Color.black);
        }
    }

    public void ShowLevelUpEffect() {
        m_objEffect.SetActive(true);
        NsEffectManager.RunReplayEffect(m_objEffect, true);
    }

    public void HideLevelEffect() {
        m_objEffect.SetActive(false);
    }

    /// <summary>
    /// Checks the level cap first and then the coin for one step. Only when both pass is a request
    /// sent, with auto-buy 0 and a list holding just this equip's uid.
    /// </summary>
    private void OnBtnLevelUpClick() {
        if (m_curEquip.IntenLv < GamePlayer.Instance.Lv) {
            if (GamePlayer.Instance.Coin >= UIHelper.GetEquipLevelUpCost(m_curEquip.IntenLv)) {
                int nAutoBuy = 0;
                List<long> cUidList = new List<long>();
                cUidList.Add(m_curEquip.Uid);
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipIntensify(m_curEquip.Uid, m_curOwnerUid, nAutoBuy, cUidList);
            } else {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
        } else {
            GUIManager.Instance.ShowPopView("LvReachChapterLimit");
        }
    }

    private void OnBtnLevelSubClick() {
        GUIManager.Instance.ShowPopView("TemporarilyNoOpen");
    }

    /// <summary>
    /// The guide event is sent before any check, so it fires even when a popup below reports a
    /// failure.
    /// </summary>
    private void OnBtnLevelUpMaxClick() {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "BagEquiptIndetify");
        int nHighLv = GamePlayer.Instance.Lv;
        int nTmpCost = 0;
        int nCost = 0;
        // Sums the costs for levels IntenLv up to player Lv - 1, adding a level only if the
        // running total stays within the coin balance; a level that does not fit is skipped and
        // the loop goes on. Example: IntenLv 3, Lv 6, costs 100, 200 and 300, coin 350: 100 and
        // 200 are added, 300 is not, so nTmpCost is 300.
        for (int i = m_curEquip.IntenLv; i < nHighLv; ++i) {
            nCost = UIHelper.GetEquipLevelUpCost(i);
            if (nTmpCost + nCost <= GamePlayer.Instance.Coin) {
                nTmpCost = nTmpCost + nCost;
            }
        }
        object[] objArg = new object[1];
        objArg[0] = nTmpCost;
        CommonObjectDelegate cbFunc = new CommonObjectDelegate(ConfirmLevelUpMax);
        // The confirm popup gets nTmpCost for display and objArg for the callback. It opens only
        // below the cap and when at least one step is affordable.
        if (m_curEquip.IntenLv < nHighLv) {
            if (GamePlayer.Instance.Coin >= UIHelper.GetEquipLevelUpCost(m_curEquip.IntenLv)) {
                GUIManager.Instance.ShowPopView("CostSomeMoneyToLevelMax", cbFunc, objArg, nTmpCost);
            } else {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
        } else {
            GUIManager.Instance.ShowPopView("LvCannotHigherThanPlayer");
        }
    }

    /// <summary>
    /// The args from the popup are not read; this request matches the single-step one except that
    /// auto-buy is 1.
    /// </summary>
    private void ConfirmLevelUpMax(params object[] args) {
        int nAutoBuy = 1;
        List<long> cUidList = new List<long>();
        cUidList.Add(m_curEquip.Uid);
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipIntensify(m_curEquip.Uid, m_curOwnerUid, nAutoBuy, cUidList);
    }
}
