/*
 * Hosts five item-use sub-panels in one view and shows the one named by an ItemUseView_Req event.
 * The event's first payload entry is the use type and the second is its argument, such as a hero
 * uid or a list. Every panel is hidden before the chosen one is updated. While shown, the view
 * also listens for hero experience updates, which feed the use-to-hero panel, and item list
 * updates, which feed the soul decomposition panel. Update ticks the use-to-hero panel each frame
 * while its object is active.
 */
using System.Collections.Generic;
using UnityEngine;
public class ItemUseView : IView
{
    private GameObject m_objUseToHero;
    private ItemUseToHeroWgt m_ItemUseToHeroWgt;

    private GameObject m_objInnateUse;
    private ItemUseInnateSkill m_ItemUseInnateSkill;

    private GameObject m_objSoulDecompose;
    private ItemUseSoulDecompose m_ItemUseSoulDecompose;

    private GameObject m_objSnatchRevenge;
    private ItemUseSnatchRevenge m_ItemUseSnatchRevenge;

    private GameObject m_objExchangeEquip;
    private ItemUseExchangeEquip m_ItemUseExchangeEquip;

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        NeedUpdate = true;
        m_IsStack = false;
        m_IsAudio = false;

        WidgetInit();
    }
    private void WidgetInit()
    {
        m_objUseToHero = GetChild("Wgt_UseToHero");
        m_ItemUseToHeroWgt = new ItemUseToHeroWgt(m_objUseToHero);

        m_objInnateUse = GetChild("Wgt_UseInnateSkill");
        m_ItemUseInnateSkill = new ItemUseInnateSkill(m_objInnateUse);

        m_objSoulDecompose = GetChild("Wgt_HeroSoulDecompose");
        m_ItemUseSoulDecompose = new ItemUseSoulDecompose(m_objSoulDecompose);

        m_objSnatchRevenge = GetChild("Wgt_SnatchRevenge");
        m_ItemUseSnatchRevenge = new ItemUseSnatchRevenge(m_objSnatchRevenge);

        m_objExchangeEquip = GetChild("Wgt_ExchangeEquip");
        m_ItemUseExchangeEquip = new ItemUseExchangeEquip(m_objExchangeEquip);
    }

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.Hero_ExpUpdate);
        AddLogicEventListener(LogicEventType.ItemList_Update);
    }

    protected override void OnHide()
    {
        // On hide, four panel objects are deactivated, the listeners are removed and the timer
        // named "pressExpPotion" is destroyed.
        m_objUseToHero.SetActive(false);
        m_objInnateUse.SetActive(false);
        m_objSoulDecompose.SetActive(false);
        m_objSnatchRevenge.SetActive(false);
        RemoveLogicEventListener(LogicEventType.Hero_ExpUpdate);
        RemoveLogicEventListener(LogicEventType.ItemList_Update);

        TimerManager.Instance.Destroy("pressExpPotion");
    }


     
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ItemUseView_Req && package.EventObject != null)
        {
            // The first payload entry is unboxed as an int and then cast to the use type. A type
            // matching no branch leaves all panels hidden.
            ItemUseType nItemUseType = (ItemUseType)(int)package.EventObject[0];
            HideALLWgt();

            if (nItemUseType == ItemUseType.ExpPotionUse)
            {
                long curHeroUid = (long)package.EventObject[1];
                // For exp potion use, the panel is refreshed before the hero with the given uid is
                // applied.
                m_ItemUseToHeroWgt.UpdateInfo();
                m_ItemUseToHeroWgt.UpdateCurItem(curHeroUid);
            }
            else if (nItemUseType == ItemUseType.InnateSkillUse)
            {
                List<EMili> listArmyType = package.EventObject[1] as List<EMili>;
                m_ItemUseInnateSkill.UpdateInfo(listArmyType);
            }
            else if (nItemUseType == ItemUseType.SoulDecompose)
            {
                m_ItemUseSoulDecompose.UpdateInfo(true);
            }
            else if (nItemUseType == ItemUseType.SnatchRevenge)
            {
                List<netData.RaidersItem> raidersItems = package.EventObject[1] as List<netData.RaidersItem>;
                m_ItemUseSnatchRevenge.UpdateInfo(raidersItems);
            }
            else if (nItemUseType == ItemUseType.ExchangeEquip)
            {
                long curHeroUid = (long)package.EventObject[1];
                m_ItemUseExchangeEquip.UpdateInfo(curHeroUid);
            }
        }
        else if (package.EventType == LogicEventType.Hero_ExpUpdate && package.EventObject != null)
        {
            // The hero uid from the event drives both the experience display and the remaining
            // item count.
            long curHeroUid = (long)package.EventObject[0];
            if (m_ItemUseToHeroWgt != null)
            {
                m_ItemUseToHeroWgt.UpdateHeroExp(curHeroUid);
                m_ItemUseToHeroWgt.UpdateItemCount();
            }
        }
        else if (package.EventType == LogicEventType.ItemList_Update && m_ItemUseSoulDecompose != null)
        {
            // Item list changes are ignored unless the decomposition panel reports it is in use.
            // The refresh receives true only when the operation deleted an item.
            if (m_ItemUseSoulDecompose.m_bIsUsing == false)
            {
                return;
            }
            ItemListOP op = (ItemListOP)(int)package.EventObject[0];
            m_ItemUseSoulDecompose.UpdateInfo(op == ItemListOP.DelItem);
        }
    }

    public override EscapeState OnEscape()
    {
        // If the decomposition panel is open, escape hides it, asks for the view to hide and
        // returns Wait. Otherwise escape makes the same hide request and returns Hide.
        if (m_objSoulDecompose.activeInHierarchy)
        {
            m_objSoulDecompose.SetActive(false);
            OnCloseItemUse();
            return EscapeState.Wait;
        }
        else
        {
            OnCloseItemUse();
            return EscapeState.Hide;
        }
    }

    void OnCloseItemUse()
    {
        GUIManager.Instance.HideView<ItemUseView>();
    }

    public override void Update()
    {
        if (m_ItemUseToHeroWgt != null && m_objUseToHero.activeSelf)
        {
            m_ItemUseToHeroWgt.UpdateChild();
        }
    }

    private void HideALLWgt()
    {
        m_objUseToHero.SetActive(false);
        m_objInnateUse.SetActive(false);
        m_objSoulDecompose.SetActive(false);
        m_objSnatchRevenge.SetActive(false);
        m_objExchangeEquip.SetActive(false);
    }
}
