/*
 * Shows the top three players of last week's cross-server ranking as 3D avatars, along with the
 * champion prize and whether it can be claimed. Init wires the buttons and the group dropdown,
 * builds three podium slots and reads the prize from a config string. OnShow hides the slots,
 * subscribes to three logic events and requests last week's ranking for a group. When the ranking
 * event arrives, RefreshPosData fills the slots and renders their avatars into a texture, then
 * RefreshCanGet updates the prize icon and tip. Whether the player can join cross-server fights
 * (CanKuaFu) decides which group is used throughout.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using netData;

public class PvpKuaFuView : IView 
{
	private UIButton m_BtnClose;

	/// <summary>
	/// Podium slots in rank order: index 0 is first place, 1 is second and 2 is third.
	/// </summary>
	private List<PvpKuaFuPlayer> m_PlayerList;

	private UIButton m_BtnAwardList;

	private UIButton m_BtnScore;

	private ItemIcon m_PrizeItem;

	private GameObject m_CanGetObj;

	private AwardData m_PrizeData;

	private UIButton m_BtnFight;

	private UILabel m_LblAwardTip;

	/// <summary>
	/// Text before the first space in the first-place player's name. It survives between refreshes,
	/// so it keeps its old value when a new name has no space.
	/// </summary>
	private string m_ServerName;

	private UITexture m_ModelRenderTex;

	private RankDropdown m_DropContainer;

	private int m_SelfGroup;

	public PvpKuaFuView()
	{
	}

	protected override void Init()
	{
		base.Init();
		this.m_Layer = UILayer.Layer1;
		this.m_PlayerList = new List<PvpKuaFuView.PvpKuaFuPlayer>();
		this.m_BtnClose = base.GetChild<UIButton>("btnClose");
		EventDelegate.Add(this.m_BtnClose.onClick, new EventDelegate.Callback(this.Hide));
		this.m_BtnAwardList = base.GetChild<UIButton>("btnAward");
		this.m_BtnScore = base.GetChild<UIButton>("btnScore");
		EventDelegate.Add(this.m_BtnScore.onClick, new EventDelegate.Callback(this.OnClickBtnScore));
		EventDelegate.Add(this.m_BtnAwardList.onClick, new EventDelegate.Callback(this.OnClickOpenAwardList));
		// Builds slots from the children named "1" to "3". Each slot gets its 1-based index, which
		// RefreshData uses to pick a default model for an empty rank.
		for (int i = 1; i < 4; i++)
		{
			PvpKuaFuView.PvpKuaFuPlayer pvpKuaFuPlayer = new PvpKuaFuView.PvpKuaFuPlayer(base.GetChild(i.ToString()), i);
			this.m_PlayerList.Add(pvpKuaFuPlayer);
		}
		this.m_PrizeItem = new ItemIcon(base.GetChild("prizeItem"));
		this.m_PrizeItem.lblName.gameObject.SetActive(false);
		this.m_CanGetObj = base.GetChild("prizeItem/effect");
		// The prize config string is read by position: field 0 is the template id, field 1 the
		// type and field 2 the count.
		string kuaFuDefine = CommonDefine.KuaFuDefine.m_ChampionPrize;
		this.m_PrizeData = new AwardData();
		this.m_PrizeData.tempID = XmlHelper.GetIntValue(kuaFuDefine, 0);
		this.m_PrizeData.type = XmlHelper.GetIntValue(kuaFuDefine, 1);
		this.m_PrizeData.num = XmlHelper.GetIntValue(kuaFuDefine, 2);
		this.m_BtnFight = base.GetChild<UIButton>("btnFight");
		EventDelegate.Add(this.m_BtnFight.onClick, new EventDelegate.Callback(this.OnClickFight));
		this.m_LblAwardTip = base.GetChild<UILabel>("lblTip");
		this.m_ModelRenderTex = base.GetChild<UITexture>("ModelRenderTex");
		this.m_DropContainer = new RankDropdown(base.GetChild("ChangeGroup"));
		this.m_DropContainer.OnSelect = new RankDropClick(this.SelectDropItem);
		RankDropdown mDropContainer = this.m_DropContainer;
		List<ERankGroup> erankGroups = new List<ERankGroup>();
		// Removes the "All" group from the dropdown, so only specific groups can be picked.
		erankGroups.Add(ERankGroup.All);
		mDropContainer.HideType(erankGroups);
		// The callback that gives the dropdown the player's own group: the fight-list group when
		// CanKuaFu is true, otherwise the PVP manager's group.
		if (GamePlayer.Instance.CanKuaFu)
		{
			this.m_DropContainer.OnSelfGroup = new DelSelfGroup(this.GetLastGroup);
		}
		else
		{
			this.m_DropContainer.OnSelfGroup = new DelSelfGroup(GamePlayer.Instance.GetPvpManager().GetPvpGroup);
		}
		Debuger.Log(string.Concat("GamePlayer.Instance.GetPvpManager().GetPvpGroup : ", GamePlayer.Instance.GetPvpManager().GetPvpGroup()));
		UIButton child = base.GetChild<UIButton>("Btn_Share");
		EventDelegate.Add(child.onClick, new EventDelegate.Callback(this.OnShowShare));
		// The share button appears only when the SDK reports that sharing should be shown.
		child.gameObject.SetActive(QTGameSdk.NeedShowShare());
	}

	protected override void OnShow()
	{
		for (int i = 0; i < this.m_PlayerList.Count; i++)
		{
			// Slots stay hidden until ranking data arrives. RefreshData turns each one back on.
			this.m_PlayerList[i].m_GameObject.SetActive(false);
		}
		// These listeners are added on every show and removed together in OnHide, so each show has
		// one set.
		this.AddLogicEventListener(LogicEventType.KuaFuRank_LastWeek);
		this.AddLogicEventListener(LogicEventType.Kuafu_CanGetPrize);
		this.AddLogicEventListener(LogicEventType.Kuafu_FinishGetPrize);
		if (GamePlayer.Instance.CanKuaFu)
		{
			// The same group rule as the dropdown callback in Init, so the first request matches
			// the group the dropdown reports as the player's own.
			GamePlayer.Instance.GetKuaFuManager().RequestRankList(EKuaFuRankType.Last, (ERankGroup)this.GetLastGroup());
		}
		else
		{
			GamePlayer.Instance.GetKuaFuManager().RequestRankList(EKuaFuRankType.Last, (ERankGroup)GamePlayer.Instance.GetPvpManager().GetPvpGroup());
		}
	}

	public override EscapeState OnEscape()
	{
		this.Hide();
		return EscapeState.Hide;
	}

	protected override void OnHide()
	{
		LogicEventDispatcher.Instance.RemoveListener(this);
		AvatarCreator.CloseTargetRender();
	}

	private void SelectDropItem(ERankGroup group)
	{
		GamePlayer.Instance.GetKuaFuManager().RequestRankList(EKuaFuRankType.Last, group);
	}

	private void OnClickOpenAwardList()
	{
		GUIManager.Instance.ShowView<PvpKuaFuAwardView>();
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		base.OnReceiveLogicEvent(package);
		if (package.EventType == LogicEventType.KuaFuRank_LastWeek)
		{
			if (GamePlayer.Instance.CanKuaFu)
			{
				// Sets the dropdown's label to the group the data belongs to. When CanKuaFu is
				// false it uses the group that was last requested.
				this.m_DropContainer.m_SetItem.SetGroup(GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.group);
			}
			else
			{
				this.m_DropContainer.m_SetItem.SetGroup((int)GamePlayer.Instance.GetKuaFuManager().m_RequestGroup);
			}
			this.RefreshPosData(GamePlayer.Instance.GetKuaFuManager().LastWeekRank);
			this.RefreshCanGet();
			return;
		}
		if (package.EventType == LogicEventType.Kuafu_CanGetPrize)
		{
			this.RefreshCanGet();
			return;
		}
		if (package.EventType == LogicEventType.Kuafu_FinishGetPrize)
		{
			this.RefreshCanGet();
		}
	}

	private int GetLastGroup()
	{
		return GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.group;
	}

	private void RefreshCanGet()
	{
		// The claim state decides the display. With 0 the icon has no click handler; with 1 the
		// effect is shown and clicking the icon sends a claim request; with 2 a red "already
		// received" tip is shown. Any other value leaves the view unchanged.
		int mCanGetPrzie = GamePlayer.Instance.GetKuaFuManager().m_CanGetPrzie;
		if (mCanGetPrzie == 0)
		{
			this.m_CanGetObj.SetActive(false);
			// The tip text changes only when a server name is known. Otherwise it keeps whatever
			// RefreshPosData or an earlier call left there.
			if (!string.IsNullOrEmpty(this.m_ServerName))
			{
				this.m_LblAwardTip.text = UIHelper.GetReplaceText("KuaFuCanGetAward", new object[] { this.m_ServerName });
			}
			this.m_PrizeItem.RefreshIcon(this.m_PrizeData.type, this.m_PrizeData.tempID, this.m_PrizeData.num, null);
			this.m_PrizeItem.SetTipDel();
			this.m_LblAwardTip.color = Color.green;
			return;
		}
		if (mCanGetPrzie == 1)
		{
			this.m_CanGetObj.SetActive(true);
			if (!string.IsNullOrEmpty(this.m_ServerName))
			{
				this.m_LblAwardTip.text = UIHelper.GetReplaceText("KuaFuCanGetAward", new object[] { this.m_ServerName });
			}
			this.m_PrizeItem.RefreshIcon(this.m_PrizeData.type, this.m_PrizeData.tempID, this.m_PrizeData.num, new UIEventListener.VoidDelegate(this.OnClickGetPrize));
			this.m_LblAwardTip.color = Color.green;
			return;
		}
		if (mCanGetPrzie != 2)
		{
			return;
		}
		this.m_CanGetObj.SetActive(false);
		this.m_PrizeItem.RefreshIcon(this.m_PrizeData.type, this.m_PrizeData.tempID, this.m_PrizeData.num, null);
		this.m_LblAwardTip.text = UIHelper.GetReplaceText("HaveGottenReward", new object[0]);
		this.m_LblAwardTip.color = Color.red;
	}

	private void OnClickFight()
	{
		if (GamePlayer.Instance.CanKuaFu)
		{
			GUIManager.Instance.ShowView<PvpKuaFuFightView>();
			return;
		}
		// A player who cannot join gets a popup, filled with the player's cross-server range,
		// instead of the fight view.
		GUIManager.Instance.ShowPopView("KuaFuOpen", new object[] { GamePlayer.Instance.KuaFuRange });
	}

	private void OnClickBtnScore()
	{
		// The rank type is set on the manager before the rank view is shown.
		GamePlayer.Instance.GetKuaFuManager().SpecialType = EKuaFuRankType.Week;
		GUIManager.Instance.ShowView<PvpKuaFuRankView>();
	}

	private void OnClickGetPrize(GameObject go)
	{
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetKuafuPrize();
	}

	private void RefreshPosData(RankInfoData data)
	{
		// Prize descriptions come from the group that was last requested, which the dropdown and
		// OnShow both set through RequestRankList.
		ERankGroup mRequestGroup = GamePlayer.Instance.GetKuaFuManager().m_RequestGroup;
		List<CenterVieWeekDesc> groupPrizeList = DataManager.Instance.CenterVieWeekDescContainer.GetGroupPrizeList((int)mRequestGroup);
		List<CenterVieWeekDesc> centerVieWeekDescs = new List<CenterVieWeekDesc>();
		// Copies the group's first three prize entries, one for each podium place. The group list
		// must have at least three entries for indexing it here to succeed.
		for (int i = 0; i < 3; i++)
		{
			centerVieWeekDescs.Add(groupPrizeList[i]);
		}
		for (int j = 0; j < this.m_PlayerList.Count; j++)
		{
			CenterVieWeekDesc centerVieWeekDesc = null;
			if (j < centerVieWeekDescs.Count)
			{
				centerVieWeekDesc = centerVieWeekDescs[j];
			}
			// Ranks with no entry, for example when only two players are listed, get null, so the
			// slot shows its "no name" label and a default model.
			if (j >= data.list.Count)
			{
				this.m_PlayerList[j].RefreshData(null, centerVieWeekDesc);
			}
			else
			{
				this.m_PlayerList[j].RefreshData(data.list[j], centerVieWeekDesc);
			}
		}
		// Renders the three slots' avatars, in rank order, into the shared texture. OnHide closes
		// this render.
		if (this.m_PlayerList.Count >= 3)
		{
			this.m_ModelRenderTex.mainTexture = AvatarCreator.OpenKafuTargetRender(this.m_PlayerList[0].AvatarObj, this.m_PlayerList[1].AvatarObj, this.m_PlayerList[2].AvatarObj);
		}
		// An empty ranking clears the tip and returns before the server name or prize state is
		// updated.
		if (data.list.Count <= 0)
		{
			this.m_LblAwardTip.text = string.Empty;
			return;
		}
		string str = data.list[0].charInfo.name;
		// For example, a first-place name "S12 Hero" gives the server name "S12". A name with no
		// space keeps the previous value.
		if (str.Contains(" "))
		{
			this.m_ServerName = str.Substring(0, str.IndexOf(" "));
		}
		this.RefreshCanGet();
	}

	private void OnShowShare()
	{
		ShareManager.Instance.SettingHeroShare(GamePlayer.Instance.Cid, ShareType.DianFeng);
	}

	/// <summary>
	/// One podium slot. It owns its avatar GameObject and replaces it on each refresh.
	/// </summary>
	internal class PvpKuaFuPlayer
	{
		public GameObject m_GameObject;

		private UILabel m_LblName;

		private UILabel m_LblNoName;

		private UISprite m_SpTitle;

		private UILabel m_LblTitle;

		private UILabel m_LblScore;

		private int m_Index;

		private GameObject m_AvatarObj;

		private Vector3 m_ModelPostion;

		public GameObject AvatarObj
		{
			get
			{
				return this.m_AvatarObj;
			}
		}

		public PvpKuaFuPlayer(GameObject go, int index)
		{
			this.m_GameObject = go;
			this.m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
			this.m_LblTitle = UIHelper.GetChild<UILabel>(go, "title/Label");
			this.m_SpTitle = UIHelper.GetChild<UISprite>(go, "title/Sprite");
			this.m_LblScore = UIHelper.GetChild<UILabel>(go, "lblScore");
			this.m_LblNoName = UIHelper.GetChild<UILabel>(go, "lblNoName");
			this.m_Index = index;
		}

		/// <summary>
		/// Picks a model id: the player's playerId when there is data, otherwise the config default
		/// at position m_Index - 1, so slot 1 uses element 0. If the index is past the end of the
		/// array, the id stays 0.
		/// </summary>
		public void RefreshData(RankCharData data, CenterVieWeekDesc awardData)
		{
			this.m_GameObject.SetActive(true);
			int[] mDefaultModel = CommonDefine.KuaFuDefine.m_DefaultModel;
			int num = 0;
			if (data == null)
			{
				this.m_LblScore.gameObject.SetActive(false);
				this.m_LblName.gameObject.SetActive(false);
				this.m_LblNoName.gameObject.SetActive(true);
				if (this.m_Index <= mDefaultModel.Length)
				{
					num = mDefaultModel[this.m_Index - 1];
				}
			}
			else
			{
				this.m_LblName.gameObject.SetActive(true);
				this.m_LblNoName.gameObject.SetActive(false);
				this.m_LblScore.gameObject.SetActive(true);
				this.m_LblScore.text = UIHelper.GetReplaceText("Score2", new object[] { data.charInfo.money });
				this.m_LblName.text = data.charInfo.name;
				num = data.charInfo.playerId;
			}
			int intValue = 0;
			// Wing and artifact type ids come from field 0 of the award's config strings. An empty
			// string leaves them at 0.
			if (awardData != null && awardData.m_wing != string.Empty)
			{
				intValue = XmlHelper.GetIntValue(awardData.m_wing, 0);
			}
			int num1 = 0;
			if (awardData != null && awardData.m_artifact != string.Empty)
			{
				num1 = XmlHelper.GetIntValue(awardData.m_artifact, 0);
			}
			// Looks up four fashion template ids for the same model, using types 0, wing, artifact
			// and 0, and passes them in that order to the avatar builder.
			int tempIdByTypeAndPlayerId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(num, 0);
			int num2 = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(num, intValue);
			int tempIdByTypeAndPlayerId1 = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(num, num1);
			int tempIdByTypeAndPlayerId2 = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(num, 0);
			// Destroys the previous avatar first, so repeated refreshes don't leave extra models
			// in the scene.
			if (this.m_AvatarObj != null)
			{
				UnityEngine.Object.Destroy(this.m_AvatarObj);
			}
			this.m_AvatarObj = AvatarCreator.CreateAvatarByFashionTempId(num, tempIdByTypeAndPlayerId, num2, tempIdByTypeAndPlayerId1, tempIdByTypeAndPlayerId2);
			// The title shown under the slot is the one whose id is field 0 of the award's title
			// string.
			TitleDesc data1 = DataManager.Instance.TitleDescContainer.GetData(XmlHelper.GetIntValue(awardData.m_title, 0));
			UIHelper.SetTitleIcon(this.m_SpTitle, this.m_LblTitle, data1);
		}
	}
}
