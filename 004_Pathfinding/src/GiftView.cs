/*
 * Shows the gift manager's current gift item in one of three layouts, Normal, Random or Choice,
 * picked by its m_subType, with only the matching child active. Normal and Random share the nested
 * Gift panel, which lists prizes and the open buttons, while Choice is filled by OpenGiftView.
 * Opening goes through SetOpenGift, which checks the cost and asks the gift manager to open the
 * item. The view hides when Standard_PrizeBack arrives or a mask is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GiftView : IView
{
    private ItemDesc gift;
    private ItemDesc m_OpenGift;
    private OpenGiftView m_openGiftView;
    private GameObject prizeTem;
    private UIButton btnCloseNormal;
    private UIButton btnCloseRandom;

    private Gift normalGift;
    private Gift randomGift;

    /// <summary>
    /// Maps each gift type to its root object so ShowGiftType can leave only one of them active.
    /// </summary>
    Dictionary<EGiftType, GameObject> giftObjDic = new Dictionary<EGiftType,GameObject>();
    
    /// <summary>
    /// Links each prize icon created in RefreshPrizeGrid to its ItemIcon wrapper so grid children
    /// can be reused.
    /// </summary>
    Dictionary<GameObject,ItemIcon> itemsDic = new Dictionary<GameObject,ItemIcon>();

    public GiftView()
    {
       
    }
    protected override void Init()
    {
        // Draws on Layer3 and stays off the view stack.
        m_Layer = UILayer.Layer3;
        m_IsStack = false;

        giftObjDic.Add(EGiftType.Normal,GetChild("Normal"));
        giftObjDic.Add(EGiftType.Random, GetChild("Random"));
        giftObjDic.Add(EGiftType.Choice, GetChild("Choice"));
 
        // The Choice object is shared: OpenGiftView fills it, while ShowGiftType toggles it
        // through giftObjDic.
        m_openGiftView = new OpenGiftView(GetChild("Choice"),this);

        btnCloseNormal = GetChild<UIButton>("Normal/mask");
        btnCloseRandom = GetChild<UIButton>("Random/mask");
        
        EventDelegate.Add(btnCloseNormal.onClick, OnBtnClick);
        EventDelegate.Add(btnCloseRandom.onClick, OnBtnClick);

        normalGift = new Gift(GetChild("Normal"),this);
        randomGift = new Gift(GetChild("Random" ),this);

        prizeTem = GetChild("iconPre");

    }

    protected override void OnShow()
    {
        base.OnShow();
        // The gift is read from the gift manager on every show, and its m_subType picks the
        // layout.
        gift = GamePlayer.Instance.GetGiftManager().CurrentGift;
        
            ShowGiftType((EGiftType)gift.m_subType);

        // The listener lives only while the view is shown; OnHide removes it.
        AddLogicEventListener(LogicEventType.Standard_PrizeBack);
    }

    protected override void OnHide()
    {
        base.OnHide();

        RemoveLogicEventListener(LogicEventType.Standard_PrizeBack);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.Standard_PrizeBack)
        {
            Debug.Log("Standard_PrizeBack");
            // The prize reply closes the view.
            Hide();
        }
    }

    /// <summary>
    /// Show紅包類型
    /// </summary>
    /// <param name="giftType"></param>
    private void ShowGiftType(EGiftType giftType)
    {
        // Keys are copied into a list and looped over; every type except giftType is turned off.
        List<EGiftType> keys = new List<EGiftType>(giftObjDic.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            if (giftObjDic.ContainsKey(keys[i]))
            {
                giftObjDic[keys[i]].SetActive(keys[i]==giftType);
            }
        }
        if(giftType==EGiftType.Normal)
        {
            normalGift.Refresh(gift);
        }else if(giftType==EGiftType.Random)
        {
            randomGift.Refresh(gift);
        }else if(giftType==EGiftType.Choice)
        {
            m_openGiftView.UpdateInfo(gift);
        }
    }

    /// <summary>
    /// 刷新物品显示
    /// </summary>
    private void RefreshPrizeGrid(UIGrid showGrid,string[] prizeArr)
    {
        // Each prize string holds count, type and value in fields 0, 1 and 2. Existing grid
        // children are reused through itemsDic, so every child must have been created here. Extra
        // prizes add copies of iconPre. For example, 2 prizes in a grid of 4 fill children 0 and 1
        // and hide 2 and 3.
        int len = prizeArr.Length;
        for (int i = 0; i < len; i++)
        {
            int count = XmlHelper.GetIntValue(prizeArr[i], 0);
            int type = XmlHelper.GetIntValue(prizeArr[i], 1);
            int val = XmlHelper.GetIntValue(prizeArr[i], 2);
            ItemIcon itemIcon;
            if(i<showGrid.transform.childCount)
            {
                itemIcon = itemsDic[showGrid.transform.GetChild(i).gameObject];
            }else
            {
                GameObject itemObj = NGUITools.AddChild(showGrid.transform.gameObject,prizeTem) as GameObject;
                itemIcon = new ItemIcon(itemObj);
                itemsDic.Add(itemObj, itemIcon);
            }
            itemIcon.RefreshIcon(type,count,val);
            itemIcon.cacheObj.SetActive(true);
        }
        for (int i =len ; i < showGrid.transform.childCount; i++)
        {
            showGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    
    public void OnBtnClick()
    {
        Hide();
    }
    public void SetOpenGift(ItemDesc openGift,int useNum)
    {
        m_OpenGift = openGift;
        // Returns without a request when CheckOpenGiftCost fails; otherwise asks the gift manager
        // to open useNum copies of the item.
        if(!GamePlayer.Instance.GetGiftManager().CheckOpenGiftCost(m_OpenGift))
        {
            return;
        }
        Debug.Log("Open Gift : "+(EGiftType)openGift.m_subType);
        GamePlayer.Instance.GetGiftManager().OpenGift(m_OpenGift.m_id,useNum);
    }

    void ReqOpenGift(params object[] args)
    { 
    }

    internal class Gift
    {
        /// <summary>
        /// Panel for Normal and Random gifts: a prize grid plus Get and GetAll buttons. It keeps
        /// its own itemsDic and builds icons from the view's iconPre template.
        /// </summary>
        GameObject m_objWgt;
        UIGrid prizeGrid;
        UIGrid buttonGrid;
        UIButton btnGet;
        UIButton btnGetAll;
        UILabel lblRestrict;
        ItemDesc giftDesc;
        GiftView m_Father;

        GameObject prizeTem;

        Dictionary<GameObject, ItemIcon> itemsDic = new Dictionary<GameObject, ItemIcon>();
        
        public Gift(GameObject obj, GiftView father)
        {
            m_objWgt = obj;
            prizeGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "prizeGrid");
            btnGet = UIHelper.GetChild<UIButton>(m_objWgt, "Grid/btnGet");
            m_Father = father;
            lblRestrict = UIHelper.GetChild<UILabel>(btnGet.gameObject, "lblRestrict");

            // The prize template is the view's iconPre, found from the parent view's root.
            prizeTem = UIHelper.GetChild(father.m_CachedTrans.gameObject,"iconPre");

            EventDelegate.Add(btnGet.onClick, OnClickGet);

            btnGetAll = UIHelper.GetChild<UIButton>(m_objWgt, "Grid/btnGetAll");

            EventDelegate.Add(btnGetAll.onClick, OnClickGetAll);

            buttonGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "Grid");
        }

        public void Refresh(ItemDesc data)
        {
            giftDesc = data;
            // A non-empty m_cost marks a paid gift: field 1 is the currency type and field 2 the
            // amount, and only Coin and Gold set the label text. Paid gifts hide GetAll. Each
            // branch repositions the button grid so the visible buttons are laid out again.
            if(giftDesc.m_cost!=string.Empty)
            {
                lblRestrict.gameObject.SetActive(true);
                ICON_TYPE type = (ICON_TYPE)XmlHelper.GetIntValue(giftDesc.m_cost,1);
                int num = XmlHelper.GetIntValue(giftDesc.m_cost,2);
                if(type == ICON_TYPE.Coin)
                {
                    lblRestrict.text = UIHelper.GetReplaceText("CostCoin",num);
                }else if(type == ICON_TYPE.Gold)
                {
                    lblRestrict.text = UIHelper.GetReplaceText("CostGold",num);
                }
                btnGetAll.gameObject.SetActive(false);

                buttonGrid.Reposition();
            }else
            {
                lblRestrict.gameObject.SetActive(false);
                btnGetAll.gameObject.SetActive(true);

                buttonGrid.Reposition();
            }
            RefreshPrizeGrid();
        }
        public void HideItem()
        {
            m_objWgt.SetActive(false);
        }
        private void OnClickGet()
        {
            // Both buttons check the open conditions first; Get opens a single copy.
            if (!GamePlayer.Instance.GetGiftManager().CheckOpenGiftCondition(giftDesc))
            {
                return;
            }
            m_Father.SetOpenGift(giftDesc,1);
        }
        private void OnClickGetAll()
        {
            if (!GamePlayer.Instance.GetGiftManager().CheckOpenGiftCondition(giftDesc))
            {
                return;
            }
            // GetAll opens as many copies as the player holds of this gift item.
            int num = GamePlayer.Instance.GetItemManager().GetItemCount(giftDesc.m_id);
            m_Father.SetOpenGift(giftDesc,num);
        }

        /// <summary>
        /// 刷新物品显示
        /// </summary>
        private void RefreshPrizeGrid()
        {
            // Uses the same reuse and hide rule as the view's RefreshPrizeGrid, then repositions
            // the grid so the active icons are laid out.
            string[] prizeArr = giftDesc.m_itemListClient;
            int len = prizeArr.Length;
            for (int i = 0; i < len; i++)
            {
                int count = XmlHelper.GetIntValue(prizeArr[i], 0);
                int type = XmlHelper.GetIntValue(prizeArr[i], 1);
                int val = XmlHelper.GetIntValue(prizeArr[i], 2);
                ItemIcon itemIcon;
                if (i < prizeGrid.transform.childCount)
                {
                    itemIcon = itemsDic[prizeGrid.transform.GetChild(i).gameObject];
                }
                else
                {
                    GameObject itemObj = NGUITools.AddChild(prizeGrid.transform.gameObject, prizeTem) as GameObject;
                    itemIcon = new ItemIcon(itemObj);
                    itemsDic.Add(itemObj, itemIcon);
                }
                itemIcon.RefreshIcon(type, count, val);
                itemIcon.cacheObj.SetActive(true);
            }
            for (int i = len; i < prizeGrid.transform.childCount; i++)
            {
                prizeGrid.transform.GetChild(i).gameObject.SetActive(false);
            }
            prizeGrid.Reposition();
        }
    }
}
