/*
 * Shows a seven-day login reward calendar and lets the player claim the selected day's award.
 * ProcessRelogin reads the stored login award data, marks each day as locked, claimable or
 * claimed, and selects the first unclaimed day. ShowUIData then fills the prize icons and sets the
 * claim button. Claiming sends a request for currentShowDay and records that day in
 * m_CurReqGetDay. The LoginActivityData reply rebuilds the calendar and pops that day's award.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReloginView : IView
{
	#region field
	
	//可领取按钮
	private UIButton btnGet;
    //奖励
    List<ItemIcon> prizeList;
    List<UISprite> dayList;
    private UILabel lblReloginDay;
	//已登陆天数
    private int loginDays;
    //已经点过领取按钮的天数
    private List<int> alreadyGetList;
    //记录上一次点击的按钮
    private GameObject lastClickObj;
    UIGrid prizeGrid;

    /// <summary>
    /// Stored before the claim request so the reply handler knows which day's award to pop. A later
    /// claim overwrites it.
    /// </summary>
    private int m_CurReqGetDay;//当前req的领取天数
    int currentShowDay = 1;
	#endregion
	
    #region UI Event

    protected override void Init()
    {
        prizeList = new List<ItemIcon>();
        dayList = new List<UISprite>();
        InitNGUI();
    }
    private void InitNGUI()
    {
        btnGet = GetChild<UIButton>("btnGet");
        EventDelegate.Add(btnGet.onClick, OnClickBtns);
        UIButton btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickBtns);      
        lblReloginDay = GetChild<UILabel>("content/lblDay");
        prizeGrid = GetChild<UIGrid>("content/award");
        // Exactly four prize slots are taken from the grid's first four children. ShowUIData
        // ignores any award past the fourth.
        for(int count =  0; count < 4;count ++)
        {
            GameObject itemObj = prizeGrid.GetChild(count).gameObject;
            ItemIcon item = new ItemIcon(itemObj);
            prizeList.Add(item);
        }
        for(int count = 0; count < 7; count ++)
        {
            // Day buttons are named 1 to 7, and OnClickDay parses that name back into the day
            // number.
            dayList.Add(GetChild<UISprite>("content/dayList/"+(count+1)));
            UIEventListener.Get(dayList[count].gameObject).onClick = OnClickDay;
        }
    }
	/// <summary>
	/// 面板显示时数据初始化
	/// </summary>
    protected override void OnShow()
    {        
		//事件接收
        AddLogicEventListener(LogicEventType.LoginActivityData);
        ProcessRelogin();
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }
	/// <summary>
	/// 面板隐藏时，断开事件接收
	/// </summary>
    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.LoginActivityData);
        lastClickObj = null;
    }
    /// <summary>
    /// //处理Relogin相关请求
    /// </summary>
    private void ProcessRelogin()
    {
        netData.LoginAwardData data = GamePlayer.Instance.m_loginAwardData;

        loginDays = data.loginDay;
        // Login days past seven are clamped, so 10 login days count as 7.
        if (loginDays >= 7)
            loginDays = 7;
        lblReloginDay.text = UIHelper.GetReplaceText("HaveContinuousLogin", loginDays);
        //awardDays：已经领取的信息
        alreadyGetList = data.awardDays;
        //没有领取的前七天中的第一天
        for (int count = 1; count < 8; count++)
        {
            // Keeps the last value tried. With days 1 and 2 claimed it stops at 3; with all seven
            // claimed it stays at 7.
            currentShowDay = count;
            if (!alreadyGetList.Contains(count))
            {
                break;
            }
        }
        //设置UIbtns的显示状态
        for (int count = 1; count < 8; count++)
        {
            dayList[count - 1].gameObject.transform.localScale = Vector3.one;
            GameObject Tip1 = UIHelper.GetChild(dayList[count - 1].gameObject, "Tip1");
            GameObject Tip2 = UIHelper.GetChild(dayList[count - 1].gameObject, "Tip2");
            GameObject Lock = UIHelper.GetChild(dayList[count - 1].gameObject, "Lock");
            GameObject arrow = UIHelper.GetChild(dayList[count - 1].gameObject, "arrow");
            Animation animation = UIHelper.GetChild(dayList[count - 1].gameObject, "arrow/GameObject").GetComponent<Animation>();
            
            if (!alreadyGetList.Contains(count))
            {
                // An unclaimed day d is locked while loginDays <= d - 1. For example, with 3 login
                // days, days 4–7 are locked and days 1–3 are claimable.
                if (loginDays <= count - 1)
                {
                    Tip1.SetActive(false);
                    Lock.SetActive(true);

                    arrow.SetActive(false);
                    animation.Stop();
                }
                else
                {
                    Tip1.SetActive(true);
                    Lock.SetActive(false);

                    arrow.SetActive(true);
                    animation.Play();
                }
                
                Tip2.SetActive(false);
            } 
            else
            {
                // A claimed day shows only Tip2, with no arrow animation.
                arrow.SetActive(false);
                animation.Stop();

                Tip1.SetActive(false);
                Tip2.SetActive(true);
                Lock.SetActive(false);
            }
            
        }
        // The selected day is enlarged without a tween and recorded as the last click, so the next
        // OnClickDay resets its scale.
        lastClickObj = dayList[currentShowDay - 1].gameObject;
        dayList[currentShowDay - 1].gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        ShowUIData(currentShowDay);
    }
	
	/// <summary>
	/// 收到服务器返回的领取奖励数据
	/// </summary>
	public override void OnReceiveLogicEvent(EventPackage package)
	{
        if (package.EventType == LogicEventType.LoginActivityData)
        {
            ProcessRelogin();
            RefreshBtnGet();

            AudioManager.Instance.Play2DSound("Sound_130020");

            // The popup uses the day sent with the last claim, not currentShowDay.
            ReloginDesc desc = DataManager.Instance.ReloginDescContainer.GetData(m_CurReqGetDay);
            if (desc != null)
                RichPopManager.Instance.PopPrizeByAwardStrArray(desc.m_award);
        }
	}
    /// <summary>
    /// 刷新Btn
    /// </summary>
	private void RefreshBtnGet()
	{
		ShowUIData(currentShowDay);
	}
    /// <summary>
    /// 显示本天要显示的内容
    /// </summary>
    /// <param name="day">本天的天数数字</param>
    private void ShowUIData(int day)
    {
        ReloginDesc desc = DataManager.Instance.ReloginDescContainer.GetData(day);
       
        GameObject effect = UIHelper.GetChild(btnGet.gameObject, "effect");
        // Each award string yields type, template id and count at indices 0, 1 and 2.
        string[] strs = desc.m_award;
        for (int count = 0; count < strs.Length; count++)
        {
            int awardType = XmlHelper.GetIntValue(strs[count], 0);
            int awardTemplateID = XmlHelper.GetIntValue(strs[count], 1);
            int num = XmlHelper.GetIntValue(strs[count], 2);

            if (count < prizeList.Count)
            {
                prizeList[count].RefreshIcon(awardTemplateID, awardType, num);
            }
        }
        //确定按钮show
        if (loginDays > day - 1 && !alreadyGetList.Contains(day)) //只有在登陆到这一天时才可领取当前天的奖励
        {
            // The collider is disabled too, so a disabled button takes no clicks.
            btnGet.collider.enabled = true;
            btnGet.SetState(UIButtonColor.State.Normal, true);
            effect.SetActive(true);
        } 
        else
        {
            btnGet.collider.enabled = false;
            btnGet.SetState(UIButtonColor.State.Disabled, true);
            effect.SetActive(false);
        }
        // The label shows Got for claimed days and Get otherwise, whether or not the day has been
        // reached.
        if (alreadyGetList.Contains(day))
        {
            btnGet.transform.Find("lblGet").gameObject.SetActive(false);
            btnGet.transform.Find("lblGot").gameObject.SetActive(true);
        }
        else
        {
            btnGet.transform.Find("lblGet").gameObject.SetActive(true);
            btnGet.transform.Find("lblGot").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// UIButton点击事件
    /// </summary>
    private void OnClickBtns()
    {
        // Both buttons share this handler and are told apart by GameObject name.
        string btnName = UIButton.current.name;
        if (btnName == "btnClose")
        {
            GUIManager.Instance.HideView<ReloginView>();
        }
        else if (btnName == "btnGet")
        {
            GetAward(currentShowDay);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "GetReloginAward");
        }
    }
    private void OnClickDay(GameObject go)
    {
       
        AudioManager.Instance.Play2DSound("Sound_130026");
        //附加tw组件，使按钮变大
        TweenScale tw = go.AddComponent<TweenScale>();
        tw.from = Vector3.one;
        tw.to = new Vector3(1.1f, 1.1f, 1.1f);
        tw.duration = 0.2f;
        //如果存在上一按钮，则销毁其变大的效果
        if (lastClickObj)
        {
            if (lastClickObj.GetComponent<TweenScale>())
            {
                GameObject.DestroyImmediate(lastClickObj.GetComponent<TweenScale>());
            }
            lastClickObj.transform.localScale = Vector3.one;
            if (lastClickObj != go)
            {
                lastClickObj = go;
            }
        }
        else
        {
            lastClickObj = go;
        }
        //字符串名称即为显示按钮所代表的天
        int day = int.Parse(go.name);
        currentShowDay = day;
        //显示相应天
        ShowUIData(day);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    private void GetAward(int day)
    {
        m_CurReqGetDay = day;
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("reLoginAward", day);
    }
    #endregion
}
