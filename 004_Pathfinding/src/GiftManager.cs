/// <summary>
/// Keeps the ItemDesc of the last gift chosen through ShowGiftDetail, which looks the item up by
/// template id and then opens GiftView; CurrentGift is therefore set before the view appears and
/// stays null until the first call. Opening a plain gift or a choice gift sends an
/// item-use-by-template request with the count or choice number and 0L. The cost check parses the
/// gift's cost string and fails, showing a pop view, when the gift needs more coin or gold than the
/// player has. The condition check fails in the same way when player level or VIP is below the
/// gift's requirement.
/// </summary>
public class GiftManager
{
    ItemDesc m_Gift = null;
    public GiftManager()
    {

    }

    public ItemDesc CurrentGift
    {
        get
        {
            return m_Gift;
        }
    }

    public void ShowGiftDetail(int tempID)
    {
        m_Gift = DataManager.Instance.ItemDescContainer.GetItemData(tempID);
        GUIManager.Instance.ShowView<GiftView>();
    }

    public void OpenGift(int tempId, int useTime)
    {
        Debuger.Log("OpenGift");
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(tempId, useTime, 0L);
    }

    public void OpenChoiceGift(int tempId, int subNum)
    {
        Debuger.Log("OpenChoiceGift");
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(tempId, subNum, 0L);
    }

    public bool CheckOpenGiftCost(ItemDesc openGift)
    {
        if(openGift.m_cost != string.Empty)
        {
            ICON_TYPE costType = (ICON_TYPE)XmlHelper.GetIntValue(openGift.m_cost, 1);
            int costValue      = XmlHelper.GetIntValue(openGift.m_cost, 2);
            if(costType == ICON_TYPE.Coin && GamePlayer.Instance.Coin < costValue)
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
                return false;
            }

            if (costType == ICON_TYPE.Gold && GamePlayer.Instance.Gold < costValue)
            {
                GUIManager.Instance.ShowPopView("NoGold");
                return false;
            }
        }
        return true;
    }

    public bool CheckOpenGiftCondition(ItemDesc openGift)
    {
        if(GamePlayer.Instance.Lv < openGift.m_reqLv)
        {
            GUIManager.Instance.ShowPopView("PlayerLvNoEnough", openGift.m_reqLv);
            return false;
        }

        if(GamePlayer.Instance.Vip < openGift.m_reqVIP)
        {
            GUIManager.Instance.ShowPopView("VipLevelRestrict", openGift.m_reqVIP);
            return false;
        }

        return true;
    }
}
