/*
 * Runs one day cell of a sign-in calendar. Refresh first classifies the day against the player's
 * login-award data (signInCnt, signInTCnt and canSignIn) into one of four states. From that state
 * it sets the mask, check sprite, effect and resign button, and picks the item icon's click
 * handler. Clicking today's claimable icon sends a sign-in request and clears canSignIn locally.
 * The resign button checks gold against a cost, then either asks to confirm a fill-in sign or
 * offers to open recharge.
 */
using UnityEngine;
using netData;

public class SignInObj
{
    public GameObject m_CacheObj;
    public int m_DayKey;
    /// <summary>
    /// One-based day number; it is compared as m_Day - 1 against signInCnt.
    /// </summary>
    public int m_Day;
    public SignInDesc m_DescData;
    public ItemIcon m_ItemIcon;
    private UISprite m_SignSprite;
    private GameObject m_MaskObj;
    private GameObject m_Effect;
    private UIButton btnResign;
    /// <summary>
    /// Set by CheckSignDayType and read by Refresh, so the check has to run before the branches
    /// below.
    /// </summary>
    private int type;
    private DailyView viewObj;
    private GameObject m_Multiply;

    public SignInObj(GameObject go, SignInDesc data, int day, DailyView view)
    {
        m_CacheObj = go;
        m_DescData = data;
        m_Day = day;

        btnResign = UIHelper.GetChild<UIButton>(m_CacheObj, "btnReSign");
        EventDelegate.Add(btnResign.onClick, OnClickResign);

        m_Effect = UIHelper.GetChild(m_CacheObj, "effect");
        m_MaskObj = UIHelper.GetChild(m_CacheObj, "signMark");
        m_SignSprite = UIHelper.GetChild<UISprite>(m_CacheObj, "singSprite");
        m_Multiply = UIHelper.GetChild(m_CacheObj, "vip");
        m_ItemIcon = new ItemIcon(UIHelper.GetChild(go, "itemIcon"));
        m_ItemIcon.RefreshIcon(data.m_award);
        m_ItemIcon.Show();

        viewObj = view;
    }

    public void Refresh()
    {
        CheckSignDayType();

        m_SignSprite.gameObject.SetActive(true);
        m_Effect.SetActive(false);

        if (type == 1)
        {
            m_MaskObj.gameObject.SetActive(true);
            if (GamePlayer.Instance.m_loginAwardData.canSignIn)
            {
                m_SignSprite.gameObject.SetActive(false);
                m_Effect.SetActive(true);
            }
            else
            {
                m_SignSprite.gameObject.SetActive(true);
                m_SignSprite.spriteName = "1";
                m_Effect.SetActive(false);
            }
        }
        else if (type == 2)
        {
            m_MaskObj.SetActive(true);
            m_SignSprite.gameObject.SetActive(false);
            m_Effect.SetActive(false);
        }
        else if (type == 3)
        {
            m_MaskObj.gameObject.SetActive(true);
            m_SignSprite.gameObject.SetActive(true);
            m_SignSprite.spriteName = "1";
            m_Effect.SetActive(false);
        }
        else if (type == 4)
        {
            // A later day, or today once the counts match: nothing is overlaid.
            m_MaskObj.gameObject.SetActive(false);
            m_SignSprite.gameObject.SetActive(false);
            m_Effect.SetActive(false);
        }

        // The multiplier marker is hidden in every state.
        m_Multiply.SetActive(false);
    }

    void OnSign(GameObject go)
    {
        string aw = m_DescData.m_award;

        viewObj.SetSignPopPrize(aw);
        // Pops the prize locally before the request is sent.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("signInAward", 1);

        //客户端自己维护  不需要再发请求
        GamePlayer.Instance.m_loginAwardData.canSignIn = false;
    }

    void OnShowTip(GameObject go)
    {
        // Reads field 0 of the award string as the amount and field 1 as the icon type.
        int number = XmlHelper.GetIntValue(m_DescData.m_award, 0);
        int type = XmlHelper.GetIntValue(m_DescData.m_award, 1);

        UIHelper.ShowTipByAward(number, (ICON_TYPE)type);
    }

    /// <summary>
    /// Compares the zero-based day with signInCnt; with signInCnt 3, days 1 to 3 get type 3, day 4
    /// is today's slot, and days 5 and up get type 4. For today's slot, canSignIn gives type 1;
    /// otherwise equal signInCnt and signInTCnt give type 4, and any other case gives type 2.
    /// </summary>
    void CheckSignDayType()//1今天可签  2 今天不可签 3已签并不超过今天 4未签并超过今天
    {
        int signDay = GamePlayer.Instance.m_loginAwardData.signInCnt;
        int rightDay = GamePlayer.Instance.m_loginAwardData.signInTCnt;

        if ((m_Day - 1) == signDay)
        {
            if (GamePlayer.Instance.m_loginAwardData.canSignIn)
            {
                type = 1;
            }
            else if (signDay == rightDay)
            {
                type = 4;
            }
            else
            {
                type = 2;
            }
        }
        else if ((m_Day - 1) < signDay)
        {
            type = 3;
        }
        else
        {
            type = 4;
        }


        // Clears the old handler before a new one is assigned, since Refresh may run many times on
        // the same icon.
        m_ItemIcon.ClearClickDel();

        if (type == 2)
        {
            btnResign.gameObject.SetActive(true);
            // Type 2 returns early after wiring the tip, and type 1 wires signing instead; every
            // other type falls through to the tip below.
            UIEventListener.Get(m_ItemIcon.cacheObj).onClick = OnShowTip;
            return;
        }
        else if (type == 1)
        {
            btnResign.gameObject.SetActive(false);
            UIEventListener.Get(m_ItemIcon.cacheObj).onClick = OnSign;
            return;

        }
        else
        {
            btnResign.gameObject.SetActive(false);
        }
        UIEventListener.Get(m_ItemIcon.cacheObj).onClick = OnShowTip;
    }

    void OnClickResign()
    {
        int a = VersionDifferenceConstantManager.Instance.GetResignInCost();
        if (GamePlayer.Instance.Gold >= a)
        {
            // ReSignDay runs only if the player confirms, and the cost is passed along for
            // display.
            GUIManager.Instance.ShowPopView(POP_TYPE.ReSign, "FillSignTip", ReSignDay, null, a);
        }
        else
        {
            GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
        }

    }

    void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    /// <summary>
    /// Mirrors OnSign but sends "fillSignIn" and leaves canSignIn unchanged.
    /// </summary>
    void ReSignDay(params object[] args)
    {
        string aw = m_DescData.m_award;

        viewObj.SetSignPopPrize(aw);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("fillSignIn", 1);
    }

}
