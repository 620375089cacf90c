/*
 * Shows a purchase pop-up whose item, unit price, currency and purchase kind come from static
 * fields set before it opens. OnShow resets the count to 1, picks the icon pair for the currency
 * and calls SetBuyNum. SetBuyNum prices the count against the player's current balance, colors the
 * cost label and records in _canBuy whether the purchase is affordable. The Add, Sub and Max
 * buttons share BuyNumsChange, which recomputes the affordable maximum on each click and then
 * calls SetBuyNum again. Buy either sends the request for the current count or shows a shortage
 * pop-up; balance events trigger a recount, and a completed force exchange closes the view.
 */
using UnityEngine;

public class BuyPopView : IView
{
    public enum BuyType
    {
        /// <summary>
        /// Selects which request Buy sends and which shortage pop-up it shows.
        /// </summary>
        JiangHunDuiHuan = 0,
        ForceExchange
    }

    public enum MoneyType
    {
        /// <summary>
        /// Selects the balance that SetBuyNum and BuyNumsChange compare against and the icon OnShow
        /// shows. Coin, Gold and ForceContribution use the MoneyType sprites, and the four hero
        /// soul values use the HeroSoul sprites.
        /// </summary>
        Coin = 1,
        Gold,
        GreenHeroSoul,
        BlueHeroSoul,
        PurpleHeroSoul,
        OrangeHeroSoul,
        ForceContribution
    }

    /// <summary>
    /// These static inputs are read on show and on every recount rather than passed in. They must
    /// be set before the view is shown, since OnShow reads eMoneyType and SetBuyNum reads costPer.
    /// </summary>
    public static BuyType eBuyType;
    public static MoneyType eMoneyType;
    public static int costPer;
    public static int buyItemId;

    private UILabel _labelNum;
    private UILabel _labelCost;
    private UISprite _costMoneyType;
    private UISprite _costHeroSoul;
    private UILabel _labelHave;
    private UISprite _haveMoneyType;
    private UISprite _haveHeroSoul;
    /// <summary>
    /// Count the player has chosen. It is reset to 1 on each show and can become 0 through Max when
    /// nothing is affordable.
    /// </summary>
    private long _currentNum = 1;
    /// <summary>
    /// Total price of _currentNum, written by SetBuyNum for the cost label.
    /// </summary>
    private long _cost;
    /// <summary>
    /// Set by each SetBuyNum call from the cost-versus-balance check; Buy reads it to choose
    /// between sending the request and showing the shortage pop-up.
    /// </summary>
    private bool _canBuy = true;

    protected override void Init()
    {
        m_Layer = UILayer.Layer3;
        m_IsStack = false;

        GameObject closeButton = GetChild( "btnClose" );
        UIEventListener.Get( closeButton ).onClick += CloseView;

        // All three count buttons route to BuyNumsChange, which tells them apart by GameObject
        // name, so these children must keep the names Add, Sub and Max.
        GameObject countAdd = GetChild( "CountNums/Add" );
        UIEventListener.Get( countAdd ).onClick += BuyNumsChange;

        GameObject countSub = GetChild("CountNums/Sub");
        UIEventListener.Get( countSub ).onClick += BuyNumsChange;

        _labelNum = GetChild<UILabel>("CountNums/LabelCountNums");

        GameObject countMax = GetChild( "CountNums/Max");
        UIEventListener.Get( countMax ).onClick += BuyNumsChange;

        _labelCost = GetChild<UILabel>("Cost/LabelCost");
        _costMoneyType = GetChild<UISprite>("Cost/MoneyType");
        _costHeroSoul = GetChild<UISprite>("Cost/HeroSoul");
        _labelHave = GetChild<UILabel>("Have/LabelHave");
        _haveMoneyType = GetChild<UISprite>("Have/MoneyType");
        _haveHeroSoul = GetChild<UISprite>("Have/HeroSoul");

        GameObject buyButton = GetChild( "btnBuy" );
        UIEventListener.Get( buyButton ).onClick += Buy;
    }

    /// <summary>
    /// Escape only hides the pop-up and reports EscapeState.Hide to the caller.
    /// </summary>
    public override EscapeState OnEscape()
    {
        Hide();

        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        // Listeners are added on show and removed in OnHide, so a hidden pop-up ignores balance
        // and exchange events.
        AddLogicEventListener(LogicEventType.SoulExchange_Succeed);
        AddLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
        AddLogicEventListener(LogicEventType.Force_ExchangeItem);

        // Every show starts from a count of 1, whatever was bought last time.
        _currentNum = 1;
        bool isShowType = false;
        // Currency-style types show the MoneyType sprites and hero soul types show the HeroSoul
        // sprites; exactly one pair is visible.
        isShowType = eMoneyType == MoneyType.Coin || eMoneyType == MoneyType.Gold || eMoneyType == MoneyType.ForceContribution;
        _costMoneyType.gameObject.SetActive( isShowType );
        _haveMoneyType.gameObject.SetActive( isShowType );
        _costHeroSoul.gameObject.SetActive( !isShowType );
        _haveHeroSoul.gameObject.SetActive( !isShowType );

        // Only the visible sprite pair is renamed, so the hidden pair keeps whatever name it had
        // before.
        if( eMoneyType == MoneyType.Coin )
        {
            _costMoneyType.spriteName = "icon_tongqian";
            _haveMoneyType.spriteName = "icon_tongqian";
        }
        else if( eMoneyType == MoneyType.Gold )
        {
            _costMoneyType.spriteName = "icon_yuanbao";
            _haveMoneyType.spriteName = "icon_yuanbao";
        }
        else if( eMoneyType == MoneyType.GreenHeroSoul )
        {
            _costHeroSoul.spriteName = "herosoul_1";
            _haveHeroSoul.spriteName = "herosoul_1";
        }
        else if( eMoneyType == MoneyType.BlueHeroSoul )
        {
            _costHeroSoul.spriteName = "herosoul_2";
            _haveHeroSoul.spriteName = "herosoul_2";
        }
        else if( eMoneyType == MoneyType.PurpleHeroSoul )
        {
            _costHeroSoul.spriteName = "herosoul_3";
            _haveHeroSoul.spriteName = "herosoul_3";
        }
        else if( eMoneyType == MoneyType.OrangeHeroSoul )
        {
            _costHeroSoul.spriteName = "herosoul_4";
            _haveHeroSoul.spriteName = "herosoul_4";
        }
        else if( eMoneyType == MoneyType.ForceContribution )
        {
            _costMoneyType.spriteName = "icon_banggong";
            _haveMoneyType.spriteName = "icon_banggong";
        }
        // Prices the initial count so the labels and _canBuy match current balances before any
        // click.
        SetBuyNum( _currentNum );
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.SoulExchange_Succeed);
        RemoveLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
        RemoveLogicEventListener(LogicEventType.Force_ExchangeItem);
    }

    protected override void OnDestroy()
    {
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // Hero soul changes and a successful soul exchange re-run SetBuyNum with the same count,
        // so the have label and affordability follow the new balance. A completed force exchange
        // closes the view instead.
        if( package.EventType == LogicEventType.GamePlayer_HeroSoulChange )
        {
            SetBuyNum( _currentNum );   
        }
        else if( package.EventType == LogicEventType.SoulExchange_Succeed )
        {
            SetBuyNum( _currentNum );
        } 
        else if (package.EventType == LogicEventType.Force_ExchangeItem)
        {
            Hide();
        }
    }

    /// <summary>
    /// Computes cost = costPer * num and compares it with the balance chosen by eMoneyType. For
    /// example, costPer 50 and num 3 give 150: with 120 Coin the cost turns red and _canBuy becomes
    /// false, and with 150 or more it stays white and true. The have label always shows the current
    /// balance.
    /// </summary>
    private void SetBuyNum( long num )
    {
        _labelNum.text = num.ToString();
        _cost = BuyPopView.costPer * num;
        _labelCost.text = _cost.ToString();
        switch( eMoneyType )
        {
            case MoneyType.Coin:
                if( _cost > GamePlayer.Instance.Coin )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.Coin.ToString();
                break;
            case MoneyType.Gold:
                if( _cost > GamePlayer.Instance.Gold )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.Gold.ToString();
                break;
            case MoneyType.GreenHeroSoul:
                if( _cost > GamePlayer.Instance.GreenHeroSoul )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.GreenHeroSoul.ToString();
                break;
            case MoneyType.BlueHeroSoul:
                if( _cost > GamePlayer.Instance.BlueHeroSoul )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.BlueHeroSoul.ToString();
                break;
            case MoneyType.PurpleHeroSoul:
                if( _cost > GamePlayer.Instance.PurpleHeroSoul )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.PurpleHeroSoul.ToString();
                break;
            case MoneyType.OrangeHeroSoul:
                if( _cost > GamePlayer.Instance.OrangeHeroSoul )
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.OrangeHeroSoul.ToString();
                break;
            // ForceContribution reads its balance through the force manager rather than a
            // GamePlayer field.
            case MoneyType.ForceContribution: 
                if (_cost > GamePlayer.Instance.GetForceManager().CurForceContribution)
                {
                    _labelCost.color = Color.red;
                    _canBuy = false;
                }
                else
                {
                    _labelCost.color = Color.white;
                    _canBuy = true;
                }
                _labelHave.text = GamePlayer.Instance.GetForceManager().CurForceContribution.ToString();
                break;
        }
    }

    void CloseView( GameObject obj )
    {
        Hide();
    }

    /// <summary>
    /// Recomputes maxNum = balance / costPer with integer division on every click, so it follows
    /// the balance at that moment. For example, 230 Gold at costPer 50 gives maxNum 4.
    /// </summary>
    void BuyNumsChange( GameObject obj )
    {
        long maxNum = 0;
        switch (eMoneyType)
        {
            case MoneyType.Coin:
                maxNum = GamePlayer.Instance.Coin / costPer;
                break;
            case MoneyType.Gold:
                maxNum = GamePlayer.Instance.Gold / costPer;
                break;
            case MoneyType.GreenHeroSoul:
                maxNum = GamePlayer.Instance.GreenHeroSoul / costPer;
                break;
            case MoneyType.BlueHeroSoul:
                maxNum = GamePlayer.Instance.BlueHeroSoul / costPer;
                break;
            case MoneyType.PurpleHeroSoul:
                maxNum = GamePlayer.Instance.PurpleHeroSoul / costPer;
                break;
            case MoneyType.OrangeHeroSoul:
                maxNum = GamePlayer.Instance.OrangeHeroSoul / costPer;
                break;
            case MoneyType.ForceContribution:
                maxNum = GamePlayer.Instance.GetForceManager().CurForceContribution / costPer;
                break;
        }
        if ( obj.name == "Add" )
        {
            // Add stops at maxNum. If the count is already above it because the balance dropped,
            // the count is left unchanged rather than lowered.
            if ( _currentNum < maxNum)
            {
                _currentNum++;
            }
        }
        else if( obj.name == "Sub" )
        {
            // Sub never goes below 1, so from a count of 0 it jumps to 1 even if that is
            // unaffordable; SetBuyNum then marks the cost red.
            _currentNum--;
            _currentNum = _currentNum > 1 ? _currentNum : 1;
        }
        else if( obj.name == "Max" )
        {
            // Max jumps straight to the affordable maximum, floored at 0. For example, 30 Coin at
            // costPer 50 gives 0.
            _currentNum = maxNum;
            _currentNum = _currentNum > 0 ? _currentNum : 0;
        }
        SetBuyNum( _currentNum );
    }

    /// <summary>
    /// A count of 0, reachable only through Max, never sends a request. An unaffordable count shows
    /// the shortage pop-up for the buy type, and an affordable count goes to the network logic or
    /// the force manager together with buyItemId.
    /// </summary>
    void Buy( GameObject obj )
    {
        if(_currentNum > 0)
        {
            if (_canBuy)
            {
                
                switch (eBuyType)
                {
                    case BuyType.JiangHunDuiHuan:
						
						// The long count is narrowed to int before the request is sent.
						int num = (int) _currentNum;
                        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSoulExchange(buyItemId, num);
                        break;
                    
                    case BuyType.ForceExchange:

						int num2 = (int) _currentNum;
                        GamePlayer.Instance.GetForceManager().SendExchangeItem(buyItemId, num2);
                        break;
                }
            }
            else
            {
               switch (eBuyType)
                {
                    case BuyType.JiangHunDuiHuan:
                        GUIManager.Instance.ShowPopView("HeroSoulNotEnough");
                        break;
                    
                    case BuyType.ForceExchange:
                        GUIManager.Instance.ShowPopView("ForceContributionNotEnough");
                        break;
                }
            }
        }
        else
        {
            // A zero count shows the hero soul shortage pop-up only for JiangHunDuiHuan; for
            // ForceExchange nothing happens.
            switch (eBuyType)
            {
                case BuyType.JiangHunDuiHuan:
                    GUIManager.Instance.ShowPopView("HeroSoulNotEnough");
                    break;
            }
        }


    }
}
