/*
 * Hosts three pop-ups as child panels of one view on Layer1: the is-fighting notice, the
 * invitation list and the kicked notice. While shown, it listens for FB_PopView, ZhuZhan and
 * ZhuZhanClear events. FB_PopView chooses which single panel to show, and the ZhuZhan events
 * refresh the invitation list. Hiding the view turns every panel off, destroys the shared
 * "CDChange" countdown timer and removes the listeners.
 */
using netData;
using UnityEngine;

public class FuBenPopView : IView
{
	public class IsFightingPop
	{
		private GameObject m_objWgt;

		private UIButton m_btnHide;

		/// <summary>
		/// FuBen type passed to Show. When the notice closes, it decides which of the two FuBen
		/// views is also hidden.
		/// </summary>
		private int m_nCurFbType;

		public IsFightingPop(GameObject obj)
		{
			this.m_objWgt = obj;
			this.m_btnHide = UIHelper.GetChild<UIButton>(this.m_objWgt, "btnOK");
			EventDelegate.Add(this.m_btnHide.onClick, new EventDelegate.Callback(this.OnBtnHideClick));
		}

		public void Show(int fbType)
		{
			this.m_nCurFbType = fbType;
			this.m_objWgt.SetActive(true);
		}

		private void OnBtnHideClick()
		{
			this.m_objWgt.SetActive(false);
			GUIManager.Instance.HideView<FuBenPopView>();
			// Type 2 closes FuBenDongZhuoView; every other type closes FuBenSheZhanView.
			if (this.m_nCurFbType == 2)
			{
				GUIManager.Instance.HideView<FuBenDongZhuoView>();
			}
			else
			{
				GUIManager.Instance.HideView<FuBenSheZhanView>();
			}
		}
	}

	public class FuBenKickedPop
	{
		private GameObject m_objWgt;

		private UIButton m_btnHide;

		/// <summary>
		/// True from Show until HideWgt. Callers check it so that HideWgt, and with it
		/// RichPopManager.EndPopShow, runs only while the notice is up.
		/// </summary>
		public bool m_bIsShow;

		public FuBenKickedPop(GameObject obj)
		{
			this.m_objWgt = obj;
			this.m_btnHide = UIHelper.GetChild<UIButton>(this.m_objWgt, "SpriteClose");
			EventDelegate.Add(this.m_btnHide.onClick, new EventDelegate.Callback(this.OnBtnHideClick));
		}

		public void Show()
		{
			this.m_bIsShow = true;
			this.m_objWgt.SetActive(true);
			// Showing the kicked notice also closes both FuBen views.
			GUIManager.Instance.HideView<FuBenSheZhanView>();
			GUIManager.Instance.HideView<FuBenDongZhuoView>();
		}

		public void HideWgt()
		{
			this.m_bIsShow = false;
			this.m_objWgt.SetActive(false);
			RichPopManager.Instance.EndPopShow();
		}

		/// <summary>
		/// HideWgt clears m_bIsShow before the view is hidden, so a later check of the flag, such
		/// as the one in OnHide, does not hide the notice a second time.
		/// </summary>
		private void OnBtnHideClick()
		{
			this.HideWgt();
			GUIManager.Instance.HideView<FuBenPopView>();
		}
	}

	private GameObject m_objIsFighting;

	private FuBenPopView.IsFightingPop m_IsFightingPop;

	private GameObject m_objFubenInvited;

	private FuBenInvitedPop m_FubenInvitedPop;

	private GameObject m_objFubenBeKicked;

	private FuBenPopView.FuBenKickedPop m_FuBenKickedPop;

	public FuBenPopView()
	{
	}

	protected override void Init()
	{
		this.m_Layer = UILayer.Layer1;
		this.m_IsStack = false;
		this.m_IsAudio = false;
		this.WidgetInit();
	}

	protected override void OnShow()
	{
		// Listeners are added here and removed in OnHide, so events are handled only while the
		// view is shown.
		base.AddLogicEventListener(LogicEventType.FB_PopView);
		base.AddLogicEventListener(LogicEventType.ZhuZhan);
		base.AddLogicEventListener(LogicEventType.ZhuZhanClear);
	}

	protected override void OnHide()
	{
		this.m_objIsFighting.SetActive(false);
		this.m_objFubenInvited.SetActive(false);
		// Only a kicked notice that is showing goes through HideWgt, which also calls EndPopShow.
		// The other panels are simply deactivated.
		if (this.m_FuBenKickedPop.m_bIsShow)
		{
			this.m_FuBenKickedPop.HideWgt();
		}
		this.m_objFubenBeKicked.SetActive(false);
		// Stops the invite countdown so no invite row keeps counting while the view is hidden.
		TimerManager.Instance.Destroy("CDChange");
		base.RemoveLogicEventListener(LogicEventType.FB_PopView);
		base.RemoveLogicEventListener(LogicEventType.ZhuZhan);
		base.RemoveLogicEventListener(LogicEventType.ZhuZhanClear);
	}

	protected override void OnDestroy()
	{
		TimerManager.Instance.Destroy("CDChange");
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		// In the payload, EventObject[0] is the FuBenPopType as an int and EventObject[1] is the
		// FuBen type. All three panels are switched off before one is chosen.
		if (package.EventType == LogicEventType.FB_PopView && package.EventObject.Length > 0)
		{
			this.m_objIsFighting.SetActive(false);
			this.m_objFubenBeKicked.SetActive(false);
			this.m_objFubenInvited.SetActive(false);
			FuBenPopType fuBenPopType = (FuBenPopType)((int)package.EventObject[0]);
			int fbType = (int)package.EventObject[1];
			if (fuBenPopType == FuBenPopType.FuBenIsFighting)
			{
				if (this.m_FuBenKickedPop.m_bIsShow)
				{
					this.m_FuBenKickedPop.HideWgt();
				}
				this.m_objIsFighting.SetActive(true);
				this.m_IsFightingPop.Show(fbType);
			}
			else if (fuBenPopType == FuBenPopType.FuBenInvited)
			{
				if (this.m_FuBenKickedPop.m_bIsShow)
				{
					this.m_FuBenKickedPop.HideWgt();
				}
				// With no invites, the invite panel stays off and every panel remains hidden.
				if (GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count > 0)
				{
					this.m_FubenInvitedPop.ShowWgt();
					this.m_FubenInvitedPop.UpdateInfo();
				}
			}
			else if (fuBenPopType == FuBenPopType.FuBenKicked)
			{
				this.m_FuBenKickedPop.Show();
			}
		}
		else if (package.EventType == LogicEventType.ZhuZhan || package.EventType == LogicEventType.ZhuZhanClear)
		{
			// ZhuZhan events rebuild the invite list whether or not its panel is visible, and they
			// register the "CDChange" timer again.
			this.m_FubenInvitedPop.UpdateInfo();
		}
	}

	/// <summary>
	/// Each pop wraps a named child object. The invite list lives under "DongZhuoInvitePop"
	/// whatever the FuBen type.
	/// </summary>
	private void WidgetInit()
	{
		this.m_objIsFighting = base.GetChild("IsFightingPop");
		this.m_IsFightingPop = new FuBenPopView.IsFightingPop(this.m_objIsFighting);
		this.m_objFubenInvited = base.GetChild("DongZhuoInvitePop");
		this.m_FubenInvitedPop = new FuBenInvitedPop(this.m_objFubenInvited);
		this.m_objFubenBeKicked = base.GetChild("BeKickedPop");
		this.m_FuBenKickedPop = new FuBenPopView.FuBenKickedPop(this.m_objFubenBeKicked);
	}
}
