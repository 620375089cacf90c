/*
 * Drives the six equipment slots of a hero detail panel, plus three bulk-action buttons for
 * upgrading, wearing and exchanging equipment. The constructor finds each slot sprite, wraps it in
 * a SpecEquipItem and wires click handlers, then prepares fade and slide tweens used by the IView
 * show and hide calls. UpdateWgt is the entry point per hero. It always refreshes slot art through
 * UpdateInfo and then either enables every slot or, when the flag is true, leaves only slots
 * holding EquipTempData clickable for tips. Slot list index i always stands for equipment kind i +
 * 1, the same numbering that GetButtonIndex returns from a slot's object name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroEquipWgt : IView
{
    /// <summary>
    /// Indexed 0 to 5 in the slot order set up in InitWgt, which matches the positions 1 to 6
    /// returned by GetButtonIndex minus one.
    /// </summary>
    private UISprite[] m_sprHeroEquipment = new UISprite[6];
    private UIButton[] m_btnHeroEquipment = new UIButton[6];
    private GameObject m_objWgt;
    private HeroInfo m_parent;
    private UIButton m_btnAllEquipLevelUp;
    private UIButton m_btnAllEquipWear;
    private UIButton m_btnAllEquipExchange;
    private Hero m_SpecHero;
    private Equip m_SpecEquip;
    private EquipManager m_EquipManager;
    private List<SpecEquipItem> m_EquipList = new List<SpecEquipItem>();
    /// <summary>
    /// Set back to -1 by UpdateEquipList; nothing else in this class reads it.
    /// </summary>
    public int m_CurBtnClickIndex = -1;

    private bool _isShow = false;
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;
    private Vector3 m_Pos_Origin;
    private Vector3 m_Pos_Change;
    /// <summary>
    /// Becomes true after the first TweenHide, so the slide start point is re-read from the live
    /// transform only once.
    /// </summary>
    private bool m_bSetPos = false;

    /// <summary>
    /// InitWgt must run before the EquipManager lookup only because neither depends on the other;
    /// UpdateWgt must be called before any slot click, since click handlers read m_SpecHero.
    /// </summary>
    public HeroEquipWgt(GameObject obj, HeroInfo parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        InitWgt();
        AddTweenComponent(m_objWgt.transform);
        m_EquipManager = GamePlayer.Instance.GetEquipManager();
    }

    private void InitWgt()
    {
        // The order of these paths fixes the slot numbering: weapon is kind 1, head 2, armor 3,
        // ring 4, trouser 5, shoes 6.
        m_sprHeroEquipment[0] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Weapon");
        m_sprHeroEquipment[1] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Head");
        m_sprHeroEquipment[2] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Armor");
        m_sprHeroEquipment[3] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Ring");
        m_sprHeroEquipment[4] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Trouser");
        m_sprHeroEquipment[5] = UIHelper.GetChild<UISprite>(m_objWgt, "Grid/Equipment_Shoes");

        for (int i = 0; i < 6; i++)
        {
            // Each slot sprite must carry a UIButton component, or this line throws on null.
            m_btnHeroEquipment[i] = m_sprHeroEquipment[i].gameObject.GetComponent<UIButton>();
            UIEventListener.Get(m_btnHeroEquipment[i].gameObject).onClick = OnShowEquipmentClick;
            // m_EquipList is appended in slot order, so m_EquipList[kind - 1] addresses the slot
            // of that kind.
            SpecEquipItem item = new SpecEquipItem(m_sprHeroEquipment[i].gameObject);
            m_EquipList.Add(item);
        }

        m_btnAllEquipLevelUp = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_LevelUpAll");
        EventDelegate.Add(m_btnAllEquipLevelUp.onClick, OnBtnAllEquipLevelUp);
        m_btnAllEquipWear = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_WearAll");
        EventDelegate.Add(m_btnAllEquipWear.onClick, OnBtnAllEquipWear);
        m_btnAllEquipExchange = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_ExchangeAll");
        EventDelegate.Add(m_btnAllEquipExchange.onClick, OnBtnAllEquipExchangeClick);
    }

    /// <summary>
    /// Hiding plays both tweens forward: alpha goes from 1 to 0.01 and the widget slides 300 units
    /// right over 0.5 seconds. Showing plays them in reverse.
    /// </summary>
    private void AddTweenComponent(Transform transform)
    {
        m_Pos_Origin = transform.localPosition;
        // Z is forced to 0 rather than kept from the origin, so a widget placed at a nonzero depth
        // moves to z 0 while tweening.
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 300f, m_Pos_Origin.y, 0);

        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        // Existing tween components are reused, and only newly added ones get EaseOut, so easing
        // set up elsewhere on the object is kept.
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        m_TweenAlpha.enabled = false;

        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;

        m_TweenAlpha.from = 1;
        m_TweenAlpha.to = 0.01f;
        m_TweenAlpha.duration = 0.5f;
    }

    #region IView接口

    /// <summary>
    /// The _isShow guard makes repeated Hide or Show calls no-ops, so a tween is never restarted
    /// while the state is unchanged.
    /// </summary>
    public void HideView()
    {
        if (_isShow)
        {
            _isShow = false;
            TweenHide();
        }
    }

    public void ShowView()
    {
        if (!_isShow)
        {
            TweenShow();
            _isShow = true;
        }
    }

    /// <summary>
    /// Unlike ShowView, this snaps straight to the shown state with no animation: resetting both
    /// tweens puts alpha at 1 and position at the origin.
    /// </summary>
    public void RefreshView()
    {
        if (!_isShow)
        {
            _isShow = true;
            m_TweenAlpha.ResetToBeginning();
            m_TweenPosition.ResetToBeginning();

            ShowWgt();
        }
    }

    private void TweenShow()
    {
        // The object is activated before the reverse tween starts, so the fade-in is visible; the
        // finish callback activates it again once the fade ends.
        ShowWgt();

        m_TweenAlpha.SetOnFinished(ShowWgt);

        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void TweenHide()
    {
        if (!m_bSetPos)
        {
            // The origin is captured here, not only in the constructor, because layout may have
            // moved the widget after construction. After the first hide it stays fixed.
            m_Pos_Origin = m_objWgt.transform.localPosition;
            m_Pos_Change = new Vector3(m_Pos_Origin.x + 300f, m_Pos_Origin.y, 0);
            m_TweenPosition.from = m_Pos_Origin;
            m_TweenPosition.to = m_Pos_Change;
            m_TweenPosition.duration = 0.5f;

            m_bSetPos = true;
        }

        // HideWgt is empty, so after fading the object stays active at alpha 0.01 and shifted 300
        // units, not deactivated.
        m_TweenAlpha.SetOnFinished(HideWgt);

        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    private void ShowWgt()
    {
        m_objWgt.SetActive(true);
    }

    private void HideWgt()
    {
    }

    #endregion

    #region 功能函数

    /// <summary>
    /// The wear-all button is shown first and then hidden again in the flagged branch, so in the
    /// unflagged branch it always ends visible. UpdateInfo already set the other two buttons
    /// through UpdateButtonState.
    /// </summary>
    public void UpdateWgt(Hero specHero, bool ifReqvByOther)
    {
        m_SpecHero = specHero;
        m_btnAllEquipWear.gameObject.SetActive(true);
        UpdateInfo(ifReqvByOther, specHero);
        if (ifReqvByOther)
        {
            DisableEmptyEquipmentBox(specHero);
            m_btnAllEquipLevelUp.gameObject.SetActive(false);
            m_btnAllEquipWear.gameObject.SetActive(false);
            m_btnAllEquipExchange.gameObject.SetActive(false);
        }
        else
        {
            EnableEquipmentButton();
        }
    }

    /// <summary>
    /// Each slot first gets an empty-state style and is then overdrawn with worn equipment. Keys of
    /// the hero's equip dictionaries must be 1 to 6, since they index m_EquipList directly.
    /// </summary>
    public void UpdateInfo(bool _ifRequByOtherView, Hero specHero)
    {
        m_SpecHero = specHero;
        for (int i = 0; i < 0 + 6; i++)
        {
            m_EquipList[i].Reset();
            if (_ifRequByOtherView)
            {
                // In the flagged mode no owned-equipment scan is done; empty slots are simply
                // hidden.
                m_EquipList[i].HideEmpty();
            }
            else
            {
                int totalNum = 0;
                int freeNum = 0;
                foreach (var T in m_EquipManager.EquipDic)
                {
                    // An item qualifies for slot i when its kind is i + 1 and the hero's level
                    // meets its required level. It is then counted once per m_reqArmy entry that
                    // matches the hero's army type or is 0, meaning any army.
                    if (T.Value.BaseData.m_kind == (i + 1) && m_SpecHero.Level >= T.Value.BaseData.m_reqLv)
                    {
                        for (int i2 = 0; i2 < T.Value.BaseData.m_reqArmy.Length; i2++)
                        {
                            if (m_SpecHero.BaseData.m_armyType == T.Value.BaseData.m_reqArmy[i2] || T.Value.BaseData.m_reqArmy[i2] == 0)
                            {
                                totalNum = totalNum + 1;
                                if (T.Value.OwnerUid == 0)
                                {
                                    ++freeNum;
                                }
                            }
                        }
                    }
                }

                // Example: two qualifying items, one with OwnerUid 0, give totalNum 2 and freeNum
                // 1, so the slot is green. With both owned it shows the wear style, and with none
                // qualifying it shows grey.
                if (totalNum > 0)
                {
                    if (freeNum > 0)
                    {
                        m_EquipList[i].ShowGreenEmpty();
                    }
                    else
                    {
                        m_EquipList[i].ShowWearEmpty();
                    }
                }
                else
                {
                    m_EquipList[i].ShowGreyEmpty();
                }
            }
        }

        #region 已装备位置

        foreach (var T in m_SpecHero.EquipBaseData)
        {
            // A base id of 0 marks an empty slot and keeps the empty-state style chosen above.
            if (T.Value != 0)
            {
                m_EquipList[T.Key - 1].UpdateImage(T.Value);
            }
        }

        if (_ifRequByOtherView)
        {
            // When temp data is present it supplies full Equip objects for the slots; otherwise
            // base ids are drawn again, including zeros this time.
            if (specHero.EquipTempData != null)
            {

                foreach (var T in specHero.EquipTempData)
                {
                    m_EquipList[T.Key - 1].UpdateOtherEquip(T.Value);
                }
            }
            else
            {
                foreach (var T in specHero.EquipBaseData)
                {
                    m_EquipList[T.Key - 1].UpdateImage(T.Value);
                }
            }
        }
        else
        {
            foreach (var T in m_SpecHero.EquipData)
            {
                // Only ids the EquipManager still holds get full data, so a slot whose item is
                // missing keeps just its base image.
                if (m_EquipManager.IsExistEquip(T.Value))
                {
                    Equip equip = m_EquipManager.GetEquip(m_SpecHero.EquipData[T.Key]);
                    m_EquipList[T.Key - 1].UpdateData(equip, specHero);
                }
            }

            UpdateButtonState();
        }
        #endregion
    }

    public void EnableEquipmentButton()
    {
        for (int i = 0; i < 0 + 6; i++)
        {
            m_btnHeroEquipment[i].enabled = true;
            UIEventListener.Get(m_btnHeroEquipment[i].gameObject).onClick = OnShowEquipmentClick;
        }
    }

    private void DisableEmptyEquipmentBox(Hero SpecHero)
    {
        for (int i = 0; i < m_btnHeroEquipment.Length; i++)
        {
            m_btnHeroEquipment[i].enabled = false;
            UIEventListener.Get(m_btnHeroEquipment[i].gameObject).onClick = null;
        }

        if (SpecHero.EquipTempData != null)
        {
            foreach (var T in SpecHero.EquipTempData)
            {

                if ((T.Key >= 1 && T.Key <= 6) && T.Value != null)
                {
                    m_btnHeroEquipment[T.Key - 1].enabled = true;
                    UIEventListener.Get(m_btnHeroEquipment[T.Key - 1].gameObject).onClick = OnShowEquipTip;
                }
            }
        }
    }

    /// <summary>
    /// Slots are rebuilt only when the current hero's uid is in the update list, using the same
    /// scan as UpdateInfo's unflagged branch. The click index and bulk buttons are reset in every
    /// case.
    /// </summary>
    public void UpdateEquipList(List<long> _EquipUpdateList)
    {
        if (_EquipUpdateList.Contains(m_SpecHero.Uid))
        {
            for (int i = 0; i < 6; i++)
            {
                m_EquipList[i].Reset();
                int iTotalNum = 0;
                int iFreeNum = 0;
                foreach (var T in m_EquipManager.EquipDic)
                {
                    if (T.Value.BaseData.m_kind == (i + 1) && m_SpecHero.Level >= T.Value.BaseData.m_reqLv)
                    {
                        for (int i2 = 0; i2 < T.Value.BaseData.m_reqArmy.Length; i2++)
                        {
                            if (m_SpecHero.BaseData.m_armyType == T.Value.BaseData.m_reqArmy[i2] || T.Value.BaseData.m_reqArmy[i2] == 0)
                            {
                                iTotalNum = iTotalNum + 1;

                                if ((T.Value.OwnerUid == 0))
                                {
                                    ++iFreeNum;
                                }
                            }
                        }
                    }
                }

                if (iTotalNum > 0)
                {
                    if (iFreeNum > 0)
                    {
                        m_EquipList[i].ShowGreenEmpty();
                    }
                    else
                    {
                        m_EquipList[i].ShowWearEmpty();
                    }
                }
                else
                {
                    m_EquipList[i].ShowGreyEmpty();
                }
            }

            foreach (var T in m_SpecHero.EquipBaseData)
            {
                if (T.Value != 0)
                {
                    m_EquipList[T.Key - 1].UpdateImage(T.Value);
                }
            }

            foreach (var T in m_SpecHero.EquipData)
            {
                if (m_EquipManager.IsExistEquip(T.Value))
                {
                    Equip equip = m_EquipManager.GetEquip(m_SpecHero.EquipData[T.Key]);
                    m_EquipList[T.Key - 1].UpdateData(equip, m_SpecHero);
                }
            }
        }

        m_CurBtnClickIndex = -1;
        UpdateButtonState();
    }

    private void UpdateButtonState()
    {
        // The level-up and exchange buttons are never shown together. Level-up also needs the
        // EquipStrength function to be open.
        if (GamePlayer.Instance.GetHeroManager().CheckHeroHaveEquip(m_SpecHero))
        {
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
            {
                m_btnAllEquipLevelUp.gameObject.SetActive(true);
            }
            else
            {
                m_btnAllEquipLevelUp.gameObject.SetActive(false);
            }
            m_btnAllEquipExchange.gameObject.SetActive(false);
        }
        else
        {
            m_btnAllEquipLevelUp.gameObject.SetActive(false);
            m_btnAllEquipExchange.gameObject.SetActive(true);
        }
    }

    public void ShowEquipWearEffect(List<long> equipIDs)
    {
        for (int i = 0; i < equipIDs.Count; ++i)
        {
            Equip kEquip = m_EquipManager.GetEquip(equipIDs[i]);
            if (kEquip == null)
            {
                continue;
            }
            // Kind maps to slot index as kind - 1; ids the EquipManager does not hold are skipped.
            int iPosition = kEquip.BaseData.m_kind;
            int index = iPosition - 1;

            m_EquipList[index].ShowWearEffect();
        }
    }

    /// <summary>
    /// 一键全部强化武将装备
    /// </summary>
    private void OnBtnAllEquipLevelUp()
    {
        FunctionManager functionMgr = GamePlayer.Instance.GetFunctionManager();
        if (!functionMgr.IsOpen(FUNCTION_ID.EquipStrength))
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if (m_SpecHero.EquipData.Count == 0)
        {
            GUIManager.Instance.ShowPopView("NoEquipCanLevelUp");
            return;
        }

        int iCount = 0;
        int iHigherLvCount = 0;
        int iAllWearedEquip = 0;

        int iGamePlayerLv = GamePlayer.Instance.Lv;

        int iLevelUpEquipTotalMoney = 0;
        int iLevelUpMoney = 0;

        // Builds the quoted cost, raising each worn item from its current level toward the player
        // level. A level's cost is added only if coins still cover the running total. Example: 100
        // coins with level costs 40 then 70 gives 40, because 110 exceeds 100. A later cheaper
        // level could still be added.
        foreach (var T in m_SpecHero.EquipData.Values)
        {
            if (!m_EquipManager.IsExistEquip(T))
            {
                continue;
            }
            Equip equip = m_EquipManager.GetEquip(T);
            if (equip == null)
            {
                continue;
            }

            for (int i = equip.IntenLv; i < iGamePlayerLv; i++)
            {
                iLevelUpMoney = UIHelper.GetEquipLevelUpCost(i);
                if ((GamePlayer.Instance.Coin >= (iLevelUpEquipTotalMoney + iLevelUpMoney)))
                {
                    iLevelUpEquipTotalMoney = iLevelUpEquipTotalMoney + iLevelUpMoney;
                }
            }

        }

        // Counts worn items that can be neither afforded nor raised. An item that cannot pay its
        // next level lands in iCount even when it is also at the player level, so each item falls
        // in at most one counter.
        foreach (var T in m_SpecHero.EquipData)
        {
            if (!m_EquipManager.IsExistEquip(T.Value))
            {
                continue;
            }
            Equip equip = m_EquipManager.GetEquip(T.Value);
            if (equip == null)
            {
                continue;
            }

            iAllWearedEquip++;
            if (GamePlayer.Instance.Coin < UIHelper.GetEquipLevelUpCost(equip.IntenLv))
            {
                iCount++;
            }
            else
            {
                if (equip.IntenLv >= GamePlayer.Instance.Lv)
                {
                    iHigherLvCount++;
                }
            }
        }

        // The three rejections are checked in order: nothing worn, no item affordable, and every
        // affordable item already at the player level. Only then is the confirmation shown with
        // the total.
        if (iAllWearedEquip == 0)
        {
            GUIManager.Instance.ShowPopView("NotWearEquipNow");
            return;
        }

        if (iCount == iAllWearedEquip)
        {
            GUIManager.Instance.ShowPopView("NoEnoughCoin");
            return;
        }
        else if (iHigherLvCount == iAllWearedEquip)
        {
            GUIManager.Instance.ShowPopView("LvCannotHigherThanPlayer");
            return;
        }

        object[] _params = new object[] { iLevelUpEquipTotalMoney };

        CommonObjectDelegate onConfirm = ConfirmAllEquipLevelUpMax;

        AudioManager.Instance.Play2DSound("Sound_130027");

        GUIManager.Instance.ShowPopView("CostSomeMoneyToLevelMax", onConfirm, _params, iLevelUpEquipTotalMoney);
    }

    /// <summary>
    /// The request carries the first id, the hero uid, a count of 1 and the full id list. It is
    /// skipped when no worn id is still known to the EquipManager.
    /// </summary>
    private void ConfirmAllEquipLevelUpMax(params object[] args)
    {
        List<long> equipIDs = new List<long>();
        foreach (var T in m_SpecHero.EquipData)
        {
            if (!m_EquipManager.IsExistEquip(T.Value))
            {
                continue;
            }
            equipIDs.Add(T.Value);
        }

        if (equipIDs.Count > 0)
        {
            int iAddLevelUpCount = 1;
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipIntensify(equipIDs[0], m_SpecHero.Uid, iAddLevelUpCount, equipIDs);
        }
    }

    /// <summary>
    /// 一键全部自动穿戴
    /// </summary>
    private void OnBtnAllEquipWear()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishYiJianChuanDai");

        List<long> EquipList = new List<long>();

        Dictionary<int, Equip> allCanUseEquip = new Dictionary<int, Equip>();
        int equipListCount = m_EquipManager.SortEquipDic.Count;
        // Walks SortEquipDic in its stored order and keeps at most one candidate per kind in
        // allCanUseEquip. A later item replaces an earlier one only when it passes the same tests.
        for (int i = 0; i < equipListCount; ++i)
        {
            Equip equip = m_EquipManager.GetEquip(m_EquipManager.SortEquipDic[i]);
            //只能穿戴未穿戴的装备
            if (m_EquipManager.EquipWore.ContainsKey(equip.Uid))
            {
                continue;
            }

            // Against the item the hero already wears, a candidate is dropped in three cases. It
            // is dropped if the worn item is bound to this hero and the candidate is not, or if
            // both are bound and the candidate's refine star is not higher. A candidate that is
            // not bound is also dropped unless its color is higher than the worn item's.
            if (m_SpecHero.EquipData.ContainsKey(equip.BaseData.m_kind) && m_SpecHero.EquipData[equip.BaseData.m_kind] != 0)
            {
                Equip heroWearEquip = m_EquipManager.GetEquip(m_SpecHero.EquipData[equip.BaseData.m_kind]);

                if (heroWearEquip.BaseData.m_fateHeroId == m_SpecHero.TempId && equip.BaseData.m_fateHeroId != m_SpecHero.TempId)
                {
                    continue;
                }
                else if (heroWearEquip.BaseData.m_fateHeroId == m_SpecHero.TempId && equip.BaseData.m_fateHeroId == m_SpecHero.TempId && heroWearEquip.RefineStar >= equip.RefineStar)
                {
                    continue;
                }
                else if (equip.BaseData.m_color <= heroWearEquip.BaseData.m_color && equip.BaseData.m_fateHeroId != m_SpecHero.TempId)
                {
                    continue;
                }
            }

            // The continue statements in this loop skip only the current m_reqArmy entry. An item
            // can therefore be stored once per matching entry, which writes the same value again.
            for (int i2 = 0; i2 < equip.BaseData.m_reqArmy.Length; i2++)
            {
                if (equip.BaseData.m_reqArmy[i2] != 0 && equip.BaseData.m_reqArmy[i2] != m_SpecHero.BaseData.m_armyType)
                {
                    continue;
                }
                // Kinds 7 to 10 are never auto-worn; only kinds with a slot here, 1 to 6, can be
                // chosen.
                if (equip.BaseData.m_kind == 7 || equip.BaseData.m_kind == 8 || equip.BaseData.m_kind == 9 || equip.BaseData.m_kind == 10)
                {
                    continue;
                }
                if (equip.BaseData.m_reqLv > m_SpecHero.Level)
                {
                    continue;
                }

                if (allCanUseEquip.ContainsKey(equip.BaseData.m_kind))
                {
                    Equip preEquip = allCanUseEquip[equip.BaseData.m_kind];

                    // Against the earlier candidate, one not bound to this hero needs a strictly
                    // higher color. A bound one replaces a bound earlier candidate unless its
                    // refine star is lower, so on equal stars the later one in sort order wins.
                    if (equip.BaseData.m_fateHeroId != m_SpecHero.TempId && equip.BaseData.m_color <= preEquip.BaseData.m_color)
                    {
                        continue;
                    }

                    if (equip.BaseData.m_fateHeroId == m_SpecHero.TempId && preEquip.BaseData.m_fateHeroId == m_SpecHero.TempId && equip.RefineStar < preEquip.RefineStar)
                    {
                        continue;
                    }
                }

                allCanUseEquip[equip.BaseData.m_kind] = equip;
            }
        }

        foreach (var tempEquip in allCanUseEquip.Values)
        {
            EquipList.Add(tempEquip.Uid);
        }

        // Nothing is sent when no kind got a candidate; a pop-up is shown instead.
        if (EquipList.Count != 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendHeroEquipsAll(m_SpecHero.Uid, EquipList);
        }
        else
        {
            GUIManager.Instance.ShowPopView("NoFreeEquipToWear");
        }
    }

    /// <summary>
    /// 一键换装
    /// </summary>
    private void OnBtnAllEquipExchangeClick()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<ItemUseView>(LogicEventType.ItemUseView_Req, ItemUseType.ExchangeEquip, m_SpecHero.Uid);
    }

    /// <summary>
    /// Used only in the flagged mode set by DisableEmptyEquipmentBox. It picks the EquipTempData
    /// entry whose key equals the clicked slot position.
    /// </summary>
    private void OnShowEquipTip(GameObject obj)
    {
        int SpecEquipPos = 0;

        AudioManager.Instance.Play2DSound("Sound_130026");

        SpecEquipPos = GetButtonIndex(obj.name);

        foreach (var T in m_SpecHero.EquipTempData)
        {
            if (T.Key == SpecEquipPos)
            {
                m_SpecEquip = T.Value;
            }
        }

        if (m_SpecEquip != null)
        {
            UIHelper.ShowTipByTipType(m_SpecEquip, TipType.EquiptDetail);
        }
    }

    private void OnShowEquipmentClick(GameObject obj)
    {
        int SpecEquipPos = 0;
        AudioManager.Instance.Play2DSound("Sound_130026");

        SpecEquipPos = GetButtonIndex(obj.name);

        // Cleared first so that an empty slot passes null, with its position, to the parent.
        m_SpecEquip = null;

        foreach (var T in m_SpecHero.EquipData)
        {
            if (m_EquipManager.IsExistEquip(T.Value) && T.Key == SpecEquipPos)
            {
                m_SpecEquip = m_EquipManager.GetEquip(m_SpecHero.EquipData[T.Key]);
            }
        }
        m_parent.OnBtnShowEquipmentClick(m_SpecEquip, SpecEquipPos);
    }

    /// <summary>
    /// Unknown names return 0, which matches no equip key, so the click is treated as an empty
    /// slot.
    /// </summary>
    private int GetButtonIndex(string name)
    {
        int SpecEquipPos = 0;
        switch (name)
        {
            case "Equipment_Weapon":
                SpecEquipPos = 1;
                break;
            case "Equipment_Head":
                SpecEquipPos = 2;
                break;
            case "Equipment_Armor":
                SpecEquipPos = 3;
                break;
            case "Equipment_Ring":
                SpecEquipPos = 4;
                break;
            case "Equipment_Trouser":
                SpecEquipPos = 5;
                break;
            case "Equipment_Shoes":
                SpecEquipPos = 6;
                break;
        }
        return SpecEquipPos;
    }
    #endregion
}
