/*
 * Shows the pending invitations held by the player's FuBenManager, one row per entry, each row
 * with its own countdown and accept and decline buttons. UpdateInfo matches the row pool to the
 * manager's invite count, cloning the template row when rows are missing and hiding any extra
 * rows. It then starts a one-second repeating timer named "CDChange" that ticks every row in use.
 * FuBenPopView uses the same timer name and destroys it when it hides. A row whose countdown runs
 * out hides the whole FuBenPopView.
 */
using static CommonDefine;
using netData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FuBenInvitedPop : FuBenPopView
{
    /// <summary>
    /// One invitation row. Rows are pooled, and m_bIsUsed marks whether a row currently holds an
    /// invite and should receive timer ticks.
    /// </summary>
    public class SpecInviteItem
    {
	    private GameObject m_objWgt;

	    private UILabel m_lblText;

	    private UILabel m_lblRemainTime;

	    private UILabel m_lblTime;

	    private UIButton m_btnConfirm;

	    private UIButton m_btnCancel;

	    private TweenScale m_tcTime;

	    private UISprite m_sprPlayer;

	    private UILabel m_lblFightValue;

	    /// <summary>
	    /// Position of this row's invite in the manager's collections at the last UpdateInfo.
	    /// Cancel deletes the invite by this index.
	    /// </summary>
	    private int m_nIndex;

	    private int m_nFbType;

	    /// <summary>
	    /// Seconds left on the countdown, shown in lblCD and reduced by one on each "CDChange"
	    /// tick.
	    /// </summary>
	    private int m_nCurTime;

	    private int m_InvitPlayerCid;

	    private int m_nRemainTime;

	    public bool m_bIsUsed;

	    public SpecInviteItem(GameObject obj)
	    {
	        this.m_objWgt = obj;
	        this.m_lblText = UIHelper.GetChild<UILabel>(this.m_objWgt, "lblShow");
	        this.m_lblRemainTime = UIHelper.GetChild<UILabel>(this.m_objWgt, "lblRemain");
	        this.m_lblTime = UIHelper.GetChild<UILabel>(this.m_objWgt, "lblCD");
	        this.m_tcTime = this.m_lblTime.GetComponent<TweenScale>();
	        this.m_btnConfirm = UIHelper.GetChild<UIButton>(this.m_objWgt, "btnSure");
	        EventDelegate.Add(this.m_btnConfirm.onClick, new EventDelegate.Callback(this.OnBtnConfirmClick));
	        this.m_btnCancel = UIHelper.GetChild<UIButton>(this.m_objWgt, "btnCancel");
	        EventDelegate.Add(this.m_btnCancel.onClick, new EventDelegate.Callback(this.OnBtnCancelClick));
	        this.m_sprPlayer = UIHelper.GetChild<UISprite>(this.m_objWgt, "SprPlayer");
	        this.m_lblFightValue = UIHelper.GetChild<UILabel>(this.m_objWgt, "lblFightValue");
	    }

	    public void UpdateData(int index, FubenReqData data, int remainTime)
	    {
	        this.m_bIsUsed = true;
	        this.m_nIndex = index;
	        this.m_objWgt.SetActive(true);
	        this.m_nFbType = data.fuben;
	        this.m_InvitPlayerCid = data.cid;
	        // A fuben value of 2 selects the DongZhuo text and help limit. Any other value falls
	        // to the SheZhan text and limit.
	        if (data.fuben == 2)
	        {
	            this.m_lblText.text = UIHelper.GetReplaceText("InvitedFubenDongZhuo", new object[]
	            {
	                data.name
	            });
	            // Remaining helps equal the limit minus hasCnt, floored at 0. For example, with a
	            // limit of 5 and hasCnt of 7, the result -2 becomes 0 and the label reads "0/5".
	            this.m_nRemainTime = FuBenDefine.m_MaxDongZhuoHelpTime - (int)data.hasCnt;
	            this.m_nRemainTime = ((this.m_nRemainTime >= 0) ? this.m_nRemainTime : 0);
	            this.m_lblRemainTime.text = string.Format("{0}/{1}", this.m_nRemainTime, FuBenDefine.m_MaxDongZhuoHelpTime);
	        }
	        else
	        {
	            this.m_lblText.text = UIHelper.GetReplaceText("InvitedFubenSheZhan", new object[]
	            {
	                data.name
	            });
	            this.m_nRemainTime = FuBenDefine.m_MaxSheZhanHelpTime - (int)data.hasCnt;
	            this.m_nRemainTime = ((this.m_nRemainTime >= 0) ? this.m_nRemainTime : 0);
	            this.m_lblRemainTime.text = string.Format("{0}/{1}", this.m_nRemainTime, FuBenDefine.m_MaxSheZhanHelpTime);
	        }
	        this.m_lblTime.text = remainTime.ToString();
	        this.m_nCurTime = remainTime;
	        // Replays the scale tween on the countdown label from its start each time the number
	        // is set.
	        this.m_tcTime.ResetToBeginning();
	        this.m_tcTime.PlayForward();
	        this.m_lblFightValue.text = data.fightValue.ToString();
	        UIHelper.SetPlayerHeadSprite(this.m_sprPlayer, DataManager.Instance.PlayerDescContainer.GetMiddleHead(data.playerId));
	    }

	    public void UpdateTime()
	    {
	        // The check runs before the decrement. A row given 2 seconds shows 1, then 0, and only
	        // on the third tick destroys the shared timer and hides the whole FuBenPopView, which
	        // takes every other row with it.
	        if (this.m_nCurTime <= 0)
	        {
	            TimerManager.Instance.Destroy("CDChange");
	            GUIManager.Instance.HideView<FuBenPopView>();
	            return;
	        }
	        this.m_nCurTime--;
	        this.m_lblTime.text = this.m_nCurTime.ToString();
	        this.m_tcTime.ResetToBeginning();
	        this.m_tcTime.PlayForward();
	    }

	    private void OnBtnConfirmClick()
	    {
	        // Only types 2 and 3 send a join request. Any other type skips the request but still
	        // clears all invites and hides the row.
	        if (this.m_nFbType == 2)
	        {
	            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqAddTeam2(this.m_InvitPlayerCid);
	        }
	        else if (this.m_nFbType == 3)
	        {
	            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqAddTeam3(this.m_InvitPlayerCid);
	        }
	        // Accepting one invite clears the manager's whole invite data, not just this entry.
	        GamePlayer.Instance.GetFuBenManager().ClearFBInvitedData();
	        this.Hide();
	    }

	    private void OnBtnCancelClick()
	    {
	        // Declining hides the whole pop view first, then removes only this row's entry from
	        // the manager by its index.
	        GUIManager.Instance.HideView<FuBenPopView>();
	        GamePlayer.Instance.GetFuBenManager().DelFBInvitedData(this.m_nIndex);
	        this.Hide();
	    }

	    public void Show()
	    {
	        this.m_objWgt.SetActive(true);
	    }

	    public void Hide()
	    {
	        // Clearing m_bIsUsed stops UpdateAllTime from ticking this row while it sits hidden in
	        // the pool.
	        this.m_bIsUsed = false;
	        this.m_objWgt.SetActive(false);
	    }
	}

	private GameObject m_objWgt;

	private GameObject m_objInviteTemplate;

	private UIScrollView m_scrollView;

	private UIGrid m_grid;

	private UIButton m_btnClear;

	private UIButton m_btnHide;

	private FuBenManager m_FubenManager;

	/// <summary>
	/// Row pool, kept in the same index order as the manager's invite data. The pool only grows,
	/// and rows past the current count are hidden.
	/// </summary>
	private List<SpecInviteItem> m_nInviteList = new List<SpecInviteItem>();

	public FuBenInvitedPop(GameObject obj)
	{
	    this.m_objWgt = obj;
	    this.WidgetInit();
	    // Cached after WidgetInit. UpdateInfo reads the invite count through GetFuBenManager() but
	    // reads the entries through this cached reference.
	    this.m_FubenManager = GamePlayer.Instance.GetFuBenManager();
	}

	private void WidgetInit()
	{
	    this.m_objInviteTemplate = UIHelper.GetChild(this.m_objWgt, "Scroll View/Grid/SpecItem");
	    this.m_scrollView = UIHelper.GetChild<UIScrollView>(this.m_objWgt, "Scroll View");
	    this.m_grid = UIHelper.GetChild<UIGrid>(this.m_objWgt, "Scroll View/Grid");
	    this.m_btnClear = UIHelper.GetChild<UIButton>(this.m_objWgt, "Btn_Clear");
	    EventDelegate.Add(this.m_btnClear.onClick, new EventDelegate.Callback(this.OnBtnClearClick));
	    this.m_btnHide = UIHelper.GetChild<UIButton>(this.m_objWgt, "Background");
	    EventDelegate.Add(this.m_btnHide.onClick, new EventDelegate.Callback(this.OnBtnHideClick));
	}

	public void UpdateInfo()
	{
	    // Indexes 0 to count-1 are read from both m_nInvitedDic and m_nInviteTimeDic, so both must
	    // hold an entry for each of those indexes.
	    int count = GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count;
	    for (int i = 0; i < count; i++)
	    {
	        // A row is cloned only when the pool has none at this index; existing rows are rebound
	        // in place.
	        if (this.m_nInviteList.Count <= i)
	        {
	            GameObject obj = this.CloneTemplate(this.m_objInviteTemplate);
	            FuBenInvitedPop.SpecInviteItem item = new FuBenInvitedPop.SpecInviteItem(obj);
	            this.m_nInviteList.Add(item);
	        }
	        this.m_nInviteList[i].UpdateData(i, this.m_FubenManager.m_nInvitedDic[i], this.m_FubenManager.m_nInviteTimeDic[i]);
	    }
	    for (int j = count; j < this.m_nInviteList.Count; j++)
	    {
	        this.m_nInviteList[j].Hide();
	    }
	    // Lays out the grid again after rows change visibility, then moves the scroll view back to
	    // its start.
	    this.m_grid.Reposition();
	    this.m_scrollView.ResetPosition();
	    // Starts the shared one-second timer. It keeps running until HideWgt, an expiring row, or
	    // FuBenPopView's OnHide or OnDestroy destroys "CDChange".
	    TimerManager.Instance.AddRealTimerRepeat("CDChange", 1f, new TimerManager.TimerManagerHandler(this.UpdateAllTime));
	}

	private void UpdateAllTime()
	{
	    for (int i = 0; i < this.m_nInviteList.Count; i++)
	    {
	        if (this.m_nInviteList[i].m_bIsUsed)
	        {
	            this.m_nInviteList[i].UpdateTime();
	        }
	    }
	}

	/// <summary>
	/// Only clears the manager's data. The rows shown here stay as they are until UpdateInfo runs
	/// again.
	/// </summary>
	private void OnBtnClearClick()
	{
	    GamePlayer.Instance.GetFuBenManager().ClearFBInvitedData();
	}

	/// <summary>
	/// Closes the whole pop view and calls RichPopManager.EndPopShow. This handler does not destroy
	/// "CDChange" itself.
	/// </summary>
	private void OnBtnHideClick()
	{
	    this.m_objWgt.SetActive(false);
	    GUIManager.Instance.HideView<FuBenPopView>();
	    RichPopManager.Instance.EndPopShow();
	}

	public void ShowWgt()
	{
	    this.m_objWgt.SetActive(true);
	}

	public void HideWgt()
	{
	    // The timer is destroyed before hiding, so no further tick reaches the rows.
	    TimerManager.Instance.Destroy("CDChange");
	    this.m_objWgt.SetActive(false);
	}
}
